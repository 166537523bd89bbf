/*
 * Operation names for rainfall API requests on sets, events and temporal patterns. Values follow
 * declaration order from 0, so inserting a member changes the number of every later member.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement.Service;

public enum RainfallApiOperation
{
        CreateRainfallSets,
        UpdateRainfallSets,
        BatchWriteRainfallSets,
        RemoveRainfallSets,
        GetAllRainfallSetsOverviews,
        GetRainfallSet,
        GetRainfallSets,
        CreateRainfallEvents,
        UpdateRainfallEvents,
        UpdateRainfallEventsUseInAnalysis,
        RemoveRainfallEvents,
        GetRainfallEvent,

        CreateTemporalPatterns,
        UpdateTemporalPatterns,
        RemoveTemporalPatterns,
        GetTemporalPattern,
        GetAllTemporalPatterns,
        GetAllTemporalPatternOverviews,
        /// <summary>
        /// Corresponds to the repository's DeleteTemporalPatternWithEvents, which removes a pattern
        /// together with its dependent events.
        /// </summary>
        RemoveTemporalPatternWithEvents
}
