/*
 * The create form reuses the update fields and adds the target ComponentId.
 */
using System;

namespace Zalvotia.Ics.ComponentTrack.Nodes.Dtos;

[Serializable]
public class CreateComponentTrackNodeDto : UpdateComponentTrackNodeDto
{
    public Guid ComponentId { get; set; }
}
