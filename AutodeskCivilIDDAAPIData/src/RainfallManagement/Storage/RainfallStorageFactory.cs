/*
 * Creates rainfall storage whose keys come from the shared StorageKeys.Instance.
 */
using Autodesk.Civil.IDDA.API.Data.Utils;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement.Storage
{
    public static class RainfallStorageFactory
    {
        public static IRainfallStorage Create()
        {
            return new RainfallStorage(StorageKeys.Instance);
        }
    }
}
