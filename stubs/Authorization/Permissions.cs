// Stand-in for ABP's permissions (not served). No sign-in: every caller holds every defined
// permission, unless its state checkers refuse it.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.SimpleStateChecking;

namespace Volo.Abp.Authorization.Permissions;

public interface IPermissionDefinitionProvider
{
    void Define(IPermissionDefinitionContext context);
    void PostDefine(IPermissionDefinitionContext context);
}

public abstract class PermissionDefinitionProvider : IPermissionDefinitionProvider, ITransientDependency
{
    public abstract void Define(IPermissionDefinitionContext context);

    public virtual void PostDefine(IPermissionDefinitionContext context)
    {
    }
}

public interface IPermissionDefinitionContext
{
    PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null);
    PermissionGroupDefinition GetGroup(string name);
}

public class PermissionGroupDefinition
{
    private readonly List<PermissionDefinition> _permissionsWithChildren = new();

    public PermissionDefinition AddPermission(string name, LocalizableString displayName = null)
    {
        var permission = new PermissionDefinition(name, _permissionsWithChildren);
        _permissionsWithChildren.Add(permission);
        return permission;
    }

    public List<PermissionDefinition> GetPermissionsWithChildren()
    {
        return _permissionsWithChildren;
    }
}

public class PermissionDefinition : IHasSimpleStateCheckers<PermissionDefinition>
{
    private readonly List<PermissionDefinition> _groupPermissions;

    public PermissionDefinition(string name, List<PermissionDefinition> groupPermissions)
    {
        Name = name;
        _groupPermissions = groupPermissions;
    }

    public string Name { get; }
    public List<ISimpleStateChecker<PermissionDefinition>> StateCheckers { get; } = new();

    public PermissionDefinition AddChild(string name, LocalizableString displayName = null)
    {
        var child = new PermissionDefinition(name, _groupPermissions);
        _groupPermissions.Add(child);
        return child;
    }
}

public class PermissionChecker : IPermissionDefinitionContext, ISingletonDependency
{
    private readonly Dictionary<string, PermissionGroupDefinition> _groups = new();
    private readonly ISimpleStateCheckerManager<PermissionDefinition> _stateCheckerManager;

    public PermissionChecker(IEnumerable<IPermissionDefinitionProvider> providers, ISimpleStateCheckerManager<PermissionDefinition> stateCheckerManager)
    {
        _stateCheckerManager = stateCheckerManager;
        foreach (var provider in providers)
        {
            provider.Define(this);
        }
        foreach (var provider in providers)
        {
            provider.PostDefine(this);
        }
    }

    public PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null)
    {
        var group = new PermissionGroupDefinition();
        _groups.Add(name, group);
        return group;
    }

    public PermissionGroupDefinition GetGroup(string name)
    {
        return _groups[name];
    }

    /// <summary>
    /// A defined name is granted whenever its state checkers enable it, and no user or grant store
    /// is consulted, unlike ABP. With duplicate names the first one defined wins, where ABP refuses
    /// duplicates when definitions are built.
    /// </summary>
    public async Task<bool> IsGrantedAsync(string name)
    {
        var permission = _groups.Values.SelectMany(group => group.GetPermissionsWithChildren()).FirstOrDefault(item => item.Name == name);
        return permission != null && await _stateCheckerManager.IsEnabledAsync(permission);
    }
}
