using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain;
using Xunit;
using Zalvotia.Ics.ComponentTrack.Settings;

namespace Zalvotia.Ics.ComponentTrack;

public class ComponentTrackDomainModuleTests
{
    [Fact]
    public void Host_loads_the_module_and_its_settings_provider()
    {
        using var application = AbpApplicationFactory.Create<ComponentTrackTestModule>();
        application.Initialize();

        var order = application.Modules.Select(module => module.Type).ToList();
        Assert.InRange(order.IndexOf(typeof(ComponentTrackDomainSharedModule)), 0, order.IndexOf(typeof(ComponentTrackDomainModule)) - 1);
        Assert.InRange(order.IndexOf(typeof(AbpDddDomainModule)), 0, order.IndexOf(typeof(ComponentTrackDomainModule)) - 1);
        Assert.NotNull(application.ServiceProvider.GetService<ComponentTrackSettingDefinitionProvider>());
    }
}
