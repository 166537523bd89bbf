/*
 * Deletes a list of rainfall events that belong to one rainfall set, once the request is complete.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{    
    internal class RemoveRainfallEventsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<RemoveRainfallEventsOperationInput>
    {
        private readonly IRainfallRepository _rainfallRepository = rainfallRepository;

        public override ApiResponse HandleRequest(RemoveRainfallEventsOperationInput payload)
        {
            // Rejects a blank rainfall id, a null or empty event list, or any blank event id. The
            // checks short-circuit, so the list is only inspected after it is known to be non-null
            // and non-empty.
            if (string.IsNullOrWhiteSpace(payload.RainfallId) ||
                payload.RainfallEventsIds == null ||
                payload.RainfallEventsIds.Count == 0 ||
                payload.RainfallEventsIds.Any(string.IsNullOrWhiteSpace))
            {
                return new ApiResponse(IPCCode.ErrMalformedInputPayload, "Invalid request payload");
            }

            _rainfallRepository.DeleteRainfallEvents(payload.RainfallEventsIds, payload.RainfallId);
            return new ApiResponse(IPCCode.Success);
        }
    }
}
