// Stand-in for ABP's Volo.Abp.Settings package, which is not served here: the provider base that a
// module's settings are defined in. Providers implement ITransientDependency, so they are
// registered when their module's assembly loads, as ABP registers them at start-up.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Settings
{
    public interface ISettingDefinitionContext
    {
    }

    public abstract class SettingDefinitionProvider : ITransientDependency
    {
        public abstract void Define(ISettingDefinitionContext context);
    }
}
