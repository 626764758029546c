// Stand-in for ABP's current tenant (not served): a name held for the current async flow.
using System;
using System.Threading;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.MultiTenancy;

public class CurrentTenant : ISingletonDependency
{
    private readonly AsyncLocal<string> _name = new();

    public string Name => _name.Value;

    public IDisposable Change(string name)
    {
        var parentName = _name.Value;
        _name.Value = name;
        return new DisposeAction(() => _name.Value = parentName);
    }
}
