/*
 * Replaces stored temporal patterns with the supplied versions through the repository and reports
 * success.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{    
    internal class UpdateTemporalPatternsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<UpdateTemporalPatternsOperationInput>
    {
        private readonly IRainfallRepository _rainfallRepository = rainfallRepository;

        public override ApiResponse HandleRequest(UpdateTemporalPatternsOperationInput payload)
        {
            // An empty pattern list is rejected as malformed, so the repository is never called
            // with nothing to update.
            if (payload.TemporalPatterns.Count == 0)
            {
                return new ApiResponse(IPCCode.ErrMalformedInputPayload, "Invalid request payload");
            }

            _rainfallRepository.UpdateTemporalPatterns(payload.TemporalPatterns);
            return new ApiResponse(IPCCode.Success);
        }
    }
}
