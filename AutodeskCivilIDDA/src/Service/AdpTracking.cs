/*
 * Tallies what a drainage site contains and reports the totals through one AnalysisCommand. The
 * first pass walks every drainage network. It sums connections, structures, inflows and storm
 * water controls, splits inflows by their runoff-detail type, and counts connections per
 * cross-section class name. The second pass converts the site to its APS JSON payload and counts
 * rainfall definitions and their storms by type id. The counts object stays local until both
 * passes finish and is then handed to the command.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Client.DrainageWaypoints;
using Autodesk.Civil.IDDA.Data;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.IDDA.Service
{
    public static class AdpTracking
    {
        public static void TrackAnalysisObjects(DrainageSite site)
        {
            // All totals accumulate across networks into this single object, so each += adds one
            // network's share to the site-wide sum.
            var analysisObjectCounts = new AnalysisCommand.AnalysisObjectCounts();

            foreach (var network in site.drainageNetworks)
            {
                analysisObjectCounts.connectionCount += network.connections.Count;
                analysisObjectCounts.structureCount += network.structures.Count;
                analysisObjectCounts.inflowCount += network.inflows.Count;
                analysisObjectCounts.swcCount += network.stormWaterControls.Count;
                analysisObjectCounts.scsCount += network.inflows.Where(inflow => inflow.runOffDetails is SCSRunoffDetails).Count();
                analysisObjectCounts.tocCount += network.inflows.Where(inflow => inflow.runOffDetails is TOCRunoffDetails).Count();
                analysisObjectCounts.sbuhCount += network.inflows.Where(inflow => inflow.runOffDetails is SBUHRunoffDetails).Count();
                analysisObjectCounts.swmmCount += network.inflows.Where(inflow => inflow.runOffDetails is SWMMRunoffDetails).Count();
                // ModifiedRationalRunoffDetails inflows are excluded here so they are counted only
                // under modifiedRationalCount on the next line, even if they also pass the
                // RationalRunoffDetails test.
                analysisObjectCounts.rationalCount += network.inflows.Where(inflow => inflow.runOffDetails is RationalRunoffDetails && !(inflow.runOffDetails is ModifiedRationalRunoffDetails)).Count();
                analysisObjectCounts.modifiedRationalCount += network.inflows.Where(inflow => inflow.runOffDetails is ModifiedRationalRunoffDetails).Count();
                
                // Groups this network's connections by the runtime class name of their
                // cross-section. For example, three connections sharing one shape class yield a
                // single entry with count 3.
                foreach (var (crossSectionShape, count) in network.connections.GroupBy(info => info.crossSection.GetType().Name).ToDictionary(g => g.Key, g => g.Count()))
                {
                    // Merges per-network shape counts into the site-wide map. A shape seen for the
                    // first time starts from 0, and a repeat adds to its total. For example, 3 in
                    // one network and 2 in another give 5.
                    analysisObjectCounts.crossSectionShapesCount[crossSectionShape] = analysisObjectCounts.crossSectionShapesCount.GetValueOrDefault(crossSectionShape, 0) + count;
                }
            }

            // Convert to APS payload and count of rainfall types
            var apsSite = DrainageSiteMapping.ConvertToAPSJsonPayload(site).Value;
            // Only the rainfalls in the water analysis criteria are examined, each classified by
            // its Typeid string.
            var analysisProperties = apsSite.AnalysisCriteria.WaterAnalysisCriteria;
            foreach (var rainfall in analysisProperties.Rainfalls)
            {
                switch (rainfall.Typeid)
                {
                    // Both type ids are treated as the same known-rainfall kind and cast to the
                    // same info type. Time-depth rows are summed across storms, so two storms with
                    // 5 and 7 rows add 12.
                    case "autodesk.aec.water:rainfall.knownRainfall-1.0.0":
                    case "autodesk.aec.water:rainfall.knownRainfall.rainfall-1.0.0":
                        analysisObjectCounts.knownRainfallCount += 1;
                        var knownRainfall = ((Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj)rainfall).Value;
                        analysisObjectCounts.knownRainfallStormsCount += knownRainfall.StormDetails.Count;
                        analysisObjectCounts.knownRainfallTimeDepthsCount += knownRainfall.StormDetails.Sum(storm => storm.TimeDepths.Count);
                        break;
                    case "autodesk.aec.water:distributionBasedRainfall-1.0.0":
                        analysisObjectCounts.dbrCount += 1;
                        var distributionBasedRainfall = ((Autodesk_aec_water_distributionBasedRainfall_1_0_0_infoObj)rainfall).Value;
                        // Storms without a TemporalPatternRef count as SCS and those with one
                        // count as custom, so the two counts together equal this rainfall's storm
                        // count.
                        analysisObjectCounts.dbrSCSCount += distributionBasedRainfall.StormDetails.Count(storm => storm.TemporalPatternRef == null);
                        analysisObjectCounts.dbrCustomCount += distributionBasedRainfall.StormDetails.Count(storm => storm.TemporalPatternRef != null);
                        break;
                    case "autodesk.aec.water:rainfall.idf-1.0.0":
                        analysisObjectCounts.idfCount += 1;
                        var intensityDurationFrequency = ((Autodesk_aec_water_rainfall_idf_1_0_0_infoObj)rainfall).Value;
                        analysisObjectCounts.idfReturnPeriodsCount += intensityDurationFrequency.StormDetails.Count;
                        analysisObjectCounts.idfDurationIntensityCount += intensityDurationFrequency.StormDetails.Sum(storm => storm.DurationIntensitys.Count);
                        break;
                    // Rainfalls with any other type id are ignored and add to no count.
                    default:
                        break;
                }
            }
 
            // The command is created and Reached only after both the network pass and the rainfall
            // pass have completed.
            new AnalysisCommand(analysisObjectCounts).Reached();
        }
    }
}
