/*
 * Converts stored drainage values into the current display units and supplies the matching unit
 * symbols. GetDimensionMap builds one table per object category, mapping each field name to a
 * UnitMapWithPrecision. That map records the unit the value is stored in, the currently chosen
 * target unit, a rounding precision and a dimension name. A null entry marks a field that has no
 * unit. Callers look up a field's map and pass it to ConvertToTargetUnit, which picks a conversion
 * matrix by dimension, converts and rounds. They pass the same map to GetUnitSymbol to get the
 * target unit's label. The tables are rebuilt on every call, so they follow the unit settings in
 * force at that moment.
 */
namespace Autodesk.Civil.IDDA.Data.DrainageSystem
{
    using Autodesk.Civil.IDDA.Data.Utils;
    using System.Collections.Frozen;
    using UnitConversionMatrices = Autodesk.Civil.IDDA.Data.Utils.UnitConversionMatrices;

    /// <summary>
    /// The class is static and top-level so that its methods can be called as extension methods on
    /// double and on UnitMapWithPrecision.
    /// </summary>
    public static class DrainageSiteUnitMap
    {
        /// <summary>
        /// Finds the multiplier from OriginalUnit to TargetUnit in the matrix for the map's
        /// dimension, multiplies, then rounds to Precision decimal places. Math.Round here uses its
        /// default midpoint-to-even rounding. Worked example: value 12.3456 with a coefficient of
        /// 1000 and Precision 2 gives Math.Round(12345.6, 2) = 12345.6. With Precision 0 it would
        /// give 12346.
        /// </summary>
        public static double ConvertToTargetUnit(this double value, UnitMapWithPrecision unitMap)
        {
            // A null map is what the tables hold for unitless fields, so those values pass through
            // unchanged and unrounded.
            if (unitMap == null)
            {
                return value;
            }
            // UnitDimension is matched as an exact, case-sensitive string. An empty or
            // unrecognised dimension falls through to the final return, which leaves the value
            // unconverted and unrounded.
            switch (unitMap.UnitDimension)
            {
                case "Time":
                    {
                        // from is indexed by the stored unit and yields a pair. Item1 is that
                        // unit's symbol, as GetUnitSymbol reads it. Item2 is indexed by the target
                        // unit and gives the multiplier.
                        double coefficient = UnitConversionMatrices.TimeConversionMatrix.from[unitMap.OriginalUnit].Item2[unitMap.TargetUnit];
                        return Math.Round(value * coefficient, unitMap.Precision);
                    }
                // These four dimensions share the length matrix. They differ only in which
                // unit-and-precision setting each table entry draws from.
                case "Distance":
                case "Elevation":
                case "Coordinate":
                case "Dimension":
                    {
                        double coefficient = UnitConversionMatrices.LengthConversionMatrix.from[unitMap.OriginalUnit].Item2[unitMap.TargetUnit];
                        return Math.Round(value * coefficient, unitMap.Precision);
                    }
                // Area, volume and speed each have their own matrix but use the same
                // multiply-then-round step as the length and time branches.
                case "Area":
                    {
                        double coefficient = UnitConversionMatrices.AreaConversionMatrix.from[unitMap.OriginalUnit].Item2[unitMap.TargetUnit];
                        return Math.Round(value * coefficient, unitMap.Precision);
                    }
                case "Volume":
                    {
                        double coefficient = UnitConversionMatrices.VolumeConversionMatrix.from[unitMap.OriginalUnit].Item2[unitMap.TargetUnit];
                        return Math.Round(value * coefficient, unitMap.Precision);
                    }
                case "Speed":
                    {
                        double coefficient = UnitConversionMatrices.SpeedConversionMatrix.from[unitMap.OriginalUnit].Item2[unitMap.TargetUnit];
                        return Math.Round(value * coefficient, unitMap.Precision);
                    }
                // Slope and GradeSlope take the same path, so either dimension name may be used
                // for slope fields.
                case "Slope":
                case "GradeSlope":
                    {
                        // Unlike the other branches, this matrix is constructed from the value
                        // itself. Its entry is the converted result, not a multiplier, despite the
                        // local's name.
                        double coefficient = new UnitConversionMatrices.GradeSlopeConversionMatrix(value).from[unitMap.OriginalUnit].Item2[unitMap.TargetUnit];
                        // The result is rounded directly without multiplying by value again,
                        // because value is already built into the matrix.
                        return Math.Round(coefficient, unitMap.Precision);
                    }
            }
            // Reached for any dimension the switch does not list.
            return value;
        }

        /// <summary>
        /// Returns the symbol of the target unit, taken from Item1 of the matrix row for
        /// TargetUnit; OriginalUnit is never consulted. A null map or an unrecognised dimension
        /// yields an empty string, so callers can append the result without a null check.
        /// </summary>
        public static string GetUnitSymbol(this UnitMapWithPrecision unitMap)
        {
            if (unitMap == null)
            {
                return "";
            }
            switch (unitMap.UnitDimension)
            {
                case "Time":
                    {
                        // The row is picked by TargetUnit, so the symbol always matches the output
                        // of ConvertToTargetUnit for the same map.
                        string unitsymbol = UnitConversionMatrices.TimeConversionMatrix.from[unitMap.TargetUnit].Item1;
                        return unitsymbol;
                    }
                case "Distance":
                case "Elevation":
                case "Coordinate":
                case "Dimension":
                    {
                        string unitsymbol = UnitConversionMatrices.LengthConversionMatrix.from[unitMap.TargetUnit].Item1;
                        return unitsymbol;
                    }
                case "Area":
                    {
                        string unitsymbol = UnitConversionMatrices.AreaConversionMatrix.from[unitMap.TargetUnit].Item1;
                        return unitsymbol;
                    }
                case "Volume":
                    {
                        string unitsymbol = UnitConversionMatrices.VolumeConversionMatrix.from[unitMap.TargetUnit].Item1;
                        return unitsymbol;
                    }
                case "Speed":
                    {
                        string unitsymbol = UnitConversionMatrices.SpeedConversionMatrix.from[unitMap.TargetUnit].Item1;
                        return unitsymbol;
                    }
                case "Slope":
                case "GradeSlope":
                    {
                        // The slope matrix needs a value to be constructed. Zero is passed because
                        // only Item1, the symbol, is read here.
                        string unitsymbol = new UnitConversionMatrices.GradeSlopeConversionMatrix(0).from[unitMap.TargetUnit].Item1;
                        return unitsymbol;
                    }
            }
            // Empty symbol for any dimension the switch does not list, matching the pass-through
            // in ConvertToTargetUnit.
            return "";
        }

        /// <summary>
        /// Per-category tables that say which input fields carry units and how to convert them for
        /// display.
        /// </summary>
        public static class InputTargetDimensionMap
        {
            /// <summary>
            /// Each of these five categories has its own table in GetDimensionMap, so indexing by
            /// any of them finds an entry.
            /// </summary>
            public enum ObjectCategory
            {
                AnalysisCriteria,
                Inflow,
                Structure,
                Connection,
                SWC
            }

            /// <summary>
            /// Returns the same table as GetDimensionMap(category) with the unitless, null-valued
            /// entries removed, so every remaining value is a real map. Use it to enumerate the
            /// fields that need conversion. The full table tells a unitless field (key present,
            /// value null) apart from an unknown field (key absent).
            /// </summary>
            public static FrozenDictionary<string, UnitMapWithPrecision> GetAvailableDimensionMap(ObjectCategory category)
            {
                // The null-forgiving operator only silences the nullable warning; the Where filter
                // has already dropped the nulls.
                return GetDimensionMap(category)
                    .Where(kvp => kvp.Value != null)
                    .ToFrozenDictionary(
                        kvp => kvp.Key,
                        kvp => kvp.Value!
                    );
            }

            public static FrozenDictionary<string, UnitMapWithPrecision> GetDimensionMap(ObjectCategory category)
            {
                // Builds all five tables and then returns one, so each call reads the current
                // units again through GetCivilUnits.
                return GetDimensionMap()[category];
            }

            /// <summary>
            /// Nothing is cached: every call reads the current units and allocates fresh frozen
            /// dictionaries for all categories. Because the inner tables use collection
            /// initializers, adding a duplicate key to any one of them makes every call throw
            /// ArgumentException.
            /// </summary>
            public static FrozenDictionary<ObjectCategory, FrozenDictionary<string, UnitMapWithPrecision>> GetDimensionMap()
            {
                // The tuple supplies the current unit and precision for each dimension, per group.
                // AnalysisCriteria has no group of its own and takes its Time setting from swc, as
                // SWC does.
                var (connection, structure, inflow, swc) = UnitConversion.GetCivilUnits();
                // Each entry fixes OriginalUnit, the unit the stored value is in, while TargetUnit
                // and Precision come from the group's current setting. Stored units differ between
                // categories for the same key: Connection innerWidth is in Millimeter but
                // Structure innerWidth is in Meter, and Inflow area is in SquareKilometer but SWC
                // area is in SquareMeter. Inflow keys mix casings, such as "area" and "Velocity",
                // and lookups must match that casing exactly. Inflow "Slope" is stored as Decimal,
                // whereas the other slope fields use RiseRun.
                return new Dictionary<ObjectCategory, FrozenDictionary<string, UnitMapWithPrecision>>
                {
                    {
                        ObjectCategory.AnalysisCriteria,
                        new Dictionary<string, UnitMapWithPrecision>
                        {
                            { "duration", new UnitMapWithPrecision { Precision = swc.Time.Precision, TargetUnit = swc.Time.CurrentUnit, OriginalUnit = "Minute", UnitDimension = "Time" } },
                            { "runtime", new UnitMapWithPrecision { Precision = swc.Time.Precision, TargetUnit = swc.Time.CurrentUnit, OriginalUnit = "Minute", UnitDimension = "Time" } }
                        }.ToFrozenDictionary()
                    },
                    {
                        ObjectCategory.Connection,
                        new Dictionary<string, UnitMapWithPrecision>
                        {
                            { "length", new UnitMapWithPrecision { Precision = connection.Distance.Precision, TargetUnit = connection.Distance.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Distance" } },
                            { "innerDiameter", new UnitMapWithPrecision { Precision = connection.Dimension.Precision, TargetUnit = connection.Dimension.CurrentUnit, OriginalUnit = "Millimeter", UnitDimension = "Dimension" } },
                            { "innerWidth", new UnitMapWithPrecision { Precision = connection.Dimension.Precision, TargetUnit = connection.Dimension.CurrentUnit, OriginalUnit = "Millimeter", UnitDimension = "Dimension" } },
                            { "innerHeight", new UnitMapWithPrecision { Precision = connection.Dimension.Precision, TargetUnit = connection.Dimension.CurrentUnit, OriginalUnit = "Millimeter", UnitDimension = "Dimension" } },
                            { "startInvertElevation", new UnitMapWithPrecision { Precision = connection.Elevation.Precision, TargetUnit = connection.Elevation.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Elevation" } },
                            { "endInvertElevation", new UnitMapWithPrecision { Precision = connection.Elevation.Precision, TargetUnit = connection.Elevation.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Elevation" } },
                            { "manningCoefficient", null },
                            { "entryLoss", null },
                            { "averageLoss", null },
                            { "exitLoss", null },
                            { "sideSlope", new UnitMapWithPrecision { Precision = connection.Slope.Precision, TargetUnit = connection.Slope.CurrentUnit, OriginalUnit = "RiseRun", UnitDimension = "Slope" } },
                        }.ToFrozenDictionary()
                    },
                    {
                        ObjectCategory.Structure,
                        new Dictionary<string, UnitMapWithPrecision>
                        {
                            { "coverLevel", new UnitMapWithPrecision { Precision = structure.Elevation.Precision, TargetUnit = structure.Elevation.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Elevation" } },
                            { "invertLevel", new UnitMapWithPrecision { Precision = structure.Elevation.Precision, TargetUnit = structure.Elevation.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Elevation" } },
                            { "sumpDepth", new UnitMapWithPrecision { Precision = structure.Distance.Precision, TargetUnit = structure.Distance.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Distance" } },
                            { "innerDiameterLength", new UnitMapWithPrecision { Precision = structure.Dimension.Precision, TargetUnit = structure.Dimension.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Dimension" } },
                            { "innerWidth", new UnitMapWithPrecision { Precision = structure.Dimension.Precision, TargetUnit = structure.Dimension.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Dimension" } },
                            { "chamberDepth", new UnitMapWithPrecision { Precision = structure.Distance.Precision, TargetUnit = structure.Distance.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Distance" } },
                            { "northing", new UnitMapWithPrecision { Precision = structure.Coordinate.Precision, TargetUnit = structure.Coordinate.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Coordinate" } },
                            { "easting", new UnitMapWithPrecision { Precision = structure.Coordinate.Precision, TargetUnit = structure.Coordinate.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Coordinate" } },
                            { "depression", new UnitMapWithPrecision { Precision = structure.Dimension.Precision, TargetUnit = structure.Dimension.CurrentUnit, OriginalUnit = "Millimeter", UnitDimension = "Dimension" } },
                            { "clogging", null },
                            { "roadCrossSlope", new UnitMapWithPrecision { Precision = structure.GradeSlope.Precision, TargetUnit = structure.GradeSlope.CurrentUnit, OriginalUnit = "RiseRun", UnitDimension = "GradeSlope" } },
                            { "gutterCrossSlope", new UnitMapWithPrecision { Precision = structure.GradeSlope.Precision, TargetUnit = structure.GradeSlope.CurrentUnit, OriginalUnit = "RiseRun", UnitDimension = "GradeSlope" } },
                            { "gutterWidth", new UnitMapWithPrecision { Precision = structure.Dimension.Precision, TargetUnit = structure.Dimension.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Dimension" } },
                            { "manningsn", null },
                            { "longSlope", new UnitMapWithPrecision { Precision = structure.GradeSlope.Precision, TargetUnit = structure.GradeSlope.CurrentUnit, OriginalUnit = "RiseRun", UnitDimension = "GradeSlope" } },
                            { "grateLength", new UnitMapWithPrecision { Precision = structure.Dimension.Precision, TargetUnit = structure.Dimension.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Dimension" } },
                            { "grateWidth", new UnitMapWithPrecision { Precision = structure.Dimension.Precision, TargetUnit = structure.Dimension.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Dimension" } },
                            { "curbLength", new UnitMapWithPrecision { Precision = structure.Dimension.Precision, TargetUnit = structure.Dimension.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Dimension" } },
                            { "curbHeight", new UnitMapWithPrecision { Precision = structure.Dimension.Precision, TargetUnit = structure.Dimension.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Dimension" } }
                        }.ToFrozenDictionary()
                    },
                    {
                        ObjectCategory.Inflow,
                        new Dictionary<string, UnitMapWithPrecision>
                        {
                            { "area", new UnitMapWithPrecision { Precision = inflow.Area.Precision, TargetUnit = inflow.Area.CurrentUnit, OriginalUnit = "SquareKilometer", UnitDimension = "Area" } },
                            { "cv", null },
                            { "timeOfConcentration", new UnitMapWithPrecision { Precision = inflow.Time.Precision, TargetUnit = inflow.Time.CurrentUnit, OriginalUnit = "Second", UnitDimension = "Time" } },
                            { "pCurveNumber", null },
                            { "initAbstractionDepth", new UnitMapWithPrecision { Precision = inflow.Distance.Precision, TargetUnit = inflow.Distance.CurrentUnit, OriginalUnit = "Millimeter", UnitDimension = "Distance" } },
                            { "averageSlope", new UnitMapWithPrecision { Precision = inflow.Slope.Precision, TargetUnit = inflow.Slope.CurrentUnit, OriginalUnit = "RiseRun", UnitDimension = "Slope" } },
                            { "equivalentWidth", new UnitMapWithPrecision { Precision = inflow.Distance.Precision, TargetUnit = inflow.Distance.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Distance" } },
                            { "imperviousDepressionDepth", new UnitMapWithPrecision { Precision = inflow.Dimension.Precision, TargetUnit = inflow.Dimension.CurrentUnit, OriginalUnit = "Millimeter", UnitDimension = "Dimension" } },
                            { "perviousDepressionDepth", new UnitMapWithPrecision { Precision = inflow.Dimension.Precision, TargetUnit = inflow.Dimension.CurrentUnit, OriginalUnit = "Millimeter", UnitDimension = "Dimension" } },
                            { "minInfiltrationRate", null },
                            { "maxInfiltrationRate", null },
                            { "maxInfiltrationVolume", new UnitMapWithPrecision { Precision = inflow.Dimension.Precision, TargetUnit = inflow.Dimension.CurrentUnit, OriginalUnit = "Millimeter", UnitDimension = "Dimension" } },
                            { "hortonDryingTime", new UnitMapWithPrecision { Precision = inflow.Time.Precision, TargetUnit = inflow.Time.CurrentUnit, OriginalUnit = "Minute", UnitDimension = "Time" } },
                            { "decayConstant", null },
                            { "conductivity", null },
                            { "suctionHead", new UnitMapWithPrecision { Precision = inflow.Dimension.Precision, TargetUnit = inflow.Dimension.CurrentUnit, OriginalUnit = "Millimeter", UnitDimension = "Dimension" } },
                            { "scsDryingTime", new UnitMapWithPrecision { Precision = inflow.Time.Precision, TargetUnit = inflow.Time.CurrentUnit, OriginalUnit = "Minute", UnitDimension = "Time" } },
                            { "Velocity", new UnitMapWithPrecision { Precision = inflow.Speed.Precision, TargetUnit = inflow.Speed.CurrentUnit, OriginalUnit = "MeterPerSec", UnitDimension = "Speed" } },
                            { "TravelTime", new UnitMapWithPrecision { Precision = inflow.Time.Precision, TargetUnit = inflow.Time.CurrentUnit, OriginalUnit = "Hour", UnitDimension = "Time" } },
                            { "WettedPerimeter", new UnitMapWithPrecision { Precision = inflow.Distance.Precision, TargetUnit = inflow.Distance.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Distance" } },
                            { "CrossSectionArea", new UnitMapWithPrecision { Precision = inflow.Area.Precision, TargetUnit = inflow.Area.CurrentUnit, OriginalUnit = "SquareMeter", UnitDimension = "Area" } },
                            { "ManningRoughness", null },
                            { "Rainfall2yr24hr", new UnitMapWithPrecision { Precision = inflow.Dimension.Precision, TargetUnit = inflow.Dimension.CurrentUnit, OriginalUnit = "Centimeter", UnitDimension = "Dimension" } },
                            { "Slope", new UnitMapWithPrecision { Precision = inflow.GradeSlope.Precision, TargetUnit = inflow.GradeSlope.CurrentUnit, OriginalUnit = "Decimal", UnitDimension = "GradeSlope" } },
                            { "Length", new UnitMapWithPrecision { Precision = inflow.Distance.Precision, TargetUnit = inflow.Distance.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Distance" } },
                            { "durationOfPeak", new UnitMapWithPrecision { Precision = inflow.Time.Precision, TargetUnit = inflow.Time.CurrentUnit, OriginalUnit = "Minute", UnitDimension = "Time" } },
                            { "rationalTimeOfConcentration", new UnitMapWithPrecision { Precision = inflow.Time.Precision, TargetUnit = inflow.Time.CurrentUnit, OriginalUnit = "Minute", UnitDimension = "Time" } },
                        }.ToFrozenDictionary()
                    },
                    {
                        ObjectCategory.SWC,
                        new Dictionary<string, UnitMapWithPrecision>
                        {
                            { "exceedanceLevel", new UnitMapWithPrecision { Precision = swc.Elevation.Precision, TargetUnit = swc.Elevation.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Elevation" } },
                            { "baseLevel", new UnitMapWithPrecision { Precision = swc.Elevation.Precision, TargetUnit = swc.Elevation.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Elevation" } },
                            { "sideInfiltrationRate", null },
                            { "safetyFactorInfil", null },
                            { "baseInfiltrationRate", null },
                            { "freeboard", new UnitMapWithPrecision { Precision = swc.Distance.Precision, TargetUnit = swc.Distance.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Distance" } },
                            { "depth", new UnitMapWithPrecision { Precision = swc.Distance.Precision, TargetUnit = swc.Distance.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Distance" } },
                            { "area", new UnitMapWithPrecision { Precision = swc.Area.Precision, TargetUnit = swc.Area.CurrentUnit, OriginalUnit = "SquareMeter", UnitDimension = "Area" } },
                            { "volume", new UnitMapWithPrecision { Precision = swc.Volume.Precision, TargetUnit = swc.Volume.CurrentUnit, OriginalUnit = "CubicMeter", UnitDimension = "Volume" } },
                            { "diameter", new UnitMapWithPrecision { Precision = swc.Dimension.Precision, TargetUnit = swc.Dimension.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Dimension" } },
                            { "width", new UnitMapWithPrecision { Precision = swc.Dimension.Precision, TargetUnit = swc.Dimension.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Dimension" } },
                            { "coefficientOfDischarge", null },
                            { "invertLevel", new UnitMapWithPrecision { Precision = swc.Elevation.Precision, TargetUnit = swc.Elevation.CurrentUnit, OriginalUnit = "Meter", UnitDimension = "Elevation" } }
                        }.ToFrozenDictionary()
                    }
                }.ToFrozenDictionary();
            }
        }

        /// <summary>
        /// Conversion descriptor with an empty primary constructor, so its properties are filled in
        /// with object initializers, as GetDimensionMap does.
        /// </summary>
        public class UnitMapWithPrecision()
        {
            /// <summary>
            /// Number of decimal places passed to Math.Round. It defaults to 4 when an initializer
            /// does not set it.
            /// </summary>
            public int Precision { get; set; } = 4;
            /// <summary>
            /// TargetUnit and OriginalUnit are used as keys into the matrix chosen by
            /// UnitDimension. OriginalUnit selects the row, and TargetUnit selects the column and
            /// the symbol.
            /// </summary>
            public string TargetUnit { get; set; } = string.Empty;
            public string OriginalUnit { get; set; } = string.Empty;
            /// <summary>
            /// When left empty, UnitDimension matches no case in either switch, so conversion
            /// returns the input unchanged and the symbol is empty.
            /// </summary>
            public string UnitDimension { get; set; } = string.Empty;
        }
    }
}
