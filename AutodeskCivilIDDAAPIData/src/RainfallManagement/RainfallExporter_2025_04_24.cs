/*
 * Builds one export payload from the rainfall repository. Both public entry points fetch rainfall
 * sets, either all of them or those matching the given ids. Each set then goes through a type
 * switch that appends one analysis-model rainfall object to the payload list and records that
 * set's event metadata. The collected metadata is attached last. Storm details and metadata
 * entries are deduplicated by each event's StormDetail object, and an unrecognised rainfall type
 * aborts the whole export with an exception.
 */
using System.Linq;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

internal class RainfallExporter_2025_04_24 : IRainfallExportOperation
{

    public RainfallExportFormatBase ExportRainfallSets(IRainfallRepository rainfallRepository)
    {
        var rainfallSets = rainfallRepository.GetRainfallSets();

        var exportData = new RainfallExportFormat2025_04_24();

        var exportMetadata = new RainfallExportMetadata0();

        foreach (var rainfall in rainfallSets)
        {
            ExportRainfall(exportData, exportMetadata, rainfall);
        }

        exportData.metadata = exportMetadata;

        return exportData;
    }

    /// <summary>
    /// Data version written by this exporter; the newer exporter in this namespace reuses this
    /// class for its rainfall list and metadata.
    /// </summary>
    public System.Version TargetVersion => DataVersion.V_2025_04_24_000;

    /// <summary>
    /// Same flow as the overload above, except that the repository is asked only for the sets
    /// matching rainfallIds.
    /// </summary>
    public RainfallExportFormatBase ExportRainfallSets(IRainfallRepository rainfallRepository,
        IEnumerable<string> rainfallIds)
    {
        var rainfallSets = rainfallRepository.GetRainfallSets(rainfallIds);

        var exportData = new RainfallExportFormat2025_04_24();

        var exportMetadata = new RainfallExportMetadata0();

        foreach (var rainfall in rainfallSets)
        {
            ExportRainfall(exportData, exportMetadata, rainfall);
        }

        exportData.metadata = exportMetadata;

        return exportData;
    }

    /// <summary>
    /// Keeps one event per distinct StormDetail object, then keeps only those whose inner detail is
    /// of type T, cast to T. Details of any other subtype are dropped. Example: three events, two
    /// sharing one StormDetail and the third wrapping a different subtype, yield a one-item list.
    /// StormDetail declares no equality of its own, so two separate but identical objects both
    /// survive.
    /// </summary>
    private List<T> GetStormDetails<T>(IEnumerable<RainfallEventOutput> rainfallEvents)
        where T : Autodesk_aec_water_rainfall_baseStormDetail_1_0_0
    {
        return rainfallEvents
            .DistinctBy(x => x.stormDetail)
            .Where(x => x != null && x.stormDetail.stormDetail is T)
            .Select(x => (T)x.stormDetail.stormDetail)
            .ToList();
    }

    /// <summary>
    /// Appends exactly one rainfall object for a supported type, then writes the set's metadata
    /// entry. The set id is used as both Guid and VersionGUID.
    /// </summary>
    private void ExportRainfall(RainfallExportFormat2025_04_24 exportData, RainfallExportMetadata0 metadata,
        RainfallSetOutput rainfall)
    {
        switch (rainfall.rainfallType)
        {
            // Both type strings produce the same known-rainfall output.
            case "autodesk.aec.water:rainfall.knownRainfall-1.0.0":
            case "autodesk.aec.water:rainfall.knownRainfall.rainfall-1.0.0":
                exportData.rainfalls.Add(new Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj
                {
                    Value = new Autodesk_aec_water_rainfall_knownRainfall_1_0_0
                    {
                        Guid = rainfall.id,
                        VersionGUID = rainfall.id,
                        Label = rainfall.rainfallLabel,
                        StormDetails =
                            GetStormDetails<Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0>(
                                rainfall.rainfallEvents),
                        IncreaseRainfalls =
                        [
                            new Autodesk_aec_water_rainfall_increaseRainfall_1_0_0
                            {
                                Guid = System.Guid.NewGuid().ToString(), // Legacy import does not support increase rainfalls
                                IncreaseRainfallValue = 0, // Defaults as zero as no result
                            }
                        ]
                    }
                });
                break;
            case "autodesk.aec.water:distributionBasedRainfall-1.0.0":
                exportData.rainfalls.Add(new Autodesk_aec_water_distributionBasedRainfall_1_0_0_infoObj
                {
                    Value = new Autodesk_aec_water_distributionBasedRainfall_1_0_0()
                    {
                        Guid = rainfall.id,
                        VersionGUID = rainfall.id,
                        Label = rainfall.rainfallLabel,
                        StormDetails =
                            GetStormDetails<Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0>(
                                rainfall.rainfallEvents),
                        IncreaseRainfalls =
                        [
                            new Autodesk_aec_water_rainfall_increaseRainfall_1_0_0
                            {
                                Guid = System.Guid.NewGuid().ToString(), // Legacy import does not support increase rainfalls
                                IncreaseRainfallValue = 0, // Defaults as zero as no result
                            }
                        ]
                    }
                });
                break;
            // IDF rainfalls get no increase-rainfall entry, unlike the two cases above.
            case "autodesk.aec.water:rainfall.idf-1.0.0":
                exportData.rainfalls.Add(new Autodesk_aec_water_rainfall_idf_1_0_0_infoObj
                {
                    Value = new Autodesk_aec_water_rainfall_idf_1_0_0
                    {
                        Guid = rainfall.id,
                        VersionGUID = rainfall.id,
                        Label = rainfall.rainfallLabel,
                        StormDetails =
                            GetStormDetails<Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0>(
                                rainfall.rainfallEvents)
                    }
                });
                break;
            default:
                // Thrown before this set's metadata is written; it propagates out of
                // ExportRainfallSets, so the caller gets no payload at all.
                throw new System.NotImplementedException("Rainfall export not supported for rainfall type " + rainfall.rainfallType);
        }

        // Indexed assignment replaces any earlier entry with the same set id instead of throwing.
        // Each event entry is keyed by its storm detail Guid and holds the event label and the
        // storm's useInAnalysis flag. ToDictionary throws if two distinct StormDetail objects
        // share a Guid.
        metadata.rainfalls[rainfall.id] = new RainfallMetadata0
        {
            events = rainfall.rainfallEvents
                .DistinctBy(x => x.stormDetail)
                .Where(x => x != null)
                .Select(x => new KeyValuePair<string, RainfallEventMetadata0>(x.stormDetail.stormDetail.Guid, new RainfallEventMetadata0
                {
                    eventLabel = x.eventLabel,
                    useInAnalysis = x.stormDetail.useInAnalysis
                }))
                .ToDictionary(x => x.Key, x => x.Value)
        };
    }
}
