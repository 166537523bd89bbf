/*
 * Builds, for one given slope value, a table of that value already expressed in seven slope
 * formats, rather than a table of factors like the other conversion tables. The constructor takes
 * the value, and from[unitOfValue].Item2[targetUnit] then holds the converted number directly. The
 * diagonal entries hold the value unchanged. Because every entry depends on the value, each value
 * gets a new instance with ordinary mutable dictionaries instead of one shared frozen table. The
 * keys "2477" and "2478" are used as they stand. Their rows and columns repeat those of RiseRun
 * and PerMille, and the RiseRun and RunRise rows and columns are identical to each other.
 */
using Autodesk.Civil.IDDA.Data.Resources;

namespace Autodesk.Civil.IDDA.Data.Utils.UnitConversionMatrices
{
    /// <summary>
    /// Unlike the other matrices, this class is not static. Each instance fixes one value at
    /// construction, and the dictionaries are filled once and never recomputed. Converting a
    /// different value therefore takes a new instance.
    /// </summary>
    internal class GradeSlopeConversionMatrix
    {
        /// <summary>
        /// This field has the same shape as the other tables: a label from Resources paired with a
        /// row keyed by target unit. Here, however, the row values are results rather than factors.
        /// The field and its dictionaries can also be written by any code in the assembly.
        /// </summary>
        public Dictionary<String, (String, Dictionary<String, Double>)> from;
        /// <summary>
        /// The rows fall into two groups. The ratio-style rows (RiseRun, RunRise, "2477") divide
        /// into the value: Decimal is 1/value, Percent is 100/value and PerMille is 1000/value,
        /// while the ratio columns keep the value as is. The Percent, Decimal and PerMille rows
        /// scale linearly among themselves and invert for the ratio columns. Example: Percent with
        /// value 5 gives Decimal 0.05, PerMille 50 and RiseRun 20. RiseRun with value 4 gives
        /// Decimal 0.25, Percent 25 and PerMille 250.
        /// </summary>
        public GradeSlopeConversionMatrix(Double value)
        {
            // A value of zero is not rejected, because double division by zero does not throw. In
            // a ratio-style row, a value of 0 gives positive infinity for Decimal, Percent and
            // PerMille. In a Percent, Decimal or PerMille row, it gives infinity for the ratio
            // columns. A negative value flows through with its sign kept, and NaN propagates to
            // every entry. Each of the seven rows has seven entries, including its own key.
            from = new Dictionary<String, (String, Dictionary<String, Double>)>()
            {
                {
                    "RiseRun",
                    (
                        Resources.Resources.GRADESLOPE_UNIT_RISERUN,
                        new Dictionary<String, Double>() {
                            { "RiseRun", value },
                            { "RunRise", value },
                            { "Percent", 100.0 * (1.0 / value) },
                            { "Decimal", (1.0 / value) },
                            { "PerMille", (1.0 / value * 1000.0) },
                            { "2477", value },
                            { "2478", (1.0 / value) * 1000 },
                        }
                    )
                },
                {
                    "RunRise",
                    (
                        Resources.Resources.GRADESLOPE_UNIT_RUNRISE,
                        new Dictionary<String, Double>() {
                            { "RiseRun", value },
                            { "RunRise", value },
                            { "Percent", 100.0 * (1.0 / value) },
                            { "Decimal", (1.0 / value) },
                            { "PerMille", (1.0 / value * 1000.0) },
                            { "2477", value },
                            { "2478", (1.0 / value) * 1000 },
                        }
                    )
                },
                {
                    "Percent",
                    (
                        Resources.Resources.GRADESLOPE_UNIT_PERCENT,
                        new Dictionary<String, Double>() {
                            { "RiseRun", 100.0 / value },
                            { "RunRise", 100.0 / value },
                            { "Percent", value },
                            { "Decimal", (value / 100.0) },
                            { "PerMille", (value * 10.0) },
                            { "2477", 100.0 / value },
                            { "2478", value * 10.0 },
                        }
                    )
                },
                {
                    "Decimal",
                    (
                        Resources.Resources.GRADESLOPE_UNIT_DECIMAL,
                        new Dictionary<String, Double>() {
                            { "RiseRun", (1.0 / value) },
                            { "RunRise", (1.0 / value) },
                            { "Percent", 100.0 * value },
                            { "Decimal", value },
                            { "PerMille", (value * 1000.0) },
                            { "2477", (1.0 / value) },
                            { "2478", value * 1000 },
                        }
                    )
                },
                {
                    "PerMille",
                    (
                        Resources.Resources.GRADESLOPE_UNIT_PERMILLE,
                        new Dictionary<String, Double>() {
                            { "RiseRun", (1000.0 / value) },
                            { "RunRise", (1000.0 / value) },
                            { "Percent", (value / 10.0) },
                            { "Decimal", (value / 1000.0) },
                            { "PerMille", value },
                            { "2477", 1000.0 / value },
                            { "2478", value },
                        }
                    )
                },
                {
                    "2477",
                    (
                        Resources.Resources.GRADESLOPE_UNIT_RUN,
                        new Dictionary<String, Double>() {
                            { "RiseRun", value },
                            { "RunRise", value },
                            { "Percent", 100.0 * (1.0 / value) },
                            { "Decimal", (1.0 / value) },
                            { "PerMille", (1.0 / value * 1000.0) },
                            { "2477", value },
                            { "2478", (1.0 / value) * 1000 },
                        }
                    )
                },
                {
                    "2478",
                    (
                        Resources.Resources.GRADESLOPE_UNIT_MM_M,
                        new Dictionary<String, Double>() {
                            { "RiseRun", (1000.0 / value) },
                            { "RunRise", (1000.0 / value) },
                            { "Percent", (value / 10.0) },
                            { "Decimal", (value / 1000.0) },
                            { "PerMille", value },
                            { "2477", 1000.0 / value },
                            { "2478", value },
                        }
                    )
                },
            };
        }
    }
}
