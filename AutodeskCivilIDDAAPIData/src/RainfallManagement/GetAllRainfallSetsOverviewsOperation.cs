/*
 * Answers a request that has no payload with the rainfall set overviews returned by the injected
 * repository, wrapped unchanged as the data of an OK response.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

internal class GetAllRainfallSetsOverviewsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler, IApiOperation
{
    public override ApiResponse HandleRequest()
    {
        var rainfallSetsOverviews = rainfallRepository.GetRainfallSetsOverviews();
        return new ApiResponse(IPCCode.OK, rainfallSetsOverviews);
    }
}
