/*
 * Holds the settings group name constant; no individual settings are declared.
 */
namespace Zalvotia.Ics.ComponentTrack.Settings;

public static class ComponentTrackSettings
{
    public const string GroupName = "ComponentTrack";
}
