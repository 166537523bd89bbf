/*
 * Returns every temporal pattern from the repository in a success response; unlike the overview
 * handler it asks for the full patterns, and it takes no input.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{    
    internal class GetAllTemporalPatterns(IRainfallRepository rainfallRepository) : ApiOperationHandler
    {
        private readonly IRainfallRepository _rainfallRepository = rainfallRepository;

        public override ApiResponse HandleRequest()
        {
            var allTemporalPatterns = _rainfallRepository.GetAllTemporalPatterns();
            return new ApiResponse(IPCCode.Success, allTemporalPatterns);
        }
    }
}
