/*
 * Exports every rainfall set, or only the sets with the given ids, as a format object.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public interface IRainfallExport
{
    RainfallExportFormatBase ExportRainfallSets();
    RainfallExportFormatBase ExportRainfallSets(IEnumerable<string> rainfallIds);
}
