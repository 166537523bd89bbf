/*
 * Builds an export in the format of one target version, reading sets from a repository passed in
 * on each call rather than one the operation holds. The second overload limits the export to the
 * listed rainfall ids.
 */
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public interface IRainfallExportOperation
{
    Version TargetVersion { get; }
    RainfallExportFormatBase ExportRainfallSets(IRainfallRepository rainfallRepository);
    RainfallExportFormatBase ExportRainfallSets(IRainfallRepository rainfallRepository, IEnumerable<string> rainfallIds);
}
