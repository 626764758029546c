/*
 * Registers a feature group with one toggle feature that is off by default and gates the whole
 * module; the permission state checker reads this feature. Display texts come from
 * ComponentTrackResource through L, and clients can see the feature's value.
 */
using Zalvotia.Ics.ComponentTrack.Localization;
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Zalvotia.Ics.ComponentTrack.Features;

public class ComponentTrackFeatureDefinitionProvider : FeatureDefinitionProvider
{
    public override void Define(IFeatureDefinitionContext context)
    {
        var componentTrackGroup = context.AddGroup(ComponentTrackFeatures.GroupName, L("ComponentTrack"));
        // false.ToString() gives "False", so the module stays disabled until the feature is
        // switched on.
        componentTrackGroup.AddFeature(
            ComponentTrackFeatures.EnableModule,
            defaultValue: false.ToString(),
            displayName: L("Feature:EnableModule"),
            description: L("Feature:EnableModuleDescription"),
            valueType: new ToggleStringValueType(),
            isVisibleToClients: true
            );
    }
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<ComponentTrackResource>(name);
    }
}
