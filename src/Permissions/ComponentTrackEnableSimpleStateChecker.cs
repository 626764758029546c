/*
 * Permission state checker that enables a permission only while a given feature is on, resolving
 * IFeatureChecker from the context's service provider on each check. The permission provider
 * shares one instance across many permissions, and that instance holds only the feature name.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Features;
using Volo.Abp.SimpleStateChecking;

namespace Zalvotia.Ics.ComponentTrack.Permissions;

public class ComponentTrackEnableSimpleStateChecker : ISimpleStateChecker<PermissionDefinition>
{
    private readonly string _featureName;

    public ComponentTrackEnableSimpleStateChecker(string featureName)
    {
        _featureName = featureName;
    }
    public async Task<bool> IsEnabledAsync(SimpleStateCheckerContext<PermissionDefinition> context)
    {
        return await context.ServiceProvider
            .GetRequiredService<IFeatureChecker>()
            .IsEnabledAsync(_featureName)
            .ConfigureAwait(false);
    }
}
