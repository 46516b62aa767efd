/*
 * Setting definition provider whose Define adds nothing, so no settings are defined.
 */
using Volo.Abp.Settings;

namespace Zalvotia.Ics.ComponentTrack.Settings;

public class ComponentTrackSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {
    }
}
