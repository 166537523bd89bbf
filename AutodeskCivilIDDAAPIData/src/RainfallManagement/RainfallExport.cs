/*
 * Exports stored rainfall sets, either all of them or those with the given ids. It reads the
 * latest data version from the NOD and picks the matching exporter from an ordered list. It then
 * writes that version into the result's metadata.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class RainfallExport : IRainfallExport
{
    private IRainfallRepository _rainfallRepository;

    public RainfallExport(IRainfallRepository rainfallRepository)
    {
        _rainfallRepository = rainfallRepository;
    }

    /// <summary>
    /// GetBestExporter checks these in array order and the first whose TargetVersion is at or below
    /// the NOD version wins, so entries must stay ordered from highest target down.
    /// </summary>
    private readonly IRainfallExportOperation[] ExportList = [
        new RainfallExporter_2025_06_13(),
        new RainfallExporter_2025_04_24(),
        new RainfallExporter_0_6(),
        new RainfallExporter_0_0()
    ];

    public RainfallExportFormatBase ExportRainfallSets()
    {
        var providedVersion = DataVersion.GetLatestDataVersionInNod();
        var rainfallExport = GetBestExporter(providedVersion)
            .ExportRainfallSets(_rainfallRepository);
        // This records the NOD version the exporter was chosen for, which can be higher than that
        // exporter's own TargetVersion.
        rainfallExport.metadata.nodVersion = providedVersion;
        return rainfallExport;
    }
    public RainfallExportFormatBase ExportRainfallSets(IEnumerable<string> rainfallIds)
    {
        var providedVersion = DataVersion.GetLatestDataVersionInNod();
        var rainfallExport = GetBestExporter(providedVersion)
            .ExportRainfallSets(_rainfallRepository, rainfallIds);
        rainfallExport.metadata.nodVersion = providedVersion;
        return rainfallExport;
    }

    private IRainfallExportOperation GetBestExporter(System.Version providedVersion)
    {
        return ExportList.First(x => providedVersion >= x.TargetVersion) ?? throw new System.Exception($"No suitable exporter found for version {providedVersion}");
    }
}
