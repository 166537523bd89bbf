/*
 * Rainfall data store used at the application level for sets, their events and temporal patterns.
 * Create, update and delete calls take input models, and reads return output models. Events are
 * always addressed together with the id of their parent rainfall set. Reads come either as lighter
 * overviews or as full sets, each for every set or for a chosen list of ids.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;

public interface IRainfallRepository
{
    void CreateRainfallSets(IEnumerable<RainfallSetInput> rainfallSetInputList);
    void CreateRainfallEvents(IEnumerable<RainfallEventInput> rainfallEventInputList, string rainfallId);
    void DeleteRainfallEvents(IEnumerable<string> rainfallEventsIds, string rainfallId);
    void DeleteRainfallSets(IEnumerable<string> rainfallIds);
    void UpdateRainfallEvents(IEnumerable<RainfallEventInput> rainfallEventInputList, string rainfallId);
    /// <summary>
    /// Changes only each event's use-in-analysis setting, without sending the whole event input.
    /// </summary>
    void UpdateRainfallEventsUseInAnalysis(string rainfallId, IEnumerable<EventUseInAnalysisUpdate> events);
    void UpdateRainfallSets(IEnumerable<RainfallSetInput> rainfallSetsInput);
    void CreateTemporalPatterns(IEnumerable<TemporalPattern> temporalPatterns);
    void DeleteTemporalPatterns(IEnumerable<string> temporalPatternIds);
    void UpdateTemporalPatterns(IEnumerable<TemporalPattern> temporalPatterns);
    /// <summary>
    /// Removes a temporal pattern together with the events that depend on it, given per rainfall,
    /// and the ids of the affected rainfall sets.
    /// </summary>
    void DeleteTemporalPatternWithEvents(IEnumerable<RainfallWithEventsToRemove> rainfallEventsToRemove, IEnumerable<string> rainfallIds, string temporalPatternId);
    /// <summary>
    /// Clears every set, event and temporal pattern in one call.
    /// </summary>
    void DeleteAllRainfallData();
    IEnumerable<RainfallSetOverviewOutput> GetRainfallSetsOverviews();

    IEnumerable<RainfallSetOverviewOutput> GetRainfallSetsOverviews(IEnumerable<string> rainfallIds);

    IEnumerable<RainfallSetOutput> GetRainfallSets();

    IEnumerable<RainfallSetOutput> GetRainfallSets(IEnumerable<string> rainfallIds);
    RainfallEventOutput GetRainfallEvent(string eventId, string rainfallId);
    /// <summary>
    /// Temporal patterns are looked up by their own id alone, because they do not belong to a
    /// rainfall set.
    /// </summary>
    TemporalPattern GetTemporalPattern(string temporalPatternId);
    IEnumerable<TemporalPattern> GetAllTemporalPatterns();
    IEnumerable<TemporalPatternOverview> GetAllTemporalPatternOverviews();
}
