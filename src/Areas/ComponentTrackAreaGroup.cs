/*
 * Top-level area group entity; areas refer to it by GroupId, and Index orders the unpaged group
 * list.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace Zalvotia.Ics.ComponentTrack.Areas;

public class ComponentTrackAreaGroup : FullAuditedAggregateRoot<Guid>
{
    public string Name { get; set; }
    public string Code { get; set; }
    public int Index { get; set; }
    public string Remark { get; set; }
    public List<double[]> PolygonData { get; set; }
    public string Color { get; set; }
}
