/*
 * Input shape for creating a client; it carries GroupId but no Id or audit fields.
 */
using System;

namespace Zalvotia.Ics.ComponentTrack.Clients.Dtos;

[Serializable]
public class CreateComponentTrackClientDto
{
    public Guid GroupId { get; set; }
    public string Name { get; set; }
    public string DeviceNo { get; set; }
    public int Index { get; set; }
    public string Remark { get; set; }
}
