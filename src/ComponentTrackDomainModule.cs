/*
 * Module class depending on the shared-domain module and ABP's DDD domain module.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.ComponentTrack;

[DependsOn(
    typeof(ComponentTrackDomainSharedModule),
    typeof(AbpDddDomainModule)
)]
public class ComponentTrackDomainModule : AbpModule
{

}
