/*
 * Builds the module's permission tree, then gates all of it on the module feature. Define adds one
 * group holding a home permission, four entity permissions that each get Create, Update and Delete
 * children, and a record permission. PostDefine then gives every permission in that group,
 * children included, one shared feature state checker. Names come from ComponentTrackPermissions,
 * and display texts come from ComponentTrackResource through L.
 */
using Zalvotia.Ics.ComponentTrack.Features;
using Zalvotia.Ics.ComponentTrack.Localization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;

namespace Zalvotia.Ics.ComponentTrack.Permissions;

public class ComponentTrackPermissionDefinitionProvider : PermissionDefinitionProvider
{
    /// <summary>
    /// ABP calls PostDefine after every provider's Define has run, so the group and its full tree
    /// already exist here.
    /// </summary>
    public override void PostDefine(IPermissionDefinitionContext context)
    {
        // One checker can serve every permission because it holds only the feature name; while
        // EnableModule is off, all of these permissions count as disabled.
        var enableSimpleStateChecker = new ComponentTrackEnableSimpleStateChecker(ComponentTrackFeatures.EnableModule);
        // GetPermissionsWithChildren flattens the tree, so each child gets the checker directly
        // and not only through its parent.
        foreach (var permission in context.GetGroup(ComponentTrackPermissions.GroupName).GetPermissionsWithChildren())
        {
            permission.StateCheckers.Add(enableSimpleStateChecker);
        }
    }

    public override void Define(IPermissionDefinitionContext context)
    {
        var group = context.AddGroup(ComponentTrackPermissions.GroupName, L("Permission:ComponentTrack"));

        group.AddPermission(ComponentTrackPermissions.Home.Default, L("Permission:Home"));

        // Each entity permission is a parent whose children reuse the shared Create, Update and
        // Delete display texts.
        var componentTrackAreaGroup = group.AddPermission(ComponentTrackPermissions.ComponentTrackAreaGroup.Default, L("Permission:ComponentTrackAreaGroup"));
        componentTrackAreaGroup.AddChild(ComponentTrackPermissions.ComponentTrackAreaGroup.Create, L("Permission:Create"));
        componentTrackAreaGroup.AddChild(ComponentTrackPermissions.ComponentTrackAreaGroup.Update, L("Permission:Update"));
        componentTrackAreaGroup.AddChild(ComponentTrackPermissions.ComponentTrackAreaGroup.Delete, L("Permission:Delete"));
        var componentTrackArea = group.AddPermission(ComponentTrackPermissions.ComponentTrackArea.Default, L("Permission:ComponentTrackArea"));
        componentTrackArea.AddChild(ComponentTrackPermissions.ComponentTrackArea.Create, L("Permission:Create"));
        componentTrackArea.AddChild(ComponentTrackPermissions.ComponentTrackArea.Update, L("Permission:Update"));
        componentTrackArea.AddChild(ComponentTrackPermissions.ComponentTrackArea.Delete, L("Permission:Delete"));
        var componentTrackClient = group.AddPermission(ComponentTrackPermissions.ComponentTrackClient.Default, L("Permission:ComponentTrackClient"));
        componentTrackClient.AddChild(ComponentTrackPermissions.ComponentTrackClient.Create, L("Permission:Create"));
        componentTrackClient.AddChild(ComponentTrackPermissions.ComponentTrackClient.Update, L("Permission:Update"));
        componentTrackClient.AddChild(ComponentTrackPermissions.ComponentTrackClient.Delete, L("Permission:Delete"));
        var componentTrackNode = group.AddPermission(ComponentTrackPermissions.ComponentTrackNode.Default, L("Permission:ComponentTrackNode"));
        componentTrackNode.AddChild(ComponentTrackPermissions.ComponentTrackNode.Create, L("Permission:Create"));
        componentTrackNode.AddChild(ComponentTrackPermissions.ComponentTrackNode.Update, L("Permission:Update"));
        componentTrackNode.AddChild(ComponentTrackPermissions.ComponentTrackNode.Delete, L("Permission:Delete"));
        // Like Home, the record permission has no children.
        group.AddPermission(ComponentTrackPermissions.ComponentTrackRecord.Default, L("Permission:ComponentTrackRecord"));
    }

    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<ComponentTrackResource>(name);
    }
}
