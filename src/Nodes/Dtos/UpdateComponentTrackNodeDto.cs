/*
 * Editable node fields; the component link appears only in the create form.
 */
using System;

namespace Zalvotia.Ics.ComponentTrack.Nodes.Dtos;

[Serializable]
public class UpdateComponentTrackNodeDto
{
    public string Code { get; set; }
    public string Remark { get; set; }
}
