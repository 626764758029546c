/*
 * Feature name constants, where EnableModule becomes "Ics.ComponentTrack.EnableModule". GetAll
 * collects every public constant by reflection, so GroupName is returned as well.
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.ComponentTrack.Features;

public class ComponentTrackFeatures
{
    public const string GroupName = "Ics.ComponentTrack";
    public const string EnableModule = GroupName + ".EnableModule";

    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(ComponentTrackFeatures));
    }
}
