/*
 * The analysis criteria API: the rainfall selection written and read by operation name, like the
 * rainfall manager API.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisCriteria
{
    public interface IAnalysisCriteriaService : IApiService<AnalysisCriteriaApiOperation>
    {
    }

    public class AnalysisCriteriaService : ApiService<AnalysisCriteriaApiOperation>, IAnalysisCriteriaService
    {
        /// <summary>
        /// Every operation except GetRainfallSelection is reported to the ApiService base as a
        /// mutation.
        /// </summary>
        protected override bool IsMutationOperation(AnalysisCriteriaApiOperation operation)
        {
            return operation != AnalysisCriteriaApiOperation.GetRainfallSelection;
        }

        public AnalysisCriteriaService(IAnalysisCriteriaRepository analysisCriteriaRepository)
        {
            // Only the upsert and get operations are mapped here; the repository's removal method
            // has no entry in this table.
            Operations = new Dictionary<AnalysisCriteriaApiOperation, IApiOperation>
            {
                { AnalysisCriteriaApiOperation.UpsertRainfallSelection, new UpsertRainfallSelectionOperation(analysisCriteriaRepository) },
                { AnalysisCriteriaApiOperation.GetRainfallSelection, new GetRainfallSelectionOperation(analysisCriteriaRepository) }
            };
        }
    }

    internal class UpsertRainfallSelectionOperation(IAnalysisCriteriaRepository analysisCriteriaRepository) : ApiOperationHandler<List<string>>
    {
        public override ApiResponse HandleRequest(List<string> payload)
        {
            // One null, empty or whitespace id rejects the whole list with BadRequest, and nothing
            // is saved. An empty list passes the check and is sent to the repository.
            if (payload.Any(string.IsNullOrWhiteSpace))
            {
                return new ApiResponse(IPCCode.BadRequest, "Invalid request payload");
            }

            analysisCriteriaRepository.UpsertRainfallSelection(payload);
            return new ApiResponse(IPCCode.OK);
        }
    }

    internal class GetRainfallSelectionOperation(IAnalysisCriteriaRepository analysisCriteriaRepository) : ApiOperationHandler
    {
        public override ApiResponse HandleRequest()
        {
            // Returns the stored selection in an OK response.
            return new ApiResponse(IPCCode.OK, analysisCriteriaRepository.GetRainfallSelection());
        }
    }

    public static class AnalysisCriteriaServiceFactory
    {
        public static IAnalysisCriteriaService Create()
        {
            // Builds the service on a repository from AnalysisCriteriaRepositoryFactory, so it
            // writes through to the drawing storage.
            return new AnalysisCriteriaService(AnalysisCriteriaRepositoryFactory.Create());
        }
    }
}
