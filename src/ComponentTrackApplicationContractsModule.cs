/*
 * ABP module for the contract layer; DependsOn makes ABP load the shared domain, application
 * contracts, authorization and Cpm contract modules before this one.
 */
using Zalvotia.Ics.Cpm;
using Volo.Abp.Application;
using Volo.Abp.Authorization;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.ComponentTrack;

[DependsOn(
    typeof(ComponentTrackDomainSharedModule),
    typeof(AbpDddApplicationContractsModule),
    typeof(AbpAuthorizationModule),
    typeof(CpmApplicationContractsModule)
    )]
public class ComponentTrackApplicationContractsModule : AbpModule
{

}
