/*
 * Passes a batch of rainfall set inputs to the repository's update and answers OK, but only after
 * every entry has been validated.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

internal class UpdateRainfallSetsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<List<RainfallSetInput>>, IApiOperation
{
    public override ApiResponse HandleRequest(List<RainfallSetInput> payload)
    {
        // An empty list, a null element, or any element whose id is null, empty or whitespace
        // rejects the whole batch with BadRequest before the repository is called.
        if (payload.Count == 0 || payload.Any(x => x == null || string.IsNullOrWhiteSpace(x.id)))
        {
            return new ApiResponse(IPCCode.BadRequest, "Invalid request payload");
        }

        rainfallRepository.UpdateRainfallSets(payload);

        return new ApiResponse(IPCCode.OK);
    }
}
