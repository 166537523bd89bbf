/*
 * Returns every rainfall set from the injected repository's parameterless lookup as the data of an
 * OK response, for a request that carries no payload.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

internal class GetRainfallSetsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler, IApiOperation
{
    public override ApiResponse HandleRequest()
    {
        var rainfallSets = rainfallRepository.GetRainfallSets();
        return new ApiResponse(IPCCode.OK, rainfallSets);
    }
}
