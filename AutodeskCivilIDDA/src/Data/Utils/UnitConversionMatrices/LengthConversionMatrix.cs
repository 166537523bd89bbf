/*
 * Holds a fixed lookup table for converting lengths among ten units, including a separate FootUS
 * key next to Foot. from[sourceKey] returns a label and a row of factors keyed by target unit.
 * Each factor is how many target units equal one source unit, so the source quantity times the
 * factor gives the target quantity. The table is built once during type initialization and then
 * frozen, so it cannot be changed at run time. Every row lists all ten units, including its own
 * unit with factor 1.
 */
using System.Collections.Frozen;

using Autodesk.Civil.IDDA.Data.Resources;

namespace Autodesk.Civil.IDDA.Data.Utils.UnitConversionMatrices {
  /// <summary>
  /// This class holds only the length table and has no methods. A duplicate key in any of the
  /// collection initializers makes Add throw during type initialization. That failure surfaces as a
  /// TypeInitializationException on first access and leaves the class unusable for the rest of the
  /// process. A new unit therefore has to be added as one outer row plus one inner entry in every
  /// existing row, so that each row keeps covering every unit.
  /// </summary>
  internal static class LengthConversionMatrix {
    /// <summary>
    /// Keys are matched ordinally and case-sensitively, and the indexer throws KeyNotFoundException
    /// for an unknown unit name. Foot and FootUS are distinct keys: from["Foot"].Item2["FootUS"] is
    /// 0.999998 and the reverse is 1.000002, so treating them as one unit would shift results.
    /// Example: from["Mile"].Item2["Foot"] is 5280, so 2 miles give 10560 feet. Likewise,
    /// from["Meter"].Item2["Millimeter"] is 1000, so 0.35 meters give 350 millimeters. Item1 of
    /// each tuple is the label read from the Resources class for that key.
    /// </summary>
    public readonly static FrozenDictionary<string, (string, FrozenDictionary<string, double>)> from = new Dictionary<string, (string, FrozenDictionary<string, double>)>() {
          {
            "Millimeter", (
              Resources.Resources.LENGTH_UNIT_MILLIMETER,
              new Dictionary<String, Double>() {
                { "Millimeter", 1.0 },
                { "Centimeter", 0.1 },
                { "Meter", 0.001 },
                { "Inch", 0.03937007874015748 },
                { "Foot", 0.0032808398950131233 },
                { "FootUS", 0.003280833333346457 },
                { "Decimeter", 0.01 },
                { "Kilometer", 1E-06 },
                { "Mile", 6.213711922373340000E-07 },
                { "Yard", 0.0010936132983377078 },
              }.ToFrozenDictionary()
            )
          },
    {
            "Centimeter", (
              Resources.Resources.LENGTH_UNIT_CENTIMETER,
              new Dictionary<String, Double>() {
                { "Centimeter", 1.0 },
                { "Millimeter", 10.0 },
                { "Meter", 0.01 },
                { "Inch", 0.39370078740157477 },
                { "Foot", 0.032808398950131233 },
                { "FootUS", 0.032808333333464568 },
                { "Decimeter", 0.1 },
                { "Kilometer", 1E-05 },
                { "Mile", 6.21371192237334E-06 },
                { "Yard", 0.010936132983377079 },
              }.ToFrozenDictionary() )
            },
            {
              "Meter", (
                Resources.Resources.LENGTH_UNIT_METER,
                new Dictionary<String, Double>() {
                  { "Meter", 1.0 },
                  { "Millimeter", 1000.0 },
                  { "Centimeter", 100.0 },
                  { "Inch", 39.37007874 },
                  { "Foot", 3.28084 },
                  { "FootUS", 3.28083333 },
                  { "Decimeter", 10.0 },
                  { "Kilometer", 0.001 },
                  { "Mile", 0.0006213711922373339 },
                  { "Yard", 1.093613 },
                }.ToFrozenDictionary() )
              },
              {
                "Inch", (
                  Resources.Resources.LENGTH_UNIT_INCH,
                  new Dictionary<String, Double>() {
                    { "Inch", 1 },
                    { "Millimeter", 25.4 },
                    { "Centimeter", 2.54 },
                    { "Meter", 0.02540000000010160 },
                    { "Foot", 0.08333333333333333 },
                    { "FootUS", 0.083333166667 },
                    { "Decimeter", 0.254000000001016 },
                    { "Kilometer", 2.540000000010160E-05 },
                    { "Mile", 1.5782828282828283E-05 },
                    { "Yard", 0.027777777777777776 },
                  }.ToFrozenDictionary() )
                },
                {
                  "Foot", (
                    Resources.Resources.LENGTH_UNIT_FOOT,
                    new Dictionary<String, Double>() {
                      { "Foot", 1 },
                      { "Millimeter", 304.8 },
                      { "Centimeter", 30.48 },
                      { "Meter", 0.3047999902464003 },
                      { "Inch", 12 },
                      { "FootUS", 0.99999800000400000 },
                      { "Decimeter", 3.048 },
                      { "Kilometer", 0.00030480000000121917 },
                      { "Mile", 0.0001893939393939394 },
                      { "Yard", 0.3333333333333333 },
                    }.ToFrozenDictionary()
                  )
                },
                {
                  "FootUS", (
                    Resources.Resources.LENGTH_UNIT_FOOTUS,
                    new Dictionary<String, Double>() {
                      { "Inch", 12.000024 },
                      { "Millimeter", 304.8006096 },
                      { "Centimeter", 30.48006096 },
                      { "Meter", 0.30480060991089725 },
                      { "Foot", 1.000002 },
                      { "FootUS", 1 },
                      { "Decimeter", 3.048006096 },
                      { "Kilometer", 0.00030480060960431596 },
                      { "Mile", 0.0001893939336547293 },
                      { "Yard", 0.33333400000133334 },
                    }.ToFrozenDictionary()
                  )
                },
                {
                  "Decimeter", (
                    Resources.Resources.LENGTH_UNIT_DECIMETER,
                    new Dictionary<String, Double>() {
                      { "Decimeter", 1 },
                      { "Millimeter", 100 },
                      { "Centimeter", 10 },
                      { "Meter", 0.1 },
                      { "Inch", 3.937007874 },
                      { "Foot", 0.32808398950131235 },
                      { "FootUS", 0.3280833333346457 },
                      { "Kilometer", 0.0001 },
                      { "Mile", 6.213711922373339E-05 },
                      { "Yard", 0.10936132983377078 },
                    }.ToFrozenDictionary()
                  )
                },
                {
                  "Kilometer", (
                    Resources.Resources.LENGTH_UNIT_KILOMETER,
                    new Dictionary<String, Double>() {
                      { "Decimeter", 10000 },
                      { "Millimeter", 1000000 },
                      { "Centimeter", 100000 },
                      { "Meter", 1000 },
                      { "Inch", 39370.07874 },
                      { "Foot", 3280.8398950131235 },
                      { "FootUS", 3280.833333346457 },
                      { "Kilometer", 1 },
                      { "Mile", 0.6213711922373339 },
                      { "Yard", 1093.6132983377078 },
                    }.ToFrozenDictionary()
                  )
                },
                {
                  "Mile", (
                    Resources.Resources.LENGTH_UNIT_MILE,
                    new Dictionary<String, Double>() {
                      { "Decimeter", 16093.44 },
                      { "Millimeter", 1609344 },
                      { "Centimeter", 160934.4 },
                      { "Meter", 1609.344 },
                      { "Inch", 63360 },
                      { "Foot", 5280 },
                      { "FootUS", 5279.98944 },
                      { "Kilometer", 1.609344 },
                      { "Mile", 1 },
                      { "Yard", 1760 },
                    }.ToFrozenDictionary()
                  )
                },
                {
                  "Yard", (
                    Resources.Resources.LENGTH_UNIT_YARD,
                    new Dictionary<String, Double>() {
                      { "Decimeter", 9.144 },
                      { "Millimeter", 914.4 },
                      { "Centimeter", 91.44 },
                      { "Meter", 0.9144 },
                      { "Inch", 36 },
                      { "Foot", 3 },
                      { "FootUS", 2.999994 },
                      { "Kilometer", 0.0009144 },
                      { "Mile", 0.0005681818181818182 },
                      { "Yard", 1 },
                    }.ToFrozenDictionary()
                  )
                },
          }.ToFrozenDictionary();


    }
}
