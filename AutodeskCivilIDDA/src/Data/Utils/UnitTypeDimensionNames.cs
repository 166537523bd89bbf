/*
 * The names of the unit dimensions and units that the results' target unit map hands to the page (by nameof).
 */
namespace Autodesk.Civil.IDDA.Data.Utils
{
    public enum UnitTypeDimensionNames
    {
        Length,
        Volume,
        FlowRate,
        Speed,
        Time
    }

    public sealed class Meter { }

    public sealed class CubicMeter { }

    public sealed class LiterPerSecond { }

    public sealed class MeterPerSecond { }

    public sealed class Minute { }
}
