/*
 * Hands a list of temporal patterns straight to the repository to be created and reports success;
 * nothing is validated here, so empty or null lists are left to the repository.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{    
    internal class CreateTemporalPatternsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<List<TemporalPattern>>
    {
        private readonly IRainfallRepository _rainfallRepository = rainfallRepository;

        public override ApiResponse HandleRequest(List<TemporalPattern> temporalPatterns)
        {
            _rainfallRepository.CreateTemporalPatterns(temporalPatterns);
            return new ApiResponse(IPCCode.Success);
        }
    }
}
