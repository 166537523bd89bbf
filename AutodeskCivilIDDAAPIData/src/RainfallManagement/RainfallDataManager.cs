/*
 * Defines the version constants for stored rainfall data and two exporters that both fill a
 * RainfallExportFormat0 plus metadata keyed by rainfall id, whose inner dictionaries are keyed by
 * storm-detail guid. The 0.0 exporter reads known rainfalls from the analysis criteria in the NOD
 * and does not use the repository. The 0.6 exporter walks the rainfall sets the repository
 * returns, and each set adds to one shared export object and one shared metadata object. Each
 * exporter reports the version it handles through TargetVersion, which matches one of the
 * DataVersion constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;
using Autodesk.Civil.IDDA.API.Data.Utils;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{
    /// <summary>
    /// Two-part versions (0.0, 0.6) sit beside four-part date-shaped ones; System.Version compares
    /// major first, so every dated constant is greater than V06.
    /// </summary>
    public static class DataVersion
    {
        public static readonly Version V00 = new Version(0, 0);
        public static readonly Version V06 = new Version(0, 6);
        public static readonly Version V_2025_02_25_000 = new Version(2025, 02, 25, 0);
        public static readonly Version V_2025_04_24_000 = new Version(2025, 04, 24, 0);
        public static readonly Version V_2025_06_13_000 = new Version(2025, 06, 13, 0);
        public static readonly Version V_2025_09_03_000 = new Version(2025, 09, 03, 0);
        public static readonly Version V_2026_01_26_000 = new Version(2026, 01, 26, 0);
        
        /// <summary>
        /// Unknown is the same instance as V00, so a stored "0.0" reads as Unknown.
        /// </summary>
        public static readonly Version Unknown = V00;

        public static Version GetLatestDataVersionInNod()
        {
            // The NOD read runs inside WithTransactionReturn; when no string is stored, the "0.0"
            // fallback below yields V00, while a malformed string makes Version.Parse throw. A
            // stored "2025.6.13.0" parses equal to V_2025_06_13_000.
            var versionString = DatabaseUtils.WithTransactionReturn(() => DatabaseUtils.LoadDataFromNod<string>(StorageKeys.Instance.GetNodVersionKey()));
            return Version.Parse(versionString ?? "0.0");
        }
    }

    /// <summary>
    /// Both overloads ignore their repository and id arguments and return every qualifying rainfall
    /// from the analysis criteria.
    /// </summary>
    internal class RainfallExporter_0_0 : IRainfallExportOperation
    {
        public Version TargetVersion => DataVersion.V00;

        public RainfallExportFormatBase ExportRainfallSets(IRainfallRepository rainfallRepository)
        {
            return ExportRainfalls();
        }

        public RainfallExportFormatBase ExportRainfallSets(IRainfallRepository rainfallRepository, IEnumerable<string> rainfallIds)
        {
            return ExportRainfalls();
        }

        private RainfallExportFormat0 ExportRainfalls()
        {
            var exportData = new RainfallExportFormat0();
            var analysisCriteria = DatabaseUtils.LoadAnalysisCriteriaFromNod();
            // With no analysis criteria, exportData is returned holding only what its constructor
            // sets, with no metadata assigned.
            if (analysisCriteria != null)
            {
                // The property pattern keeps only KnownRainfall entries with at least one storm
                // detail, which also drops nulls and other rainfall types; increase rainfalls,
                // storm details and time-depth pairs are copied field by field into new lists.
                exportData.rainfalls = analysisCriteria.rainfalls
                    .Where(rainfall => rainfall is KnownRainfall { stormDetails.Count: > 0 })
                    .OfType<KnownRainfall>()
                    .Select(x =>
                    {
                        var rainfall = new Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj
                        {
                            Value = new Autodesk_aec_water_rainfall_knownRainfall_1_0_0
                            {
                                Guid = x.guid,
                                VersionGUID = x.versionGUID,
                                Label = x.label,
                                IncreaseRainfalls = x.increaseRainfalls.Select(increaseRainfall =>
                                    new Autodesk_aec_water_rainfall_increaseRainfall_1_0_0
                                    {
                                        Guid = increaseRainfall.guid,
                                        IncreaseRainfallValue = increaseRainfall.increaseRainfallValue
                                    }).ToList(),
                                StormDetails = x.stormDetails.Select(rainfallEvent =>
                                    new Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0
                                    {
                                        Guid = rainfallEvent.guid,
                                        RunTime = rainfallEvent.runTime,
                                        StartDate = rainfallEvent.startDate,
                                        StartTime = rainfallEvent.startTime,
                                        TimeDepths = rainfallEvent.timeDepths.Select(timeDepth =>
                                            new Autodesk_aec_water_rainfall_knownRainfall_timeDepth_1_0_0
                                            {
                                                Depth = timeDepth.depth,
                                                Time = timeDepth.time
                                            }).ToList()
                                    }).ToList()
                            }
                        };
                        
                        return rainfall;
                    })
                    .ToList();
                var metadata = new RainfallExportMetadata0();
                // The same filter as above gives every exported rainfall one metadata entry keyed
                // by its guid; ToDictionary throws if two rainfalls share a guid. Each storm
                // detail is crossed with each increase rainfall, so storm "S" with increases 0 and
                // 10 yields "S 0" and "S 10" under one storm guid, and DistinctBy keeps the first,
                // "S 0". A rainfall with no increase rainfalls gets an empty events dictionary.
                metadata.rainfalls = analysisCriteria.rainfalls
                    .Where(rainfall => rainfall is KnownRainfall { stormDetails.Count: > 0 })
                    .OfType<KnownRainfall>()
                    .Select(rainfall => new KeyValuePair<string, RainfallMetadata0>(rainfall.guid, new RainfallMetadata0()
                    {
                        events = rainfall.stormDetails.SelectMany(stormDetail => rainfall.increaseRainfalls, (stormDetail, increaseRainfall) =>
                        {
                            return new KeyValuePair<string, RainfallEventMetadata0>(stormDetail.guid, new RainfallEventMetadata0
                            {
                                eventLabel = $"{stormDetail.label} {increaseRainfall.increaseRainfallValue}",
                                useInAnalysis = true,
                            });
                        }).DistinctBy(x => x.Key).ToDictionary(x => x.Key, x => x.Value)
                    })).ToDictionary(x => x.Key, x => x.Value);
                exportData.metadata = metadata;
            }
            return exportData;
        }
    }
    
    /// <summary>
    /// Both overloads differ only in whether the repository is asked for specific ids; every set
    /// goes through ExportRainfall into the same exportData and metadata.
    /// </summary>
    internal class RainfallExporter_0_6 : IRainfallExportOperation
    {
        public Version TargetVersion => DataVersion.V06;

        public RainfallExportFormatBase ExportRainfallSets(IRainfallRepository rainfallRepository)
        {
            var rainfallSets = rainfallRepository.GetRainfallSets();
            var exportData = new RainfallExportFormat0();
            var metadata = new RainfallExportMetadata0();
            foreach (var rainfall in rainfallSets)
            {
                ExportRainfall(exportData, metadata, rainfall);
            }
            // Metadata is attached only after every set has been processed, so a throw inside the
            // loop returns nothing.
            exportData.metadata = metadata;
            return exportData;
        }

        public RainfallExportFormatBase ExportRainfallSets(IRainfallRepository rainfallRepository, IEnumerable<string> rainfallIds)
        {
            var rainfallSets = rainfallRepository.GetRainfallSets(rainfallIds);
            var exportData = new RainfallExportFormat0();
            var metadata = new RainfallExportMetadata0();
            foreach (var rainfall in rainfallSets)
            {
                ExportRainfall(exportData, metadata, rainfall);
            }
            exportData.metadata = metadata;
            return exportData;
        }

        /// <summary>
        /// Only the two known-rainfall type strings are accepted; any other type throws
        /// NotImplementedException before its metadata is written, ending the whole export.
        /// </summary>
        private void ExportRainfall(RainfallExportFormat0 exportData, RainfallExportMetadata0 metadata, RainfallSetOutput rainfall)
        {
            if (rainfall.rainfallType == "autodesk.aec.water:rainfall.knownRainfall-1.0.0" || rainfall.rainfallType == "autodesk.aec.water:rainfall.knownRainfall.rainfall-1.0.0")
            {
                // Both Guid and VersionGUID take the set id. Storm details are deduplicated by
                // their stormDetail value, and only those whose inner detail is a known-rainfall
                // storm detail are kept, cast to that type.
                exportData.rainfalls.Add(new Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj
                {
                    Value = new Autodesk_aec_water_rainfall_knownRainfall_1_0_0()
                    {
                        Guid = rainfall.id,
                        VersionGUID = rainfall.id,
                        Label = rainfall.rainfallLabel,
                        StormDetails = rainfall.rainfallEvents
                            .DistinctBy(x => x.stormDetail)
                            .Where(x => x != null)
                            .Where(x => x.stormDetail.stormDetail is Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0)
                            .Select(x => (Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0)x.stormDetail.stormDetail)
                            .ToList(),
                        IncreaseRainfalls = new List<Autodesk_aec_water_rainfall_increaseRainfall_1_0_0>([new Autodesk_aec_water_rainfall_increaseRainfall_1_0_0()
                        {
                            // A single zero increase is added with a new random guid, so this guid
                            // differs on every export of the same set.
                            Guid = Guid.NewGuid().ToString(),
                            IncreaseRainfallValue = 0,
                        }])
                    }
                });
            }
            else
            {
                throw new NotImplementedException($"Rainfall export not supported for rainfall type {rainfall.rainfallType}");
            }
            // Indexer assignment lets a later set with the same id replace the earlier entry.
            // Events are keyed by the inner storm detail's Guid without the type filter used
            // above, and ToDictionary throws when two distinct stormDetail values share that Guid;
            // labels and useInAnalysis come from the event, not from the increase value.
            metadata.rainfalls[rainfall.id] = new RainfallMetadata0()
            {
                events = rainfall.rainfallEvents
                    .DistinctBy(x => x.stormDetail)
                    .Where(x => x != null)
                    .Select(x =>
                        new KeyValuePair<string, RainfallEventMetadata0>(x.stormDetail.stormDetail.Guid,
                            new RainfallEventMetadata0()
                            {
                                eventLabel = x.eventLabel,
                                useInAnalysis = x.stormDetail.useInAnalysis
                            })).ToDictionary(x => x.Key, x => x.Value)
            };
        }
    }
}
