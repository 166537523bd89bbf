/*
 * Creates a rainfall service wired to a repository obtained from RainfallRepositoryFactory, so
 * callers need not build a repository themselves.
 */
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement.Service
{
    public static class RainfallServiceFactory
    {
        public static IRainfallService Create()
        {
            var rainfallRepository = RainfallRepositoryFactory.Create();
            return new RainfallService(rainfallRepository);
        }
    }
}
