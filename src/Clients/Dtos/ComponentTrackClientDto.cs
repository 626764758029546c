/*
 * Output shape for a client device: audit fields from FullAuditedEntityDto, its group's id and
 * name, plus its name, device number, index and remark.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.ComponentTrack.Clients.Dtos;

[Serializable]
public class ComponentTrackClientDto : FullAuditedEntityDto<Guid>
{
    public Guid GroupId { get; set; }
    public string GroupName { get; set; }
    public string Name { get; set; }
    public string DeviceNo { get; set; }
    public int Index { get; set; }
    public string Remark { get; set; }
}
