/*
 * Holds two fixed lookup tables, one for speeds among seven units and one for time among five
 * units. Both are read as from[sourceKey], which returns a label and a row of factors keyed by
 * target unit. Each factor is how many target units equal one source unit, so a source quantity
 * times the factor gives the target quantity. Each table is built once, when its class is first
 * used, and then frozen. Every row in each table covers all of that table's units, including its
 * own unit with factor 1. The two classes share no state and can be used independently.
 */
using System.Collections.Frozen;
using Autodesk.Civil.IDDA.Data.Resources;

namespace Autodesk.Civil.IDDA.Data.Utils.UnitConversionMatrices
{
    /// <summary>
    /// This class holds only the speed table. A duplicate key in any initializer throws during type
    /// initialization and leaves the class unusable. A new unit needs an outer row plus an entry in
    /// every existing row.
    /// </summary>
    internal static class SpeedConversionMatrix
    {
        /// <summary>
        /// Example: from["KilometerPerHour"].Item2["MeterPerSec"] is 0.2777…, so 90 km/h gives 25
        /// m/s. Likewise, from["MilePerHour"].Item2["FootPerSec"] is 1.4666666, so 30 mph gives
        /// 43.999998 ft/s. The MillimeterPerHour row takes its label from the fixed string "mm/h"
        /// rather than from the Resources class. Unknown keys make the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public static readonly FrozenDictionary<String, (String, FrozenDictionary<String, Double>)> from = new Dictionary<String, (String, FrozenDictionary<String, Double>)>(){
            {
              "MeterPerSec", ( // Speed: Meter/sec
                 Resources.Resources.SPEED_UNIT_METERPERSECOND,
                new Dictionary<string, Double>() {
                  { "MeterPerSec", 1.0 },
                  { "KilometerPerHour", 3.6 },
                  { "MeterPerHour", 3600 },
                  { "FootPerSec", 3.280839895 },
                  { "MilePerHour", 2.2369362921 },
                  { "InchPerHour", 141732.28346457 },
                  { "MillimeterPerHour", 3600000 },
                }.ToFrozenDictionary()
              )
            },
            {
              "KilometerPerHour", ( // Speed UOM: Kilometer/Hour
                  Resources.Resources.SPEED_UNIT_KILOMETERPERHOUR,
                  new Dictionary<string, Double>() {
                    { "KilometerPerHour", 1.0 },
                    { "MeterPerSec", 0.2777777777777778 },
                    { "MeterPerHour", 1000.0 },
                    { "FootPerSec", 0.9113444152814232 },
                    { "MilePerHour", 0.621371192237334 },
                    { "InchPerHour", 39370.079 },
                    { "MillimeterPerHour", 1000000.0},
                  }.ToFrozenDictionary()
              )
            },
            {
              "MeterPerHour", ( // Speed UOM: Meter/Hour
                Resources.Resources.SPEED_UNIT_METERPERHOUR,
                new Dictionary<string, Double>() {
                  { "MeterPerHour", 1.0 },
                  { "KilometerPerHour", 0.001 },
                  { "MeterPerSec", 0.0002777777777777778 },
                  { "FootPerSec", 0.0009113444152814232 },
                  { "MilePerHour", 0.0006213727366498068 },
                  { "InchPerHour", 39.37007874 },
                  { "MillimeterPerHour", 1000.0 },
                }.ToFrozenDictionary()
              )
            },
            {
              "FootPerSec", ( // Speed UOM: Foot/Sec
                Resources.Resources.SPEED_UNIT_FOOTPERSECOND,
                new Dictionary<string, Double>() {
                  { "FootPerSec", 1.0 },
                  { "MeterPerSec", 0.30480000000121919 },
                  { "KilometerPerHour", 1.09728 },
                  { "MeterPerHour", 1097.28 },
                  { "MilePerHour", 0.68181821280991881 },
                  { "InchPerHour", 43200 },
                  { "MillimeterPerHour", 1097280.0 },
                }.ToFrozenDictionary()
              )
            },
            {
              "MilePerHour", ( // Speed UOM: Mile/Hour
                Resources.Resources.SPEED_UNIT_MILEPERHOUR,
                new Dictionary<string, Double>() {
                  { "MilePerHour", 1 },
                  { "MeterPerSec", 0.44703999999088756 },
                  { "KilometerPerHour", 1.609344 },
                  { "MeterPerHour", 1609.344 },
                  { "FootPerSec", 1.4666666 },
                  { "InchPerHour", 63360 },
                  { "MillimeterPerHour", 1609344 },
                }.ToFrozenDictionary()
              )
            },
            {
              "InchPerHour", ( // Speed UOM: Inch/Hour
                Resources.Resources.SPEED_UNIT_INCHPERHOUR,
                new Dictionary<string, Double>() {
                  { "InchPerHour", 1 },
                  { "MeterPerHour", 0.0254000000001016 },
                  { "FootPerSec", 2.3148148148148147E-05 },
                  { "MeterPerSec", 7.0555555555554025E-06 },
                  { "KilometerPerHour", 2.5399999832360004E-05 },
                  { "MilePerHour", 0.0000157828282828283 },
                  { "MillimeterPerHour", 25.4 },
                }.ToFrozenDictionary()
            )
          },
            {
              "MillimeterPerHour", ( // Speed UOM: Millimet/Hour
                "mm/h",
                new Dictionary<string, Double>() {
            { "MillimeterPerHour", 1.0 },
            { "MeterPerHour", 0.001 },
            { "MeterPerSec", 2.7777777777777776E-07 },
            { "FootPerSec", 9.1134441528142309E-07 },
            { "KilometerPerHour", 1E-06 },
            { "MilePerHour", 6.21371192237334E-07 },
            { "InchPerHour", 0.03937007874015748 },
          }.ToFrozenDictionary()
        )
      },
    }.ToFrozenDictionary();
    }

    /// <summary>
    /// This class holds only the time table. It sits beside the speed class but does not depend on
    /// it, and the same construction rules apply, including the TypeInitializationException on a
    /// duplicate key.
    /// </summary>
    internal static class TimeConversionMatrix
    {
        /// <summary>
        /// A year is taken as 365.25 days, which gives 8766 hours and 31557600 seconds per year.
        /// The Year factors in the Day, Hour, Minute and Second rows are the reciprocals of those
        /// counts. Example: from["Day"].Item2["Hour"] is 24, so 2.5 days give 60 hours. Likewise,
        /// from["Year"].Item2["Day"] gives 730.5 days for 2 years.
        /// </summary>
        public static readonly FrozenDictionary<String, (String, FrozenDictionary<String, Double>)> from = new Dictionary<String, (String, FrozenDictionary<String, Double>)>()
        {
            {
              "Second", (
                Resources.Resources.TIME_UNIT_SECOND, // Second
                new Dictionary<String, Double>() {
                  { "Second", 1 },
                  { "Minute", 0.016666666666666666 },
                  { "Hour", 2.777777777777778E-04 },
                  { "Day", 1.1574074074074073E-05 },
                  { "Year", 3.168808781402895E-08 },
                }.ToFrozenDictionary()
              )
            },
            {
              "Minute", (
                Resources.Resources.TIME_UNIT_MINUTE, // Minute
                new Dictionary<String, Double>() {
                  { "Second", 60 },
                  { "Minute", 1 },
                  { "Hour", 0.016666666666666666 },
                  { "Day", 6.944444444444445E-04 },
                  { "Year", 1.901285268841737E-06 },
                }.ToFrozenDictionary()
              )
            },
            {
              "Hour", (
                Resources.Resources.TIME_UNIT_HOUR, // Hour
                new Dictionary<String, Double>() {
                  { "Second", 3600 },
                  { "Minute", 60 },
                  { "Hour", 1 },
                  { "Day", 0.041666666666666664 },
                  { "Year", 1.1407711613050422E-04 },
                }.ToFrozenDictionary()
              )
            },
            {
              "Day", (
                Resources.Resources.TIME_UNIT_DAY, // Day
                new Dictionary<String, Double>() {
                  { "Second", 86400 },
                  { "Minute", 1440 },
                  { "Hour", 24 },
                  { "Day", 1 },
                  { "Year", 2.7378507871321013E-03 },
                }.ToFrozenDictionary()
              )
            },
            {
              "Year", (
                Resources.Resources.TIME_UNIT_YEAR, // Year
                new Dictionary<String, Double>() {
                  { "Second", 31557600 },
                  { "Minute", 525960 },
                  { "Hour", 8766 },
                  { "Day", 365.25 },
                  { "Year", 1 },
                }.ToFrozenDictionary()
              )
            },
        }.ToFrozenDictionary();
    }
}
