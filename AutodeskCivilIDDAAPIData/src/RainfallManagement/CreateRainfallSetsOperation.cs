/*
 * Handles a create-rainfall-sets request by handing the whole list of set inputs to the injected
 * repository in one call, as received, and answering OK.
 */
using System.Collections.Generic;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

internal class CreateRainfallSetsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<List<RainfallSetInput>>, IApiOperation
{
    public override ApiResponse HandleRequest(List<RainfallSetInput> payload)
    {
        rainfallRepository.CreateRainfallSets(payload);
        return new ApiResponse(IPCCode.OK);
    }
}
