/*
 * Builds the rainfall API service by mapping each RainfallApiOperation value to its handler object
 * and marking which operations only read. Every handler is constructed once, in the constructor,
 * and each one receives the same repository instance. All operations therefore read and write
 * through that single store. The base ApiService receives both the Operations map and the
 * IsMutationOperation answers.
 */
using System.Collections.Generic;

using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;


namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement.Service
{
    public class RainfallService : ApiService<RainfallApiOperation>, IRainfallService
    {
        /// <summary>
        /// Only the seven listed Get operations return false. Any other value falls to the default
        /// branch and counts as a mutation, including any operation added later. A new read-only
        /// operation has to be listed here, or it will be treated as mutating.
        /// </summary>
        protected override bool IsMutationOperation(RainfallApiOperation operation)
        {
            switch (operation)
            {
                case RainfallApiOperation.GetRainfallSet:
                case RainfallApiOperation.GetRainfallSets:
                case RainfallApiOperation.GetAllRainfallSetsOverviews:
                case RainfallApiOperation.GetRainfallEvent:

                case RainfallApiOperation.GetTemporalPattern:
                case RainfallApiOperation.GetAllTemporalPatterns:
                case RainfallApiOperation.GetAllTemporalPatternOverviews:
                    return false;
                default:
                    return true;
            }
        }

        public RainfallService(IRainfallRepository rainfallRepository)
        {
            // Holds 19 entries, and an operation value missing from this map has no handler in
            // this service. Because this is a collection initializer, a repeated key throws
            // ArgumentException when the service is constructed.
            Operations = new Dictionary<RainfallApiOperation, IApiOperation>
            {
                { RainfallApiOperation.CreateRainfallSets, new CreateRainfallSetsOperation(rainfallRepository) },
                { RainfallApiOperation.UpdateRainfallSets, new UpdateRainfallSetsOperation(rainfallRepository) },
                { RainfallApiOperation.RemoveRainfallSets, new RemoveRainfallSetsOperation(rainfallRepository) },
                { RainfallApiOperation.GetAllRainfallSetsOverviews, new GetAllRainfallSetsOverviewsOperation(rainfallRepository) },
                { RainfallApiOperation.GetRainfallSet, new GetRainfallSetOperation(rainfallRepository) },
                { RainfallApiOperation.GetRainfallSets, new GetRainfallSetsOperation(rainfallRepository) },
                { RainfallApiOperation.CreateRainfallEvents, new CreateRainfallEventsOperation(rainfallRepository) },
                { RainfallApiOperation.UpdateRainfallEvents, new UpdateRainfallEventsOperation(rainfallRepository) },
                { RainfallApiOperation.UpdateRainfallEventsUseInAnalysis, new UpdateRainfallEventsUseInAnalysisOperation(rainfallRepository) },
                { RainfallApiOperation.RemoveRainfallEvents, new RemoveRainfallEventsOperation(rainfallRepository) },
                { RainfallApiOperation.GetRainfallEvent, new GetRainfallEventOperation(rainfallRepository) },
                { RainfallApiOperation.BatchWriteRainfallSets, new BatchWriteRainfallSetsOperation(rainfallRepository) },
                { RainfallApiOperation.CreateTemporalPatterns, new CreateTemporalPatternsOperation(rainfallRepository) },
                { RainfallApiOperation.UpdateTemporalPatterns, new UpdateTemporalPatternsOperation(rainfallRepository) },
                { RainfallApiOperation.RemoveTemporalPatterns, new RemoveTemporalPatternsOperation(rainfallRepository) },
                { RainfallApiOperation.GetTemporalPattern, new GetTemporalPattern(rainfallRepository) },
                { RainfallApiOperation.GetAllTemporalPatterns, new GetAllTemporalPatterns(rainfallRepository) },
                { RainfallApiOperation.GetAllTemporalPatternOverviews, new GetAllTemporalPatternOverviews(rainfallRepository) },
                { RainfallApiOperation.RemoveTemporalPatternWithEvents, new RemoveTemporalPatternWithEvents(rainfallRepository) }
            };
        }
    }
}
