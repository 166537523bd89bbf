/*
 * Deletes rainfall sets by id. The whole request is rejected with BadRequest if the list is empty
 * or any id is null, empty or whitespace, so the repository is never called with a partial list.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

internal class RemoveRainfallSetsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<List<string>>, IApiOperation
{
    public override ApiResponse HandleRequest(List<string> payload)
    {
        if (payload.Count == 0 || payload.Any(string.IsNullOrWhiteSpace))
        {
            return new ApiResponse(IPCCode.BadRequest, "Invalid request payload");
        }

        rainfallRepository.DeleteRainfallSets(payload);

        return new ApiResponse(IPCCode.OK);
    }
}
