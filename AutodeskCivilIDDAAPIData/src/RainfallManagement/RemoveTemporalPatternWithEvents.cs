/*
 * Handles a request to remove a temporal pattern together with its events. A payload whose
 * temporalPatternId is null, empty or whitespace is rejected as invalid. Otherwise the pattern id,
 * rainfallWithEvents and rainfallIds go to the repository and the default success code is
 * returned.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{
    class RemoveTemporalPatternWithEvents : ApiOperationHandler<RemoveTemporalPatternWithEventsInput>
    {
        private IRainfallRepository rainfallRepository;
        public RemoveTemporalPatternWithEvents(IRainfallRepository rainfallRepository)
        {
            this.rainfallRepository = rainfallRepository;
        }
        public override ApiResponse HandleRequest(RemoveTemporalPatternWithEventsInput data)
        {
            if (string.IsNullOrWhiteSpace(data.temporalPatternId))
            {
                return new ApiResponse(IPCCode.InvalidRequestPayload, "Invalid request payload");
            }
            // Any exception from the repository propagates out of the handler; success is returned
            // once this call completes.
            rainfallRepository.DeleteTemporalPatternWithEvents(data.rainfallWithEvents, data.rainfallIds, data.temporalPatternId);
            return new ApiResponse(IPCCode.DefaultSuccessCode);
        }
    }
}
