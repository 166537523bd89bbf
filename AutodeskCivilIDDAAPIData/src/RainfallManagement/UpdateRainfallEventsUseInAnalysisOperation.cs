/*
 * Updates the use-in-analysis setting of events for one rainfall set. It passes the id first and
 * the events second, which is the reverse of the argument order used by the event update
 * operation.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

internal class UpdateRainfallEventsUseInAnalysisOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<UpdateRainfallEventsUseInAnalysisOperationInput>, IApiOperation
{
    public override ApiResponse HandleRequest(UpdateRainfallEventsUseInAnalysisOperationInput payload)
    {
        // A blank id, a null list or an empty list each return BadRequest without touching the
        // repository.
        if (string.IsNullOrWhiteSpace(payload.rainfallId) ||
            payload.events == null ||
            payload.events.Count == 0)
        {
            return new ApiResponse(IPCCode.BadRequest, "Invalid request payload");
        }

        rainfallRepository.UpdateRainfallEventsUseInAnalysis(payload.rainfallId, payload.events);
        return new ApiResponse(IPCCode.OK);
    }
}
