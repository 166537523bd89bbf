/*
 * Stores and reads rainfall sets, their rainfall events and temporal patterns through the injected
 * storage, and maps storage records to and from the input and output shapes. A set is kept as a
 * RainfallOverview that carries its eventIds and a cached maxRuntime. Each event is written both
 * as a full RainfallEvent and as a derived RainfallEventOverview under its set's id. Every write
 * that adds, changes or removes events also rewrites the owning set overview so its eventIds,
 * updated time and maxRuntime stay in step. Each public method runs inside one
 * DatabaseUtils.WithTransaction or WithTransactionVoid call and hands off to private helpers that
 * open no transaction of their own, so composite operations reuse those helpers within a single
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Storage;
using Autodesk.Civil.IDDA.API.Data.Utils;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository
{
    /// <summary>
    /// Keeps no state between calls other than the injected storage; every public member reads what
    /// it needs from storage inside its own transaction.
    /// </summary>
    public class RainfallRepository : IRainfallRepository
    {
        /// <summary>
        /// The only persistence dependency. Every read and write goes through it, including both
        /// halves of each event and event-overview pair.
        /// </summary>
        private readonly IRainfallStorage _rainfallStorage;

        /// <summary>
        /// The storage is kept exactly as passed in; nothing else is set up here.
        /// </summary>
        public RainfallRepository(IRainfallStorage rainfallStorage)
        {
            _rainfallStorage = rainfallStorage;
        }

        /// <summary>
        ///     Create Rainfall Sets To Stormwater Model
        /// </summary>
        /// <param name="rainfallSetInputList"></param>
        public void CreateRainfallSets(IEnumerable<RainfallSetInput> rainfallSetInputList)
        {
            // All set overviews are written in one storage call before any event is created,
            // because the event helper then appends to each set's eventIds and rewrites that set
            // through UpdateRainfallOverviews.
            DatabaseUtils.WithTransactionVoid(() =>
            {
                var newRainfallOverviews = new List<RainfallOverview>();
                // rainfallSetInputList is enumerated twice, here and in the Select below, and the
                // two passes are paired by index. The sequence must therefore yield the same items
                // in the same order each time it is enumerated. A List or array does; a generator
                // with side effects may not.
                foreach (var rainfallSetInput in rainfallSetInputList)
                {
                    // created and updated each read DateTime.Now separately, so on a new set they
                    // can differ slightly.
                    var rainfallSetOverview = new RainfallOverview
                    {
                        id = rainfallSetInput.id,
                        rainfallLabel = rainfallSetInput.rainfallLabel,
                        rainfallType = rainfallSetInput.rainfallType,
                        created = DateTime.Now,
                        updated = DateTime.Now
                    };
                    newRainfallOverviews.Add(rainfallSetOverview);
                }

                _rainfallStorage.CreateRainfallOverviews(newRainfallOverviews);
                // Runs once per batch, after the set overviews are stored and inside the same
                // transaction as them.
                RainfallMigrationFactory.Create().SaveLatestDataVersionInNod();

                // do not call create event if the events that come are empty
                rainfallSetInputList.Select((rainfallSetInput, index) =>
                                            new { rainfallSetInput, index, rainfallOverview = newRainfallOverviews[index].Clone() })
                                    .Where(x => x.rainfallSetInput.rainfallEvents.Count != 0)
                                    .ToList()
                                    .ForEach(x =>
                                    {
                                        // Each input is paired with the overview built at the same
                                        // index, so the second input goes with
                                        // newRainfallOverviews[1]. The helper receives that
                                        // overview's Clone and appends event ids and maxRuntime to
                                        // it, then writes it back. The instance already handed to
                                        // CreateRainfallOverviews is not used here. rainfallEvents
                                        // must be non-null, because Count is read from it.
                                        CreateRainfallEvents(x.rainfallSetInput.rainfallEvents, x.rainfallSetInput.id,
                                                             x.rainfallOverview);
                                    });
            });
        }

        /// <summary>
        /// Get All Rainfall Sets and Events
        /// </summary>
        public IEnumerable<RainfallSetOutput> GetRainfallSets()
        {
            // A null read becomes an empty list. ToList forces the lazy projection in
            // GetRainfallSetOutput to run here, and that projection reads each set's events, so
            // every storage read happens before the transaction call returns.
            return DatabaseUtils.WithTransaction(() =>
            {
                var allRainfallOverviews = _rainfallStorage.ReadAllRainfallOverviews() ?? [];

                return GetRainfallSetOutput(allRainfallOverviews).ToList();
            });
        }

        /// <summary>
        /// Get Rainfall Sets and Events By Ids
        /// </summary>
        /// <param name="rainfallIds"></param>
        public IEnumerable<RainfallSetOutput> GetRainfallSets(IEnumerable<string> rainfallIds)
        {
            return DatabaseUtils.WithTransaction(() =>
            {
                // Whatever storage returns for these ids is mapped. The repository does not check
                // that each requested id was found.
                var allRainfallOverviews = _rainfallStorage.ReadRainfallOverviewsFromId(rainfallIds) ?? [];

                return GetRainfallSetOutput(allRainfallOverviews).ToList();
            });
        }

        /// <summary>
        /// Get All Rainfall Sets and Overviews
        /// </summary>
        public IEnumerable<RainfallSetOverviewOutput> GetRainfallSetsOverviews()
        {
            // A null read gives an empty list. Otherwise each overview triggers one further read
            // of its event overviews while the list is built.
            return DatabaseUtils.WithTransaction(() => _rainfallStorage.ReadAllRainfallOverviews()
                                                                       ?.Select(GetRainfallOverviewOutput)
                                                                       .ToList() ?? []);
        }

        /// <summary>
        /// Get Rainfall Sets and Overviews By Ids
        /// </summary>
        /// <param name="rainfallIds"></param>
        public IEnumerable<RainfallSetOverviewOutput> GetRainfallSetsOverviews(IEnumerable<string> rainfallIds)
        {
            // Same mapping as the parameterless overload, limited to the given ids. Ids that
            // storage does not return are left out without an error.
            return DatabaseUtils.WithTransaction(() =>
                                                     _rainfallStorage.ReadRainfallOverviewsFromId(rainfallIds)
                                                                     ?.Select(GetRainfallOverviewOutput)
                                                                     .ToList() ?? []);
        }

        /// <summary>
        /// Update One or More Rainfall Sets in stormwater model
        /// </summary>
        /// <param name="rainfallSetInputList"> List of Rainfall Sets to update</param>
        /// <exception cref="Exception">Throws an exception if the rainfall sets are not found</exception>
        public void UpdateRainfallSets(IEnumerable<RainfallSetInput> rainfallSetInputList)
        {
            // Sets are updated one at a time. The events of each set are reconciled right after
            // that set is written, within this one transaction.
            DatabaseUtils.WithTransactionVoid(() =>
            {
                // One timestamp is shared by every set in the batch, so all updated sets carry the
                // same updated value.
                var updateTime = DateTime.Now;
                var ids = rainfallSetInputList.Select(x => x.id).ToList();

                var updatedRainfallOverviews = new List<RainfallOverview>();

                // All target overviews are read once up front, and each input then finds its own
                // overview in this result.
                var existingRainfallOverviews = _rainfallStorage.ReadRainfallOverviewsFromId(ids);

                // Ensure we got the data
                if (existingRainfallOverviews == null || !existingRainfallOverviews.Any())
                {
                    // Thrown only when none of the ids is found. If some ids are found and others
                    // are not, First below throws InvalidOperationException when it reaches the
                    // unmatched input. By then the inputs before it have already been written.
                    throw new Exception("Rainfall Sets not found");
                }

                rainfallSetInputList.Select((rainfallSetInput, index) => new { rainfallSetInput, index })
                                    .ToList()
                                    .ForEach(x =>
                                    {
                                        // Get Existing Overview
                                        var newRainfallOverview = existingRainfallOverviews.First(o => o.id == x.rainfallSetInput.id);
                                        // Only the label, type and updated time change. created,
                                        // eventIds and maxRuntime come from the stored record.
                                        newRainfallOverview.rainfallLabel = x.rainfallSetInput.rainfallLabel;
                                        newRainfallOverview.updated = updateTime;
                                        newRainfallOverview.rainfallType = x.rainfallSetInput.rainfallType;
                                        updatedRainfallOverviews.Add(newRainfallOverview);
                                        // The set is written on its own before its events are
                                        // reconciled. The event helper then rewrites it again with
                                        // new eventIds and maxRuntime.
                                        _rainfallStorage.UpdateRainfallOverviews([newRainfallOverview]);

                                        // dont call update rainfall events if the rainfall events are empty
                                        if (x.rainfallSetInput.rainfallEvents.Count != 0)
                                        {
                                            // An empty event list leaves the set's stored events
                                            // as they are. A non-empty list is treated as the
                                            // complete new list, so the helper deletes stored
                                            // events whose ids are missing from it.
                                            UpdateRainfallEvents(x.rainfallSetInput.rainfallEvents, x.rainfallSetInput.id, newRainfallOverview.Clone());
                                        }
                                    });
            });
        }

        /// <summary>
        /// Delete One or More Rainfall Sets in stormwater model
        /// </summary>
        /// <param name="rainfallIds"> List of Rainfall Ids to Delete</param>
        public void DeleteRainfallSets(IEnumerable<string> rainfallIds)
        {
            // The deletion logic sits in a private helper so that DeleteTemporalPatternWithEvents
            // and DeleteAllRainfallData can run it inside their own transactions.
            DatabaseUtils.WithTransactionVoid(() =>
            {
                DeleteRainfallSetsFromRainfallIds(rainfallIds);
            });
        }

        /// <summary>
        /// For each requested set, this deletes its events and event overviews as listed in the
        /// set's eventIds, then deletes all the set overviews in one call. Events must go first,
        /// because their ids come from the set overviews that are removed last.
        /// </summary>
        private void DeleteRainfallSetsFromRainfallIds(IEnumerable<string> rainfallIds)
        {
            var rainfallOverviews = _rainfallStorage.ReadRainfallOverviewsFromId(rainfallIds);

            // Ensure we got the data
            if (rainfallOverviews == null || !rainfallOverviews.Any())
            {
                // Fails only when no requested set exists. A single unknown id among known ones
                // makes First throw later, during the per-set deletes.
                throw new Exception("Rainfall Sets not found");
            }

            var rainfallIdsList = rainfallIds.Select((rainfallId, index) =>
                                                         new { rainfallId, index }).ToList();

            rainfallIdsList.ForEach(x =>
            {
                // The event ids come from the stored overview's eventIds, not from a fresh read of
                // the event records. The same overview is looked up again on the next line for the
                // overview delete.
                _rainfallStorage.DeleteRainfallEvents(rainfallOverviews.First(o => o.id == x.rainfallId).eventIds, x.rainfallId);
                _rainfallStorage.DeleteRainfallEventOverviews(rainfallOverviews.First(o => o.id == x.rainfallId).eventIds, x.rainfallId);
            });

            // Set overviews are removed last, after their events and event overviews are gone.
            _rainfallStorage.DeleteRainfallOverviews(rainfallIds);
        }

        /// <summary>
        /// Create One or More Rainfall Events in stormwater model
        /// </summary>
        /// <param name="rainfallEventInputList"> The Rainfall Event to Create</param>
        /// <param name="rainfallId"> The Id of the Rainfall Set to attach the Events to</param>
        public void CreateRainfallEvents(IEnumerable<RainfallEventInput> rainfallEventInputList, string rainfallId)
        {
            // A null or empty read throws before anything is written. The private overload then
            // stores the events and appends their ids to this set's overview.
            DatabaseUtils.WithTransactionVoid(() =>
            {
                var rainfallSetOverview = _rainfallStorage.ReadRainfallOverviewsFromId([rainfallId])
                                                          ?.FirstOrDefault() ?? throw new Exception("Rainfall Set not found");

                CreateRainfallEvents(rainfallEventInputList, rainfallId, rainfallSetOverview);
            });
        }

        /// <summary>
        /// Get a Rainfall Event from stormwater model
        /// </summary>
        /// <param name="eventId"> The Id of the Rainfall Event to get</param>
        /// <param name="rainfallId"> The Id of the Rainfall Set that holds the Event</param>
        public RainfallEventOutput GetRainfallEvent(string eventId, string rainfallId)
        {
            // The event is read under its set's id, so an event id that exists in a different set
            // is reported as not found.
            return DatabaseUtils.WithTransaction(() =>
            {
                var rainfallEvent = _rainfallStorage.ReadRainfallEventFromRainfallId(eventId, rainfallId)
                                 ?? throw new Exception("Rainfall Event not found");

                return GetRainfallEventOutput(rainfallEvent);
            });
        }

        /// <summary>
        /// Update One or More Rainfall Events in stormwater model
        /// </summary>
        /// <param name="rainfallEventInputList"> List of Rainfall Event to update</param>
        /// <param name="rainfallId"> The Id of the Rainfall Set to attach the Events to</param>
        public void UpdateRainfallEvents(IEnumerable<RainfallEventInput> rainfallEventInputList, string rainfallId)
        {
            // The input list is the full new list of events for the set. Matching ids are updated,
            // new ids are created, and stored ids that are absent are deleted. An empty list
            // therefore removes every event from the set.
            DatabaseUtils.WithTransactionVoid(() =>
            {
                var rainfallSetOverview = _rainfallStorage.ReadRainfallOverviewsFromId([rainfallId])
                                                          ?.FirstOrDefault() ?? throw new Exception("Rainfall Set not found");

                UpdateRainfallEvents(rainfallEventInputList, rainfallId, rainfallSetOverview);
            });
        }

        /// <summary>
        /// Delete One or More Rainfall Events in stormwater model
        /// </summary>
        /// <param name="rainfallEventsIds"> List of Rainfall Event Ids to Delete</param>
        /// <param name="rainfallId"> The Id of the Rainfall Set that holds the Events</param>
        public void DeleteRainfallEvents(IEnumerable<string> rainfallEventsIds, string rainfallId)
        {
            // Fails with "Rainfall Set not found" if the set is missing. The private helper also
            // throws before deleting anything if any listed event or event overview is missing.
            DatabaseUtils.WithTransactionVoid(() =>
            {
                DeleteRainfallEventsFromRainfallId(rainfallEventsIds, rainfallId);
            });
        }

        /// <summary>
        /// Sets useInAnalysis on the events of one set, and rewrites each changed event together
        /// with its regenerated overview.
        /// </summary>
        public void UpdateRainfallEventsUseInAnalysis(string rainfallId, IEnumerable<EventUseInAnalysisUpdate> events)
        {
            DatabaseUtils.WithTransactionVoid(() =>
            {
                // The input's eventId is matched against each overview's stormId, the storm detail
                // Guid, and not against the event's own id. For example, { eventId = "g1",
                // useInAnalysis = false } selects the event whose overview has stormId "g1".
                // ToDictionary throws ArgumentException if the same eventId appears twice.
                var stormIdToUseInAnalysis = events.ToDictionary(e => e.eventId, e => e.useInAnalysis);
                var updateTime = DateTime.Now;

                var rainfallEventOverviews = _rainfallStorage.ReadAllRainfallEventOverviewsFromRainfallId(rainfallId)
                                          ?? [];

                var eventIds = new List<string>();
                // Maps each matched storm id back to the event id that storage is keyed by.
                eventIds.AddRange(from overview in rainfallEventOverviews
                where stormIdToUseInAnalysis.ContainsKey(overview.stormId)
                select overview.eventId);

                // ensure that all of the received storm ids are matched to a rainfall event
                if (eventIds.Count != stormIdToUseInAnalysis.Count)
                {
                    // The counts differ when an input storm id has no overview, or when two
                    // overviews share a storm id. For example, three inputs with only two matches
                    // throw here, before any write.
                    throw new Exception("Unable to match rainfall events");
                }

                var rainfallEventList = new List<RainfallEvent>();
                var rainfallEventOverviewsList = new List<RainfallEventOverview>();
                foreach (var eventId in eventIds)
                {
                    // The full event is read so that the flag can be set on its storm and the
                    // overview can be rebuilt from it.
                    var rainfallEvent = _rainfallStorage.ReadRainfallEventFromRainfallId(eventId, rainfallId)
                                     ?? throw new Exception($"Rainfall Event {eventId} not found");

                    // The flag is looked up by the event's storm detail Guid. The lookup on the
                    // next line relies on this value equalling the stormId of the overview that
                    // selected the event.
                    var rainfallDetailId = rainfallEvent.storm.stormDetail.Guid;

                    rainfallEvent.storm.useInAnalysis = stormIdToUseInAnalysis[rainfallDetailId];
                    rainfallEvent.updated = updateTime;
                    rainfallEventList.Add(rainfallEvent);

                    // The overview is regenerated from the modified event, so its useInAnalysis
                    // matches. This throws for storm detail types that GetRainfallEventOverview
                    // does not handle.
                    var rainfallEventOverview = GetRainfallEventOverview(rainfallEvent);
                    rainfallEventOverviewsList.Add(rainfallEventOverview);
                }

                // update event
                _rainfallStorage.UpdateRainfallEvents(eventIds, rainfallEventList, rainfallId);

                // update event overview
                _rainfallStorage.UpdateRainfallEventOverviews(eventIds, rainfallEventOverviewsList, rainfallId);
            });
        }

        /// <summary>
        /// Resolves the set overview first, so the three-argument overload can update its eventIds
        /// and maxRuntime after the deletes.
        /// </summary>
        private void DeleteRainfallEventsFromRainfallId(IEnumerable<string> rainfallEventsIds, string rainfallId)
        {
            var rainfallOverviews = _rainfallStorage.ReadRainfallOverviewsFromId([rainfallId]);
            
            // Ensure we got the data
            if (rainfallOverviews == null || !rainfallOverviews.Any())
            {
                throw new Exception("Rainfall Set not found");
            }

            var rainfallOverview = rainfallOverviews.First();
            
            DeleteRainfallEventsFromRainfallId(rainfallEventsIds, rainfallId, rainfallOverview);
        }

        /// <summary>
        /// Deletes events and their overviews from a set, then removes their ids from the given
        /// overview and writes it back.
        /// </summary>
        private void DeleteRainfallEventsFromRainfallId(IEnumerable<string> rainfallEventsIds, string rainfallId, RainfallOverview rainfallOverview)
        {
            // Both loops only check that each id exists. A missing event or overview throws before
            // either delete call, so nothing is removed for that call.
            var existingEvents = new List<RainfallEvent>();
            foreach (var eventId in rainfallEventsIds)
            {
                var rainfallEvent = _rainfallStorage.ReadRainfallEventFromRainfallId(eventId, rainfallId);
                if (rainfallEvent == null)
                {
                    throw new Exception("Rainfall Event not found");
                }
                existingEvents.Add(rainfallEvent);
            }

            var existingEventsOverviews = new List<RainfallEventOverview>();
            foreach (var eventId in rainfallEventsIds)
            {
                var rainfallEventOverview = _rainfallStorage.ReadRainfallEventOverviewFromRainfallId(eventId, rainfallId);
                if (rainfallEventOverview == null)
                {
                    throw new Exception("Rainfall Event Overview not found");
                }
                existingEventsOverviews.Add(rainfallEventOverview);
            }

            // Events are deleted before their overviews, and both are deleted before the set
            // overview is rewritten.
            _rainfallStorage.DeleteRainfallEvents(rainfallEventsIds, rainfallId);
            _rainfallStorage.DeleteRainfallEventOverviews(rainfallEventsIds, rainfallId);

            // update the rainfall overview
            rainfallOverview.eventIds = rainfallOverview.eventIds.Except(rainfallEventsIds).ToList();
            // The updated time is set even when the id list is empty, because the set overview is
            // rewritten in every case.
            rainfallOverview.updated = DateTime.Now;
            // maxRuntime is recomputed from the event overviews left after the deletes. It is null
            // when no event ids remain, or when none of the remaining overviews is a
            // DynamicRainfallEventOverview, since Max over an empty double? sequence returns null.
            // For example, runtimes 2 and 5 become 2 after the event with 5 is deleted.
            rainfallOverview.maxRuntime = !rainfallOverview.eventIds.Any()
                                              ? null
                                              : _rainfallStorage
                                                   .ReadAllRainfallEventOverviewsFromRainfallId(rainfallId)
                                                   .OfType<DynamicRainfallEventOverview>().Max(e => (double?)e.runtime);

            // The set overview is written last, carrying the trimmed eventIds and the new
            // maxRuntime.
            _rainfallStorage.UpdateRainfallOverviews([rainfallOverview]);
        }

        /// <summary>
        /// Create One or More Temporal Patterns in stormwater model
        /// </summary>
        /// <param name="temporalPatterns">List of temporal patterns to create</param>
        public void CreateTemporalPatterns(IEnumerable<TemporalPattern> temporalPatterns)
        {
            // For each pattern this builds an overview whose duration is the largest Time in
            // timeRains, or 0 when timeRains is empty. Time values 0, 5 and 10 give a duration of
            // 10. Overviews are written before the patterns, and temporalPatterns is enumerated
            // twice.
            DatabaseUtils.WithTransactionVoid(() =>
            {
                var temporalPatternOverviews = new List<TemporalPatternOverview>();
                foreach (var temporalPattern in temporalPatterns)
                {
                    var duration = temporalPattern.timeRains
                                                  .Select(x => x.Time)
                                                  .DefaultIfEmpty(0)
                                                  .Max();

                    temporalPatternOverviews.Add(new TemporalPatternOverview
                    {
                        id = temporalPattern.id,
                        label = temporalPattern.label,
                        profileType = temporalPattern.profileType,
                        rainfall = temporalPattern.rainfall,
                        duration = duration
                    });
                }

                _rainfallStorage.CreateTemporalPatternOverviews(temporalPatternOverviews);

                var temporalPatternsList = temporalPatterns.ToList();

                _rainfallStorage.CreateTemporalPatterns(temporalPatternsList);
                // Runs once per batch, after both overviews and patterns are stored.
                RainfallMigrationFactory.Create().SaveLatestDataVersionInNod();
            });
        }

        /// <summary>
        /// Get a temporal pattern from the stormwater model
        /// </summary>
        /// <param name="temporalPatternId">Id of the temporalPattern</param>
        public TemporalPattern GetTemporalPattern(string temporalPatternId)
        {
            // A null read throws, so callers always receive a pattern or an exception.
            return DatabaseUtils.WithTransaction(() => _rainfallStorage.ReadTemporalPattern(temporalPatternId)
                                                     ?? throw new Exception("Temporal Pattern not found"));
        }

        /// <summary>
        /// Get All Temporal Patterns from the stormwater model
        /// </summary>
        public IEnumerable<TemporalPattern> GetAllTemporalPatterns()
        {
            // Here a null read throws. GetAllTemporalPatternOverviews below returns an empty list
            // in the same case.
            return DatabaseUtils.WithTransaction(() => _rainfallStorage.ReadAllTemporalPatterns()
                                                     ?? throw new Exception("Temporal Pattern not found"));
        }

        public IEnumerable<TemporalPatternOverview> GetAllTemporalPatternOverviews()
        {
            // A null read becomes an empty list, not an exception.
            return DatabaseUtils.WithTransaction(() => _rainfallStorage.ReadAllTemporalPatternOverviews()
                                                     ?? []);
        }

        /// <summary>
        /// Update One or More Temporal Pattern Overview in stormwater model
        /// </summary>
        /// <param name="temporalPatterns">List of Temporal Patterns to update</param>
        public void UpdateTemporalPatterns(IEnumerable<TemporalPattern> temporalPatterns)
        {
            // The overviews are rebuilt from the pattern fields using the same duration rule as
            // creation, then passed to storage before the patterns. The repository does not check
            // here whether the patterns exist.
            DatabaseUtils.WithTransactionVoid(() =>
            {
                var temporalPatternOverviews = new List<TemporalPatternOverview>();

                foreach (var temporalPattern in temporalPatterns)
                {
                    var duration = temporalPattern.timeRains
                                                  .Select(x => x.Time)
                                                  .DefaultIfEmpty(0)
                                                  .Max();

                    temporalPatternOverviews.Add(new TemporalPatternOverview
                    {
                        id = temporalPattern.id,
                        label = temporalPattern.label,
                        profileType = temporalPattern.profileType,
                        rainfall = temporalPattern.rainfall,
                        duration = duration
                    });
                }

                _rainfallStorage.UpdateTemporalPatternOverviews(temporalPatternOverviews);
                _rainfallStorage.UpdateTemporalPatterns(temporalPatterns);
            });
        }

        /// <summary>
        /// Delete One or More temporal Patterns Overview in stormwater model
        /// </summary>
        /// <param name="TemporalPatternIds"> List of temporal pattern Ids to Delete</param>
        public void DeleteTemporalPatterns(IEnumerable<string> TemporalPatternIds)
        {
            // The overviews are deleted before the patterns. The repository does not check that
            // the ids exist.
            DatabaseUtils.WithTransactionVoid(() =>
            {
                _rainfallStorage.DeleteTemporalPatternOverviews(TemporalPatternIds);
                _rainfallStorage.DeleteTemporalPatterns(TemporalPatternIds);
            });
        }

        /// <summary>
        /// Delete One or More temporal Patterns and Rainfall Overview in stormwater model
        /// </summary>
        /// <param name="rainfallEventsToRemove"> List of Rainfall Sets and Event to Delete</param>
        /// <param name="rainfallIds"> List of Rainfall Sets to Delete</param>
        /// <param name="temporalPatternId">The Temporal Pattern Id to delete</param>
        public void DeleteTemporalPatternWithEvents(IEnumerable<RainfallWithEventsToRemove> rainfallEventsToRemove,
                                                    IEnumerable<string> rainfallIds, string temporalPatternId)
        {
            // Removes whole sets first, then events inside other sets, then the temporal pattern
            // and its overview, all within one transaction.
            DatabaseUtils.WithTransactionVoid(() =>
            {
                // delete Rainfall Sets
                if (rainfallIds != null && rainfallIds.Count() != 0)
                {
                    // The set helper throws when none of these sets exist.
                    DeleteRainfallSetsFromRainfallIds(rainfallIds);
                }

                // delete event from rainfall set
                if (rainfallEventsToRemove != null && rainfallEventsToRemove.Count() != 0)
                {
                    foreach (var setEvent in rainfallEventsToRemove)
                    {
                        // If this set was also listed in rainfallIds, it has already been deleted
                        // above. The read then finds nothing and First below throws.
                        var rainfallOverviews = _rainfallStorage.ReadRainfallOverviewsFromId([setEvent.rainfallId])
                                             ?? [];

                        // setEvent.eventIds holds storm detail Guids, which are translated here
                        // into event ids. For example, events e1 (Guid g1) and e2 (Guid g2) with
                        // eventIds {"g2"} give ["e2"]. Reading the whole set output also loads
                        // every event in the set.
                        var eventsId = GetRainfallSetOutput(rainfallOverviews)
                                       .ToList().First().rainfallEvents
                                       .Where(eventInput => setEvent.eventIds.Contains(eventInput.stormDetail.stormDetail.Guid))
                                       .Select(eventInput => eventInput.id).ToArray();

                        // The helper reads the set overview again. Even with an empty array it
                        // rewrites the set's updated time and maxRuntime.
                        DeleteRainfallEventsFromRainfallId(eventsId, setEvent.rainfallId);
                    }
                }

                // The pattern overview and then the pattern are deleted last, after the sets and
                // events.
                _rainfallStorage.DeleteTemporalPatternOverviews([temporalPatternId]);
                _rainfallStorage.DeleteTemporalPatterns([temporalPatternId]);
            });
        }

        /// <summary>
        /// Delete all the rainfall data from stormwater model
        /// </summary>
        public void DeleteAllRainfallData()
        {
            // All ids are gathered before any delete. A null read counts as no ids.
            DatabaseUtils.WithTransactionVoid(() =>
            {
                var rainfallIds = _rainfallStorage.ReadAllRainfallOverviews()?.Select(r => r.id).ToArray() ?? [];
                var temporalPatternIds = _rainfallStorage.ReadAllTemporalPatternOverviews()
                                                         ?.Select(tp => tp.id).ToArray() ?? [];

                // This guard keeps the set helper from throwing "Rainfall Sets not found" when the
                // model has no rainfall sets.
                if (rainfallIds.Length != 0)
                {
                    DeleteRainfallSetsFromRainfallIds(rainfallIds);
                }

                if (temporalPatternIds.Length != 0)
                {
                    _rainfallStorage.DeleteTemporalPatternOverviews(temporalPatternIds);
                    _rainfallStorage.DeleteTemporalPatterns(temporalPatternIds);
                }
            });
        }

        /// <summary>
        /// The result is lazy. Each enumeration repeats one event read per set, which is why
        /// callers materialise it inside their transaction.
        /// </summary>
        private IEnumerable<RainfallSetOutput> GetRainfallSetOutput(IEnumerable<RainfallOverview> allRainfallOverviews)
        {
            return allRainfallOverviews.Select(rainfall =>
            {
                var rainfallSetEvents = GetAllRainfallEventsInSet(rainfall.id);

                return new RainfallSetOutput
                {
                    id = rainfall.id,
                    rainfallLabel = rainfall.rainfallLabel,
                    rainfallType = rainfall.rainfallType,
                    created = rainfall.created,
                    updated = rainfall.updated,
                    rainfallEvents = rainfallSetEvents
                };
            });
        }

        /// <summary>
        /// maxRuntime is copied from the stored set overview, not recomputed from the events.
        /// </summary>
        private RainfallSetOverviewOutput GetRainfallOverviewOutput(RainfallOverview rainfall)
        {
            var rainfallSetEventsOverviews = GetAllRainfallEventOverviewsInSet(rainfall.id);

            return new RainfallSetOverviewOutput
            {
                rainfallId = rainfall.id,
                rainfallLabel = rainfall.rainfallLabel,
                rainfallType = rainfall.rainfallType,
                eventsOverviews = rainfallSetEventsOverviews,
                maxRuntime = rainfall.maxRuntime
            };
        }

        /// <summary>
        /// Converts stored event overviews by their runtime type. In every case the output eventId
        /// carries the overview's stormId, not the event's own id.
        /// </summary>
        private IEnumerable<RainfallEventOverviewOutput> GetAllRainfallEventOverviewsInSet(string rainfallId)
        {
            var rainfallEvents = _rainfallStorage.ReadAllRainfallEventOverviewsFromRainfallId(rainfallId) ??
                                 [];

            var outputList = new List<RainfallEventOverviewOutput>();
            foreach (var rainfallEventOverview in rainfallEvents)
            {
                switch (rainfallEventOverview)
                {
                    case KnownRainfallEventOverview knownRainfallEvent:
                    {
                        var knownRainfallEventOverviewOutput = new KnownRainfallEventOverviewOutput
                        {
                            eventLabel = knownRainfallEvent.eventLabel,
                            eventId = knownRainfallEvent.stormId,
                            duration = knownRainfallEvent.duration,
                            runtime = knownRainfallEvent.runtime,
                            useInAnalysis = knownRainfallEvent.useInAnalysis
                        };
                        outputList.Add(knownRainfallEventOverviewOutput);
                        break;
                    }
                    case DistributionBasedRainfallEventOverview distributionBasedEvent:
                    {
                        // A null profileType stays null. Any other value is cast to
                        // DistributionEnum.
                        var distributionBasedOverviewOutput = new DistributionBasedRainfallEventOverviewOutput
                        {
                            eventLabel = distributionBasedEvent.eventLabel,
                            eventId = distributionBasedEvent.stormId,
                            runtime = distributionBasedEvent.runtime,
                            useInAnalysis = distributionBasedEvent.useInAnalysis,
                            duration = distributionBasedEvent.duration,
                            distribution = distributionBasedEvent.profileType == null
                                               ? null
                                               : (DistributionEnum)distributionBasedEvent.profileType,
                            distributionReference = distributionBasedEvent.temporalPatternRef
                        };
                        outputList.Add(distributionBasedOverviewOutput);
                        break;
                    }
                    default:
                    {
                        // An overview that matches neither case above keeps only the label,
                        // stormId and useInAnalysis fields.
                        var rainfallEventOverviewOutput = new RainfallEventOverviewOutput
                        {
                            eventLabel = rainfallEventOverview.eventLabel,
                            eventId = rainfallEventOverview.stormId,
                            useInAnalysis = rainfallEventOverview.useInAnalysis
                        };

                        outputList.Add(rainfallEventOverviewOutput);
                        break;
                    }
                }
            }

            return outputList;
        }

        /// <summary>
        /// The events are read now, but their conversion to output runs lazily when the result is
        /// enumerated.
        /// </summary>
        private IEnumerable<RainfallEventOutput> GetAllRainfallEventsInSet(string rainfallId)
        {
            var rainfallEvents = _rainfallStorage.ReadAllRainfallEventsFromRainfallId(rainfallId) ??
                                 [];

            return rainfallEvents.Select(GetRainfallEventOutput);
        }

        /// <summary>
        /// Builds the replacement for an event that is already stored. A fresh record would carry a
        /// new created time, so the stored value is copied over it. Throws if the event is not
        /// stored in this set.
        /// </summary>
        private RainfallEvent GetRainfallEvent(RainfallEventInput rainfallEventInput, string rainfallId)
        {
            var rainfallEvent = GetRainfallEvent(rainfallEventInput);
            // preserver the created date
            var existingEvent = _rainfallStorage.ReadRainfallEventFromRainfallId(rainfallEventInput.id, rainfallId)
                             ?? throw new Exception("Rainfall Event not found");
            rainfallEvent.created = existingEvent.created;

            return rainfallEvent;
        }

        /// <summary>
        /// Both created and updated are set to now. The update path then replaces created with the
        /// stored value.
        /// </summary>
        private static RainfallEvent GetRainfallEvent(RainfallEventInput rainfallEventInput)
        {
            return new RainfallEvent
            {
                id = rainfallEventInput.id,
                eventLabel = rainfallEventInput.eventLabel,
                storm = rainfallEventInput.stormDetail,
                increaseRainfall = rainfallEventInput.increaseRainfall,
                created = DateTime.Now,
                updated = DateTime.Now
            };
        }

        /// <summary>
        /// A field-for-field copy. stormDetail holds the same storm value that was stored on the
        /// event.
        /// </summary>
        private static RainfallEventOutput GetRainfallEventOutput(RainfallEvent storageEvent)
        {
            return new RainfallEventOutput
            {
                id = storageEvent.id,
                eventLabel = storageEvent.eventLabel,
                stormDetail = storageEvent.storm,
                increaseRainfall = storageEvent.increaseRainfall,
                created = storageEvent.created,
                updated = storageEvent.updated
            };
        }

        /// <summary>
        /// Picks the overview subtype from the storm detail's runtime type. Known storms get a
        /// duration equal to their largest TimeDepths time, or 0 when there are none.
        /// Distribution-based storms copy their Duration. IDF storms carry a return period and
        /// intensities instead of a runtime.
        /// </summary>
        private RainfallEventOverview GetRainfallEventOverview(RainfallEvent rainfallEventOrigin)
        {
            switch (rainfallEventOrigin.storm.stormDetail)
            {
                case Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0 knownStorm:
                {
                    var overview = new KnownRainfallEventOverview
                    {
                        eventId = rainfallEventOrigin.id,
                        eventLabel = rainfallEventOrigin.eventLabel,
                        stormId = rainfallEventOrigin.storm.stormDetail.Guid,
                        runtime = knownStorm.RunTime,
                        duration = knownStorm.TimeDepths
                                             .Select(x => x.Time)
                                             .DefaultIfEmpty(0)
                                             .Max(),
                        useInAnalysis = rainfallEventOrigin.storm.useInAnalysis
                    };
                    return overview;
                }
                case Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0 distributionBasedDetails:
                {
                    // profileType is a cast of the Distribution value. temporalPatternRef is null
                    // when the storm has no pattern reference.
                    var overview = new DistributionBasedRainfallEventOverview
                    {
                        eventId = rainfallEventOrigin.id,
                        eventLabel = rainfallEventOrigin.eventLabel,
                        runtime = distributionBasedDetails.RunTime,
                        useInAnalysis = rainfallEventOrigin.storm.useInAnalysis,
                        duration = distributionBasedDetails.Duration,
                        profileType = (Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0ProfileType?)distributionBasedDetails.Distribution,
                        temporalPatternRef = distributionBasedDetails.TemporalPatternRef?.ObjectId.Id,
                        stormId = rainfallEventOrigin.storm.stormDetail.Guid
                    };
                    return overview;
                }
                case Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0 idfStorm:
                {
                    var overview = new IdfRainfallEventOverview
                    {
                        eventId = rainfallEventOrigin.id,
                        eventLabel = rainfallEventOrigin.eventLabel,
                        stormId = rainfallEventOrigin.storm.stormDetail.Guid,
                        returnPeriod = idfStorm.ReturnPeriod,
                        durationIntensities = idfStorm.DurationIntensitys,
                        useInAnalysis = rainfallEventOrigin.storm.useInAnalysis
                    };
                    return overview;
                }
            }

            // Any other storm detail type stops the create or update before anything is written
            // for the batch.
            throw new Exception("This storm details it not yet supported");
        }

        /// <summary>
        /// Reconciles a set's stored events against the full input list. For example, stored {a, b}
        /// and input {b, c} means b is updated, c is created and a is deleted. The same
        /// rainfallOverview instance passes through all three steps, and each step writes it back,
        /// so later steps build on earlier changes to eventIds and maxRuntime.
        /// </summary>
        private void UpdateRainfallEvents(IEnumerable<RainfallEventInput> rainfallEventInputList, string rainfallId, RainfallOverview rainfallOverview)
        {
            var eventsToUpdate = new List<RainfallEvent>();
            var eventOverviewsToAdd = new List<RainfallEventOverview>();
            var eventOverviewsToUpdate = new List<string>();
            var updateTime = DateTime.Now;

            var newEventsIdsMap =
                new HashSet<string>(rainfallEventInputList.Select(e => e.id));

            // This is a copy of eventIds taken before new events are appended, so newly created
            // ids are never treated as removed further down.
            var existingEventsIdsMap =
                new HashSet<string>(rainfallOverview.eventIds);

            // Splits the input by whether the id is already stored. The true group holds updates
            // and the false group holds new events. Either group can be absent, which gives an
            // empty list.
            var eventsLists =
                rainfallEventInputList.GroupBy(input => existingEventsIdsMap.Contains(input.id));

            var existingEventList = eventsLists.FirstOrDefault(g => g.Key)?.ToList() ?? [];
            foreach (var eventInput in existingEventList)
            {
                // The ids and events are added in the same order, so the parallel lists given to
                // storage line up by position.
                eventOverviewsToUpdate.Add(eventInput.id);
                
                // Throws if the event is not stored in this set, even though its id is listed in
                // the set's eventIds.
                var rainfallEvent = GetRainfallEvent(eventInput, rainfallId);
                eventsToUpdate.Add(rainfallEvent);
                eventOverviewsToAdd.Add(GetRainfallEventOverview(rainfallEvent));
            }

            if (existingEventList.Any())
            {
                // update Rainfall Event
                _rainfallStorage.UpdateRainfallEvents(eventOverviewsToUpdate, eventsToUpdate, rainfallId);
                
                // update Rainfall Event Overview
                _rainfallStorage.UpdateRainfallEventOverviews(eventOverviewsToUpdate, eventOverviewsToAdd, rainfallId);
                
                // update Rainfall Set Overview
                rainfallOverview.updated = updateTime;
                // After the update, maxRuntime is recomputed from all the stored event overviews,
                // so a lowered runtime can also lower the set's maximum.
                rainfallOverview.maxRuntime = (_rainfallStorage.ReadAllRainfallEventOverviewsFromRainfallId(rainfallId) ?? [])
                                                  .OfType<DynamicRainfallEventOverview>().Max(e => (double?)e.runtime);
                _rainfallStorage.UpdateRainfallOverviews([rainfallOverview]);
            }

            // add new events
            var newEventsList = eventsLists.FirstOrDefault(g => !g.Key)?.ToList() ?? [];
            // New events go through the create helper. It validates IDF return periods, appends
            // the ids and writes the set overview.
            if (newEventsList.Any())
            {
                // create New Events
                CreateRainfallEvents(newEventsList, rainfallId, rainfallOverview);
            }
            
            // delete removed events
            var removedEventList = existingEventsIdsMap.Except(newEventsIdsMap);
            // removedEventList is a lazy Except. It is copied into a list before deletion so the
            // helper enumerates a fixed set of ids.
            if (removedEventList.Any())
            {
                // delete Removed Event
                var removedEventIdsList = new List<string>();
                removedEventIdsList.AddRange(removedEventList);
                // The delete helper removes these ids from eventIds and recomputes maxRuntime from
                // the events that remain.
                DeleteRainfallEventsFromRainfallId(removedEventIdsList, rainfallId, rainfallOverview);
            }
        }

        /// <summary>
        /// Folds the runtimes of the new overviews into the current maximum. Only
        /// DynamicRainfallEventOverview entries count. For example, current 4 with new runtimes 3
        /// and 7 gives 7. If there are no dynamic overviews, the current value is returned
        /// unchanged, including null.
        /// </summary>
        private double? GetMaxRuntime(double? Current, IEnumerable<RainfallEventOverview> rainfallEventOverviews)
        {
            var filteredEvents = rainfallEventOverviews.OfType<DynamicRainfallEventOverview>().Select(e => e.runtime).ToList();
            if (filteredEvents.Any())
            {
                var newMax = filteredEvents.Max();
                return (double)(Current.HasValue ? Math.Max(Current.Value, newMax) : newMax);
            }
            return Current;
        }

        /// <summary>
        /// Builds the events and their overviews, validates them, stores both, and then appends the
        /// new ids to the set overview. maxRuntime is raised incrementally with GetMaxRuntime
        /// instead of being re-read from storage. The set overview's eventIds must be non-null.
        /// </summary>
        private void CreateRainfallEvents(IEnumerable<RainfallEventInput> rainfallEventInputList, string rainfallId, RainfallOverview rainfallSetOverview)
        {
            var rainfallEvents = new List<RainfallEvent>();
            var rainfallEventOverviews = new List<RainfallEventOverview>();
            var updateTime = DateTime.Now;

            foreach (var rainfallEventInput in rainfallEventInputList)
            {
                var rainfallEvent = GetRainfallEvent(rainfallEventInput);
                rainfallEventOverviews.Add(GetRainfallEventOverview(rainfallEvent));
                rainfallEvents.Add(rainfallEvent);
            }
            
            // Validation runs before any write, so a failing batch stores nothing. Only the events
            // in this batch are compared; events already stored in the set are not part of the
            // check.
            ValidateRainfallOverviews(rainfallEventOverviews);

            _rainfallStorage.CreateRainfallEvents(rainfallEvents, rainfallId);
            _rainfallStorage.CreateRainfallEventOverviews(rainfallEventOverviews, rainfallId);

            foreach (var rainfallEvent in rainfallEvents)
            {
                // The ids are appended in input order. An id already in eventIds is added again
                // without any check.
                rainfallSetOverview.eventIds.Add(rainfallEvent.id);
            }

            rainfallSetOverview.updated = updateTime;
            rainfallSetOverview.maxRuntime = GetMaxRuntime(rainfallSetOverview.maxRuntime, rainfallEventOverviews);

            // The set overview is written once, after all events and event overviews are stored.
            _rainfallStorage.UpdateRainfallOverviews([rainfallSetOverview]);
        }

        /// <summary>
        /// Groups the IDF overviews by returnPeriod and throws if any group has more than one
        /// member. For example, return periods 10, 10 and 100 give one duplicate group and fail.
        /// Overviews of other types are ignored.
        /// </summary>
        private void ValidateRainfallOverviews(IEnumerable<RainfallEventOverview> rainfallEventOverviews)
        {
            var duplicateValuesCount = rainfallEventOverviews.Where(x => x is IdfRainfallEventOverview)
                                                             .Cast<IdfRainfallEventOverview>()
                                                             .GroupBy(x => x.returnPeriod)
                                                             .Where(g => g.Count() > 1)
                                                             .Select(g => g.Key)
                                                             .ToList()
                                                             .Count;
            
            if (duplicateValuesCount > 0)
            {
                throw new Exception("IDF Return periods must be unique");
            }
        }
    }
}
