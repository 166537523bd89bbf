/*
 * Looks up one rainfall set by wrapping the id in a one-element list for the repository's batch
 * lookup, then returns the first result with OK; First throws if nothing comes back.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

internal class GetRainfallSetOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<string>, IApiOperation
{
    public override ApiResponse HandleRequest(string RainfallId)
    {
        var ids = new List<string> { RainfallId };
        var rainfallSets = rainfallRepository.GetRainfallSets(ids).First();
        return new ApiResponse(IPCCode.OK, rainfallSets);
    }
}
