/*
 * Node entity linked to one Cpm component through ComponentId.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;

namespace Zalvotia.Ics.ComponentTrack.Nodes;

public class ComponentTrackNode : FullAuditedAggregateRoot<Guid>
{
    public Guid ComponentId { get; set; }
    public string Code { get; set; }
    public string Remark { get; set; }
}
