using System;

namespace Zalvotia.Ics.ComponentTrack.Nodes.Dtos;

/// <summary>
/// Query for the components that nodes can be attached to.
/// </summary>
[Serializable]
public class ComponentTrackNodeGetComponentListRequestDto
{
    /// <summary>
    /// 只返回未绑定的
    /// </summary>
    public bool OnlyNoBind { get; set; }
    /// <summary>
    /// 回收筛选
    /// </summary>
    public string Filter { get; set; }
}
