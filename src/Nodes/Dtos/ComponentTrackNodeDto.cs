/*
 * Output shape for a node attached to a component, listing the component's name and code beside
 * the node's own code and remark.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.ComponentTrack.Nodes.Dtos;

[Serializable]
public class ComponentTrackNodeDto : FullAuditedEntityDto<Guid>
{
    public Guid ComponentId { get; set; }
    public string ComponentName { get; set; }
    public string ComponentCode { get; set; }
    public string Code { get; set; }
    public string Remark { get; set; }
}
