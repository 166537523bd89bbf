/*
 * Replaces the events of one rainfall set through the injected repository. It answers BadRequest
 * before calling the repository when the input is incomplete, and OK after the call.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

internal class UpdateRainfallEventsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<UpdateRainfallEventOperationInput>, IApiOperation
{
    public override ApiResponse HandleRequest(UpdateRainfallEventOperationInput payload)
    {
        // Both a non-blank rainfall id and at least one event are required, so the repository is
        // never called with a null or empty event list.
        if (string.IsNullOrWhiteSpace(payload.RainfallId) ||
            (payload.RainfallEvents == null || payload.RainfallEvents.Count == 0))
        {
            return new ApiResponse(IPCCode.BadRequest, "Invalid request payload");
        }

        rainfallRepository.UpdateRainfallEvents(payload.RainfallEvents, payload.RainfallId);
        return new ApiResponse(IPCCode.OK);
    }
}
