/*
 * Holds a fixed lookup table for converting volumes among cubic meters, cubic feet and cubic
 * yards. The outer key is the source unit, and its value pairs a localized display name from
 * resources with a map from target unit key to multiplier. Both levels are frozen, so the table is
 * built once and cannot change afterwards.
 */
using System.Collections.Frozen;

namespace Autodesk.Civil.IDDA.Data.Utils.UnitConversionMatrices;

internal static class VolumeConversionMatrix
{
    /// <summary>
    /// Multiply a value in the outer key's unit by the inner factor to get the target unit, e.g. 2
    /// CubicYard × 27.0 = 54 cubic feet. Each row maps its own unit to 1.0. Keys match
    /// case-sensitively.
    /// </summary>
    public static readonly FrozenDictionary<string, (string Name, FrozenDictionary<string, double> ConversionFactors)> from =
               new Dictionary<string, (string Name, FrozenDictionary<string, double> ConversionFactors)>
               {
            {
                "CubicMeter",
                (
                    Name: Resources.Resources.VOLUME_UNIT_CUBICMETER,
                    ConversionFactors: new Dictionary<string, double>
                    {
                        {"CubicMeter", 1.0},
                        {"CubicFoot", 35.314666721},
                        {"CubicYard", 1.3079506193}
                    }.ToFrozenDictionary()
                )
            },
            {
                "CubicFoot",
                (
                    Name: Resources.Resources.VOLUME_UNIT_CUBICFOOT,
                    ConversionFactors: new Dictionary<string, double>
                    {
                        {"CubicMeter", 0.02831684659239177},
                        {"CubicFoot", 1.0},
                        {"CubicYard", 0.037037037037037035}
                    }.ToFrozenDictionary()
                )
            },
            {
                "CubicYard",
                (
                    Name: Resources.Resources.VOLUME_UNIT_CUBICYARD,
                    ConversionFactors: new Dictionary<string, double>()
                    {
                        {"CubicMeter", 0.764554857992413},
                        {"CubicFoot", 27.0},
                        {"CubicYard", 1.0}
                    }.ToFrozenDictionary()
                )
            }
               }.ToFrozenDictionary();
}
