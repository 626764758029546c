// Stand-in for the Cpm inventory module's contracts module (not served): empty.
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Cpm;

public class CpmApplicationContractsModule : AbpModule
{
}
