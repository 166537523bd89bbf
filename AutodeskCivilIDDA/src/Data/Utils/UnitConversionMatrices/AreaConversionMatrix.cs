/*
 * Holds a fixed lookup table for converting areas among seven units. from[sourceKey] returns a
 * display label paired with a row of factors keyed by target unit. Each factor is how many target
 * units equal one source unit, so a quantity in the source unit multiplied by the factor gives the
 * quantity in the target unit. The table is built once, when the class is first used, and then
 * frozen, so it cannot change afterwards. Every row covers all seven units, including its own unit
 * with factor 1.
 */
using System.Collections.Frozen;
using System.Runtime.CompilerServices;

using Autodesk.Civil.IDDA.Data.Resources;

namespace Autodesk.Civil.IDDA.Data.Utils.UnitConversionMatrices
{
    /// <summary>
    /// This class holds only the area table and has no methods, so any conversion arithmetic
    /// happens outside it. The table is built in a static field initializer. If building it fails,
    /// the exception surfaces as a TypeInitializationException on first use of the class, and the
    /// class stays unusable for the life of the process. One such failure is the ArgumentException
    /// that Add throws for a duplicate key in any of the collection initializers. A new unit
    /// therefore needs one new outer row plus one entry in every existing row.
    /// </summary>
    internal static class AreaConversionMatrix
    {
        /// <summary>
        /// The outer key is the source unit name and the inner key is the target unit name. Both
        /// keys are matched ordinally and case-sensitively, and the indexer throws
        /// KeyNotFoundException for a name that is not present. Callers that cannot rule out such a
        /// name can use TryGetValue. Item1 of each tuple is the label read from the Resources
        /// class. Example: from["SquareMeter"].Item2["Hectare"] is 1/10000, so 25000 square meters
        /// times 0.0001 gives 2.5 hectares. Likewise, from["Acre"].Item2["SquareFoot"] is 43560, so
        /// 2 acres give 87120 square feet.
        /// </summary>
        public static readonly FrozenDictionary<String, (String, FrozenDictionary<String, Double>)> from =
                new Dictionary<String, (String, FrozenDictionary<String, Double>)>()
                {
                    {
                        "SquareMeter",
                        (
                            Resources.Resources.AREA_UNIT_SQUAREMETER,
                            new Dictionary<String, Double>()
                            {
                                { "SquareMeter", 1 },
                                { "SquareKilometer", 1E-06 },
                                { "Acre", 0.00024710516301527604 },
                                { "Hectare", (Double)(1.0 / 10000) },
                                { "SquareFoot", 10.76391 },
                                { "SquareMile", 3.8610215854781257E-07 },
                                { "SquareYard", 1.19599 },
                            }.ToFrozenDictionary()
                        )
                    },
                    {
                        "SquareKilometer",
                        (
                            Resources.Resources.AREA_UNIT_SQUAREKILOMETER,
                            new Dictionary<String, Double>()
                            {
                                { "SquareMeter", 1000000 },
                                { "SquareKilometer", 1 },
                                { "Acre", 247.105381 },
                                { "Hectare", 100 },
                                { "SquareFoot", 10763910.417 },
                                { "SquareMile", 0.3861021585478125 },
                                { "SquareYard", 1195990.0463 },
                            }.ToFrozenDictionary()
                        )
                    },

                    {
                        "Acre",
                        (
                            Resources.Resources.AREA_UNIT_ACRE,
                            new Dictionary<String, Double>()
                            {
                                { "Acre", 1 },
                                { "Hectare", 0.4046856422353577 },
                                { "SquareFoot", 43560 },
                                { "SquareKilometer", 0.004046856430050789 },
                                { "SquareMeter", 4046.8564224 },
                                { "SquareMile", 0.0015625 },
                                { "SquareYard", 4840 },
                            }.ToFrozenDictionary()
                        )
                    },
                    {
                        "Hectare",
                        (
                            Resources.Resources.AREA_UNIT_HECTARE,
                            new Dictionary<String, Double>()
                            {
                                { "Acre", 2.4710538147 },
                                { "Hectare", 1 },
                                { "SquareFoot", 107639.10417 },
                                { "SquareKilometer", 0.01 },
                                { "SquareMeter", 10000 },
                                { "SquareMile", 0.0038610215854781253 },
                                { "SquareYard", 11959.900463 },
                            }.ToFrozenDictionary()
                        )
                    },
                    {
                        "SquareFoot",
                        (
                            Resources.Resources.AREA_UNIT_SQUAREFOOT,
                            new Dictionary<String, Double>()
                            {
                                { "Acre", 2.2956841138659319E-05 },
                                { "Hectare", 9.2903039997494624E-06 },
                                { "SquareFoot", 1 },
                                { "SquareKilometer", 9.290303999749463E-08 },
                                { "SquareMeter", 0.092903129906446559 },
                                { "SquareMile", 3.5870064279155193E-08 },
                                { "SquareYard", 0.1111111111111111 },
                            }.ToFrozenDictionary()
                        )
                    },
                    {
                        "SquareMile",
                        (
                            Resources.Resources.AREA_UNIT_SQUAREMILESTATUTE,
                            new Dictionary<String, Double>()
                            {
                                { "Acre", 640 },
                                { "Hectare", 258.99881103 },
                                { "SquareFoot", 27878400 },
                                { "SquareKilometer", 2.5899881103 },
                                { "SquareMeter", 2589988.1103 },
                                { "SquareMile", 1 },
                                { "SquareYard", 3097600 },
                            }.ToFrozenDictionary()
                        )
                    },
                    {
                        "SquareYard",
                        (
                            Resources.Resources.AREA_UNIT_SQUAREYARD,
                            new Dictionary<String, Double>()
                            {
                                { "Acre", 0.00020661157024793388 },
                                { "Hectare", 8.361273600007553E-05 },
                                { "SquareFoot", 9 },
                                { "SquareKilometer", 8.361273600007552E-07 },
                                { "SquareMeter", 0.8361273923695013 },
                                { "SquareMile", 3.2283057851239671E-07 },
                                { "SquareYard", 1 },
                            }.ToFrozenDictionary()
                        )
                    }
                }.ToFrozenDictionary();
    }
}
