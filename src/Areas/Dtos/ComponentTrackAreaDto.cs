/*
 * Output shapes for an area and for an area group. Each inherits Id plus creation, modification
 * and soft-delete audit fields from ABP's FullAuditedEntityDto. Both carry a name, code, ordering
 * index, remark, polygon and color, and an area also carries its group's id and name.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.ComponentTrack.Areas.Dtos;

[Serializable]
public class ComponentTrackAreaDto : FullAuditedEntityDto<Guid>
{
    public Guid GroupId { get; set; }
    public string GroupName { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
    public int Index { get; set; }
    public string Remark { get; set; }
    public List<double[]> PolygonData { get; set; }
    public string Color { get; set; }
}

[Serializable]
public class ComponentTrackAreaGroupDto : FullAuditedEntityDto<Guid> {
    public string Name { get; set; }
    public string Code { get; set; }
    public int Index { get; set; }
    public string Remark { get; set; }
    public List<double[]> PolygonData { get; set; }
    public string Color { get; set; }
}
