namespace Zalvotia.Ics.ComponentTrack.Enums;

/// <summary>
/// 移动方向，顺时针正向移动
/// </summary>
public enum ComponentTrackRecordDirection
{
    Forward,
    Reverse
}
