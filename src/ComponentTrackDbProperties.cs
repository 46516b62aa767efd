/*
 * Database constants for the module: connection string name, column length caps, and a settable
 * table prefix and schema.
 */
namespace Zalvotia.Ics.ComponentTrack;

public static class ComponentTrackDbProperties
{
    public const string ConnectionStringName = "ComponentTrack";
    
    public const int MaxLenght_Code = 64;
    public const int MaxLength_Name = 256;
    public const int MaxLength_Text = 1024;
    
    public static string DbTablePrefix { get; set; } = "Ics";

    public static string DbSchema { get; set; } = null;
}
