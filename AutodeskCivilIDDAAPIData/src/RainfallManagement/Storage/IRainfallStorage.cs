/*
 * Stores rainfall data as separate kinds of record: one overview per rainfall set, full events and
 * event overviews for each rainfall id, and temporal patterns with their own overviews. Full
 * records and overviews are written through separate calls, so the caller has to keep them in
 * step. Reads come back per kind of record, either all at once or filtered by id.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement.Storage
{
    public interface IRainfallStorage
    {
        /// <summary>
        /// Every event call is scoped by rainfallId, the id of the set that owns the events.
        /// </summary>
        void CreateRainfallEvents(IEnumerable<RainfallEvent> newRainfallEvents, string rainfallId);
        IEnumerable<RainfallEvent> ReadAllRainfallEventsFromRainfallId(string rainfallId);
        RainfallEvent ReadRainfallEventFromRainfallId(string id, string rainfallId);
        /// <summary>
        /// Event ids and the replacement events are passed as two separate sequences for the same
        /// rainfall id.
        /// </summary>
        void UpdateRainfallEvents(IEnumerable<string> ids, IEnumerable<RainfallEvent> newRainfallEvents, string rainfallId);
        void DeleteRainfallEvents(IEnumerable<string> ids, string rainfallId);

        /// <summary>
        /// Rainfall overviews are top-level records, one per set, so unlike events they take no
        /// parent id.
        /// </summary>
        void CreateRainfallOverviews(IEnumerable<RainfallOverview> newRainfallOverviews);
        IEnumerable<RainfallOverview> ReadAllRainfallOverviews();
        IEnumerable<RainfallOverview> ReadRainfallOverviewsFromId(IEnumerable<string> ids);
        void UpdateRainfallOverviews(IEnumerable<RainfallOverview> newRainfallOverviews);
        void DeleteRainfallOverviews(IEnumerable<string> rainfallIds);
        void CreateRainfallEventOverviews(IEnumerable<RainfallEventOverview> newRainfallEventOverviews, string rainfallId);
        IEnumerable<RainfallEventOverview> ReadAllRainfallEventOverviewsFromRainfallId(string rainfallId);
        RainfallEventOverview ReadRainfallEventOverviewFromRainfallId(string eventId, string rainfallId);
        /// <summary>
        /// Event ids and the replacement overviews are passed as two separate sequences, in the
        /// same way as UpdateRainfallEvents.
        /// </summary>
        void UpdateRainfallEventOverviews(IEnumerable<string> eventIds, IEnumerable<RainfallEventOverview> newRainfallEventOverviews, string rainfallId);
        void DeleteRainfallEventOverviews(IEnumerable<string> eventIds, string rainfallId);

        /// <summary>
        /// Temporal patterns are global: none of their calls take a rainfall id.
        /// </summary>
        void CreateTemporalPatternOverviews(IEnumerable<TemporalPatternOverview> newTemporalPatternOverviews);
        
        void CreateTemporalPatterns(IEnumerable<TemporalPattern> temporalPatterns);
        void DeleteTemporalPatternOverviews(IEnumerable<string> temporalPatternIds);
        void DeleteTemporalPatterns(IEnumerable<string> temporalPatternIds);
        void UpdateTemporalPatternOverviews(IEnumerable<TemporalPatternOverview> temporalPatternOverviews);
        void UpdateTemporalPatterns(IEnumerable<TemporalPattern> temporalPatterns);
        IEnumerable<TemporalPatternOverview> ReadAllTemporalPatternOverviews();
        TemporalPattern ReadTemporalPattern(string temporalPatternId);
        IEnumerable<TemporalPattern> ReadAllTemporalPatterns();
    }
}
