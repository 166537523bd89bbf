/*
 * Deletes temporal patterns by id in a single repository call and reports success.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{    
    internal class RemoveTemporalPatternsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<string[]>
    {
        private readonly IRainfallRepository _rainfallRepository = rainfallRepository;

        public override ApiResponse HandleRequest(string[] TemporalPatternIds)
        {
            // A null or empty id array is rejected as malformed; individual ids are not checked
            // for blanks, unlike in the rainfall event removal.
            if (TemporalPatternIds == null || TemporalPatternIds.Length == 0)
            {
                return new ApiResponse(IPCCode.ErrMalformedInputPayload, "Invalid request payload");
            }

            _rainfallRepository.DeleteTemporalPatterns(TemporalPatternIds);
            return new ApiResponse(IPCCode.Success);
        }
    }
}
