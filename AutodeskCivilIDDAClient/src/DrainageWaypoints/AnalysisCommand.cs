/*
 * Reports the counts of drainage analysis objects as a single waypoint scoped "AnalysisCommand".
 * The caller fills an AnalysisObjectCounts. Reached maps each field to a dotted attribute key and
 * hands the map to DrainageWaypoint, which sends the values.
 */
namespace Autodesk.Civil.IDDA.Client.DrainageWaypoints;

using AdpUtils;
using System.Collections.Generic;

public class AnalysisCommand(AnalysisCommand.AnalysisObjectCounts analysisObjectCounts) : IWaypoint
{
    /// <summary>
    /// Held by reference, so changes the caller makes before Reached are reflected in the values
    /// sent.
    /// </summary>
    private AnalysisObjectCounts objectCounts = analysisObjectCounts;

    public void Reached()
    {
        // Every value is a boxed int, so DrainageWaypoint files them all under Ints. A shape
        // missing from crossSectionShapesCount is reported as 0 through GetValueOrDefault. Shapes
        // stored under any key other than the six named here are not reported.
        var command = new DrainageWaypoint(
           attributes: new()
           {
              { "Connections.Count", objectCounts.connectionCount },
              { "Connections.Shape.CircularCount", objectCounts.crossSectionShapesCount.GetValueOrDefault("CircularCrossSection") },
              { "Connections.Shape.RectangularCount", objectCounts.crossSectionShapesCount.GetValueOrDefault("RectangularCrossSection") },
              { "Connections.Shape.TriangularCount", objectCounts.crossSectionShapesCount.GetValueOrDefault("TriangularCrossSection") },
              { "Connections.Shape.ArchedCount", objectCounts.crossSectionShapesCount.GetValueOrDefault("ArchCrossSection") },
              { "Connections.Shape.EllipticalCount", objectCounts.crossSectionShapesCount.GetValueOrDefault("EllipticalCrossSection") },
              { "Connections.Shape.EggCount", objectCounts.crossSectionShapesCount.GetValueOrDefault("EggCrossSection") },
              { "Structures.Count", objectCounts.structureCount },
              { "Inflows.Count", objectCounts.inflowCount },
              { "StormWaterControls.Count", objectCounts.swcCount },
              { "KnownRainfall.Count", objectCounts.knownRainfallCount },
              { "KnownRainfall.Storms.Count", objectCounts.knownRainfallStormsCount },
              { "KnownRainfall.Storms.TimeDepth.Count", objectCounts.knownRainfallTimeDepthsCount },
              { "DBR.Count", objectCounts.dbrCount },
              { "DBR.Storms.SCS.Count", objectCounts.dbrSCSCount },
              { "DBR.Storms.Custom.Count", objectCounts.dbrCustomCount },
              { "IDF.Count", objectCounts.idfCount },
              { "IDF.ReturnPeriods.Count", objectCounts.idfReturnPeriodsCount },
              { "IDF.ReturnPeriods.DurationIntensity.Count", objectCounts.idfDurationIntensityCount },
              { "Inflows.Scs.Count", objectCounts.scsCount },
              { "Inflows.Toc.Count", objectCounts.tocCount },
              { "Inflows.Sbuh.Count", objectCounts.sbuhCount },
              { "Inflows.Swmm.Count", objectCounts.swmmCount },
              { "Inflows.Rational.Count", objectCounts.rationalCount },
              { "Inflows.ModifiedRational.Count", objectCounts.modifiedRationalCount }
           },
           scopedWayPoint: "AnalysisCommand"
       );
        // The DrainageWaypoint is built fresh on each call, so calling Reached twice sends the
        // counts twice.
        command.Reached();
    }
    /// <summary>
    /// Mutable bag of counters, each starting at 0 and filled by the caller before Reached.
    /// </summary>
    public class AnalysisObjectCounts
    {
        public int connectionCount { get; set; }
        public int structureCount { get; set; }
        public int inflowCount { get; set; }
        public int swcCount { get; set; }
        public int scsCount { get; set; }
        public int tocCount { get; set; }
        public int sbuhCount { get; set; }
        public int swmmCount { get; set; }
        public int rationalCount { get; set; }
        public int modifiedRationalCount { get; set; }
        public int knownRainfallCount { get; set; }
        public int knownRainfallStormsCount { get; set; }
        public int knownRainfallTimeDepthsCount { get; set; }
        public int dbrCount { get; set; }
        public int dbrSCSCount { get; set; }
        public int dbrCustomCount { get; set; }
        public int idfCount { get; set; }
        public int idfReturnPeriodsCount { get; set; }
        public int idfDurationIntensityCount { get; set; }

        /// <summary>
        /// Keys must match the exact strings that Reached looks up, such as "CircularCrossSection".
        /// The default instance uses the default case-sensitive comparer, so "circularCrossSection"
        /// would be reported as 0.
        /// </summary>
        public Dictionary<string, int> crossSectionShapesCount { get; set; } = [];
    }

}
