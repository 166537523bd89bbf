/*
 * Each call to Create builds a new RainfallRepository around whatever
 * RainfallStorageFactory.Create returns.
 */
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Storage;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository
{
    public static class RainfallRepositoryFactory
    {
        public static IRainfallRepository Create()
        {
            return new RainfallRepository(RainfallStorageFactory.Create());
        }
    }
}
