/*
 * Permission name constants built by joining strings onto GroupName; for example,
 * ComponentTrackArea.Create becomes "ComponentTrack.ComponentTrackArea.Create". GetAll gathers
 * every public constant from this class and its nested classes by reflection, so it also returns
 * GroupName itself.
 */
using Volo.Abp.Reflection;

namespace Zalvotia.Ics.ComponentTrack.Permissions;

public class ComponentTrackPermissions
{
    public const string GroupName = "ComponentTrack";

    /// <summary>
    /// A constant added to any nested class shows up here without further registration.
    /// </summary>
    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(ComponentTrackPermissions));
    }
    public class Home
    {
        public const string Default = GroupName + ".Home";
    }
    /// <summary>
    /// Update, Create and Delete each add a suffix to Default, so every child name starts with its
    /// parent's name, e.g. "ComponentTrack.ComponentTrackAreaGroup.Delete".
    /// </summary>
    public class ComponentTrackAreaGroup
    {
        public const string Default = GroupName + ".ComponentTrackAreaGroup";
        public const string Update = Default + ".Update";
        public const string Create = Default + ".Create";
        public const string Delete = Default + ".Delete";
    }

    public class ComponentTrackArea
    {
        public const string Default = GroupName + ".ComponentTrackArea";
        public const string Update = Default + ".Update";
        public const string Create = Default + ".Create";
        public const string Delete = Default + ".Delete";

    }
    public class ComponentTrackClient
    {
        public const string Default = GroupName + ".ComponentTrackClient";
        public const string Update = Default + ".Update";
        public const string Create = Default + ".Create";
        public const string Delete = Default + ".Delete";
    }
    public class ComponentTrackNode
    {
        public const string Default = GroupName + ".ComponentTrackNode";
        public const string Update = Default + ".Update";
        public const string Create = Default + ".Create";
        public const string Delete = Default + ".Delete";
    }
    public class ComponentTrackRecord
    {
        public const string Default = GroupName + ".ComponentTrackRecord";
    }
}
