/*
 * Fetches one temporal pattern by id and returns it in a success response.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{    
    internal class GetTemporalPattern(IRainfallRepository rainfallRepository) : ApiOperationHandler<string>
    {
        private readonly IRainfallRepository _rainfallRepository = rainfallRepository;

        public override ApiResponse HandleRequest(string TemporalPatternId)
        {
            // Null, empty or whitespace-only ids are rejected as malformed without touching the
            // repository.
            if (string.IsNullOrWhiteSpace(TemporalPatternId))
            {
                return new ApiResponse(IPCCode.ErrMalformedInputPayload, "Invalid request payload");
            }

            var result = _rainfallRepository.GetTemporalPattern(TemporalPatternId);
            // The result is not checked for absence, so success is reported for whatever the
            // repository returns.
            return new ApiResponse(IPCCode.Success, result);

        }
    }
}
