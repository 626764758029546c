// Stand-in for ABP's features (not served): the value is Features:<tenant or Host>:<name> in
// configuration, else the definition's default.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Validation.StringValues;

namespace Volo.Abp.Features;

public interface IFeatureDefinitionProvider
{
    void Define(IFeatureDefinitionContext context);
}

public abstract class FeatureDefinitionProvider : IFeatureDefinitionProvider, ITransientDependency
{
    public abstract void Define(IFeatureDefinitionContext context);
}

public interface IFeatureDefinitionContext
{
    FeatureGroupDefinition AddGroup(string name, LocalizableString displayName = null);
}

public class FeatureGroupDefinition
{
    public Dictionary<string, string> DefaultValues { get; init; }

    public void AddFeature(
        string name,
        string defaultValue = null,
        LocalizableString displayName = null,
        LocalizableString description = null,
        ToggleStringValueType valueType = null,
        bool isVisibleToClients = true)
    {
        DefaultValues.Add(name, defaultValue);
    }
}

public interface IFeatureChecker
{
    Task<bool> IsEnabledAsync(string name);
}

public class FeatureChecker : IFeatureChecker, IFeatureDefinitionContext, ISingletonDependency
{
    private readonly Dictionary<string, string> _defaultValues = new();
    private readonly IConfiguration _configuration;
    private readonly CurrentTenant _currentTenant;

    public FeatureChecker(IConfiguration configuration, CurrentTenant currentTenant, IEnumerable<IFeatureDefinitionProvider> providers)
    {
        _configuration = configuration;
        _currentTenant = currentTenant;
        foreach (var provider in providers)
        {
            provider.Define(this);
        }
    }

    public FeatureGroupDefinition AddGroup(string name, LocalizableString displayName = null)
    {
        return new FeatureGroupDefinition { DefaultValues = _defaultValues };
    }

    /// <summary>
    /// An undefined feature or any value other than "true" gives false here. ABP's checker throws
    /// for an undefined feature and for a value that is not a boolean.
    /// </summary>
    public Task<bool> IsEnabledAsync(string name)
    {
        var value = _configuration[$"Features:{_currentTenant.Name ?? "Host"}:{name}"];
        if (value == null)
        {
            _defaultValues.TryGetValue(name, out value);
        }
        return Task.FromResult(string.Equals(value, "true", StringComparison.OrdinalIgnoreCase));
    }
}
