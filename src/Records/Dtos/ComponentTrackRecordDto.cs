/*
 * Read-only shape for one tracking record of a component. It records the area group, area and
 * client device behind the record, plus its time, position state, Hdop, speed and coordinates. It
 * also holds a list of node strings, the movement direction and starting point, and label,
 * pedestal and storage references. It extends EntityDto, so it carries an Id but no audit fields.
 */
using Zalvotia.Ics.ComponentTrack.Enums;
using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.ComponentTrack.Records.Dtos;

[Serializable]
public class ComponentTrackRecordDto : EntityDto<Guid>
{
    public Guid ComponentId { get; set; }
    public string ComponentCode { get; set; }
    public Guid GroupId { get; set; }
    public string GroupName { get; set; }
    public Guid AreaId { get; set; }
    public string AreaName { get; set; }
    public Guid ClientId { get; set; }
    public string ClientName { get; set; }
    public string DeviceNo { get; set; }
    public DateTime RecordTime { get; set; }
    /// <summary>
    /// PositionState is a plain int, so no set of allowed codes is enforced here.
    /// </summary>
    public int PositionState { get; set; }
    public double Hdop { get; set; }
    public double Speed { get; set; }
    public double Lng { get; set; }
    public double Lat { get; set; }
    public List<string> Nodes { get; set; }
    /// <summary>
    /// 移动方向，顺时针正向移动
    /// </summary>
    public ComponentTrackRecordDirection Direction { get; set; }
    /// <summary>
    /// 起点状态
    /// </summary>
    public int StartPositionState { get; set; }
    /// <summary>
    /// 起点GPS经度
    /// </summary>
    public double StartLng { get; set; }
    /// <summary>
    /// 起点GPS纬度
    /// </summary>
    public double StartLat { get; set; }
    public string LabelNo { get; set; }
    public Guid PedestalId { get; set; }
    public Guid StorageId { get; set; }
    public string StorageName { get; set; }
}
