/*
 * Looks up a single rainfall event by its event id and rainfall id and wraps it in a success
 * response.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{    
    internal class GetRainfallEventOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<GetRainfallEventOperationInput>
    {
        private readonly IRainfallRepository _rainfallRepository = rainfallRepository;

        public override ApiResponse HandleRequest(GetRainfallEventOperationInput payload)
        {
            // Both ids are required; null, empty or whitespace-only values are rejected as
            // malformed before the repository is queried.
            if (string.IsNullOrWhiteSpace(payload.EventId) ||
                string.IsNullOrWhiteSpace(payload.RainfallId))
            {
                return new ApiResponse(IPCCode.ErrMalformedInputPayload, "Invalid request payload");
            }

            RainfallEventOutput result = _rainfallRepository.GetRainfallEvent(payload.EventId, payload.RainfallId);
            // The repository result is returned as is under a success code; no not-found case is
            // checked here.
            return new ApiResponse(IPCCode.Success, result);

        }
    }
}
