/*
 * Applies one batch of rainfall-set changes. Ids in Remove are deleted first. Each Upsert entry is
 * then updated if the repository returns an overview for its id, and created otherwise. The
 * response reports how many were deleted, created and updated.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{    
    internal class BatchWriteRainfallSetsOperation(IRainfallRepository rainfallRepository) : ApiOperationHandler<BatchWriteRainfallSetsOperationInput>
    {
        private readonly IRainfallRepository _rainfallRepository = rainfallRepository;

        public override ApiResponse HandleRequest(BatchWriteRainfallSetsOperationInput payload)
        {
            // The overlap check runs before any repository call, so a batch that removes and
            // upserts the same id is rejected with stored data left untouched.
            var removeSet = new HashSet<string>(payload.Remove);
            if (payload.Upsert.Any(x => removeSet.Contains(x.id)))
            {
                return new ApiResponse(IPCCode.ErrMalformedInputPayload, "Cannot remove and update the same item");
            }

            if (payload.Remove.Any())
            {
                _rainfallRepository.DeleteRainfallSets([.. removeSet]);
            }

            var rainfallIds = payload.Upsert.Select(input => input.id).ToList();
            var overviews = _rainfallRepository.GetRainfallSetsOverviews(rainfallIds);
            var lookupMap = overviews.ToDictionary(o => o.rainfallId);

            // Entries are keyed true when their id already exists and false when it is new. An
            // absent group gives null, hence the empty-list fallback. Example: Upsert a and b with
            // only a stored gives Updated 1 and Created 1.
            var groupedInputs = payload.Upsert.GroupBy(input => lookupMap.ContainsKey(input.id));
            var updateInputs = groupedInputs.FirstOrDefault(g => g.Key == true)?.ToList() ?? [];
            var createInputs = groupedInputs.FirstOrDefault(g => g.Key == false)?.ToList() ?? [];

            if (updateInputs.Count > 0)
            {
                _rainfallRepository.UpdateRainfallSets(updateInputs);
            }

            if (createInputs.Count > 0)
            {
                _rainfallRepository.CreateRainfallSets(createInputs);
            }

            var result = new { Deleted = payload.Remove.Count(), Created = createInputs.Count, Updated= updateInputs.Count };
            return new ApiResponse(IPCCode.Success, result);
        }
    }
}
