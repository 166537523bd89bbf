/*
 * Builds an IRainfallExport wired to the repository from RainfallRepositoryFactory, so callers
 * need not supply one.
 */
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public static class RainfallExportFactory
{
    public static IRainfallExport Create()
    {
        return new RainfallExport(RainfallRepositoryFactory.Create());
    }
}
