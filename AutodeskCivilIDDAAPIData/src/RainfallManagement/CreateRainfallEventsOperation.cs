/*
 * Handles a create-rainfall-events request by passing the payload's events and rainfall id to the
 * injected repository, then answering OK; exceptions from the repository are not caught here.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

internal class CreateRainfallEventsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<CreateRainfallOperationInput>, IApiOperation
{
    public override ApiResponse HandleRequest(CreateRainfallOperationInput payload)
    {
        rainfallRepository.CreateRainfallEvents(payload.RainfallEvents, payload.RainfallId);
        return new ApiResponse(IPCCode.OK);
    }
}
