// Stand-in for ABP's Ddd.Application.Contracts module (not served): empty.
using Volo.Abp.Modularity;

namespace Volo.Abp.Application;

public class AbpDddApplicationContractsModule : AbpModule
{
}
