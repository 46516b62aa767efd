namespace Zalvotia.Ics.ComponentTrack.Enums;

/// <summary>
/// A record's movement into or out of a place.
/// </summary>
public enum ComponentTrackRecordDirection
{
    None = 0,
    In = 1,
    Out = 2
}
