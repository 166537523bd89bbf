/*
 * Produces the newer export payload in two steps. First it runs the older exporter to get rainfall
 * objects and per-rainfall metadata. Then it adds every temporal pattern in the repository as a
 * custom distribution. Both public overloads go through one internal method, where a null id list
 * means all sets. Temporal patterns are exported in full even when only some rainfall ids are
 * requested.
 */
using System.Linq;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

internal class RainfallExporter_2025_06_13 : IRainfallExportOperation
{
    public RainfallExportFormatBase ExportRainfallSets(IRainfallRepository rainfallRepository)
    {
        return ExportRainfallSetsInternal(rainfallRepository);
    }

    public System.Version TargetVersion => DataVersion.V_2025_06_13_000;

    public RainfallExportFormatBase ExportRainfallSets(IRainfallRepository rainfallRepository,
        IEnumerable<string> rainfallIds)
    {
        return ExportRainfallSetsInternal(rainfallRepository, rainfallIds);
    }

    private RainfallExportFormatBase ExportRainfallSetsInternal(IRainfallRepository rainfallRepository,
        IEnumerable<string>? rainfallIds = null)
    {
        // Materialised once because it is enumerated twice below, for the payload and for the
        // metadata.
        var temporalPatterns = rainfallRepository.GetAllTemporalPatterns().ToList();

        var exportData = new RainfallExportFormat2025_06_13();
        var rainfallData = SelectiveExportWithRainfallIds(rainfallRepository, rainfallIds);

        // Keyed by pattern id, and ToDictionary throws on a duplicate id. The payload keeps the
        // profile type and time-rain pairs, while the label and rainfall go into metadata under
        // the same key.
        var customDistributions = temporalPatterns
            .ToDictionary(pattern => pattern.id,
                pattern => new Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0()
                {
                    ProfileType = pattern.profileType,
                    TimeRains = pattern.timeRains
                });

        var exportMetadata = new RainfallExportMetadata2025_06_13
        {
            customDistributions = temporalPatterns
                .ToDictionary(pattern => pattern.id,
                    pattern => new CustomDistributionsMetadata0
                    {
                        label = pattern.label,
                        rainfall = pattern.rainfall
                    }),
            rainfalls = ((RainfallExportMetadata0)rainfallData.metadata).rainfalls
        };

        exportData.rainfalls = rainfallData.rainfalls;
        exportData.customDistributions = customDistributions;
        exportData.metadata = exportMetadata;

        return exportData;
    }

    private RainfallExportFormat2025_04_24 SelectiveExportWithRainfallIds(IRainfallRepository rainfallRepository,
        IEnumerable<string>? rainfallIds = null)
    {
        var exporter = new RainfallExporter_2025_04_24();
        // Chooses the overload by a null check, so an empty but non-null list still takes the
        // id-filtered path.
        return rainfallIds == null
            ? (RainfallExportFormat2025_04_24)exporter.ExportRainfallSets(rainfallRepository)
            : (RainfallExportFormat2025_04_24)exporter.ExportRainfallSets(rainfallRepository, rainfallIds);
    }
}
