/*
 * Input shape for updating a client; unlike the create form, it carries no GroupId.
 */
using System;

namespace Zalvotia.Ics.ComponentTrack.Clients.Dtos;

[Serializable]
public class UpdateComponentTrackClientDto
{
    public string Name { get; set; }
    public string DeviceNo { get; set; }
    public int Index { get; set; }
    public string Remark { get; set; }
}
