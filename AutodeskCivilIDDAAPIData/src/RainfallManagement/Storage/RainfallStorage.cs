/*
 * Persists rainfall data through DatabaseUtils.LoadDataFromNod, SaveDataToNod and DeleteDataInNod,
 * under keys obtained from StorageKeys. Rainfall events and event overviews are kept as one list
 * per rainfall id, while rainfall overviews and temporal pattern overviews are each a single list.
 * Temporal patterns are stored one per key derived from the pattern id. Every list change loads
 * the whole list, edits it in memory and saves it back whole. Create methods start a new list when
 * none is stored, whereas update and delete methods do nothing in that case.
 * ReadAllTemporalPatterns finds patterns only through the overview list.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.Civil.IDDA.API.Data.Utils;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement.Storage
{
    public class RainfallStorage : IRainfallStorage
    {
        /// <summary>
        /// Supplies every key; each method asks it for the key it needs on each call rather than
        /// caching keys.
        /// </summary>
        private readonly StorageKeys storageKeys;

        public RainfallStorage(StorageKeys storageKeys)
        {
            this.storageKeys = storageKeys;
        }

        /// <summary>
        /// Appends to the list stored for this rainfall id, or saves the input as a new list when
        /// none exists. No id check is made, so an event whose id is already stored is added a
        /// second time.
        /// </summary>
        public void CreateRainfallEvents(IEnumerable<RainfallEvent> newRainfallEvents, string rainfallId)
        {
            var key = storageKeys.GetRainfallEventKey(rainfallId);
            var rainfallEventsList = DatabaseUtils.LoadDataFromNod<List<RainfallEvent>>(key);

            if (rainfallEventsList != null)
            {
                rainfallEventsList.AddRange(newRainfallEvents);
            }
            else
            {
                rainfallEventsList = newRainfallEvents.ToList();
            }

            DatabaseUtils.SaveDataToNod(rainfallEventsList, key);
        }

        /// <summary>
        /// Returns the stored list, or null when nothing is stored for this rainfall id. The
        /// overview readers return an empty array instead.
        /// </summary>
        public IEnumerable<RainfallEvent> ReadAllRainfallEventsFromRainfallId(string rainfallId)
        {
            var rainfallEventsList = DatabaseUtils.LoadDataFromNod<List<RainfallEvent>>(storageKeys.GetRainfallEventKey(rainfallId));

            if (rainfallEventsList != null)
            {
                return rainfallEventsList;
            }

            return null;
        }

        /// <summary>
        /// Returns the first event whose id matches, or null when either the list is missing or no
        /// event matches.
        /// </summary>
        public RainfallEvent ReadRainfallEventFromRainfallId(string id, string rainfallId)
        {
            var rainfallEventsList = DatabaseUtils.LoadDataFromNod<List<RainfallEvent>>(storageKeys.GetRainfallEventKey(rainfallId));

            if (rainfallEventsList != null)
            {
                return rainfallEventsList.Where(rainfallEvent => rainfallEvent.id == id).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Pairs ids and newRainfallEvents by position: the nth event replaces the stored event
        /// whose id is the nth id. For example, ids [a, b] with events [X, Y] put X where a was and
        /// Y where b was. An id with no stored match is skipped, not appended. Supplying more
        /// events than ids makes idsList[count] throw ArgumentOutOfRangeException. When no list is
        /// stored, nothing is saved.
        /// </summary>
        public void UpdateRainfallEvents(IEnumerable<string> ids, IEnumerable<RainfallEvent> newRainfallEvents, string rainfallId)
        {
            var key = storageKeys.GetRainfallEventKey(rainfallId);
            var rainfallEventsList = DatabaseUtils.LoadDataFromNod<List<RainfallEvent>>(key);

            if (rainfallEventsList != null)
            {
                var idsList = ids.ToList();
                int count = 0;
                foreach (var newRainfallEvent in newRainfallEvents)
                {
                    var foundIndex = rainfallEventsList.FindIndex(rainfallEvent =>
                    {
                        // FindIndex runs this lambda immediately, so count still holds the
                        // position of the current event.
                        return rainfallEvent.id == idsList[count];
                    });

                    if (foundIndex != -1)
                    {
                        rainfallEventsList[foundIndex] = newRainfallEvent;
                    }
                    count++;
                }

                DatabaseUtils.SaveDataToNod(rainfallEventsList, key);
            }
        }

        /// <summary>
        /// Removes only the first stored event for each id, and ids that are not found are ignored.
        /// The list is saved back even when nothing was removed, but only when a list already
        /// existed.
        /// </summary>
        public void DeleteRainfallEvents(IEnumerable<string> ids, string rainfallId)
        {
            var key = storageKeys.GetRainfallEventKey(rainfallId);
            var rainfallEventsList = DatabaseUtils.LoadDataFromNod<List<RainfallEvent>>(key);

            if (rainfallEventsList != null)
            {
                foreach (var id in ids)
                {
                    var foundIndex = rainfallEventsList.FindIndex(rainfallEvent =>
                    {
                        return rainfallEvent.id == id;
                    });

                    if (foundIndex != -1)
                    {
                        rainfallEventsList.RemoveAt(foundIndex);
                    }
                }

                DatabaseUtils.SaveDataToNod(rainfallEventsList, key);
            }
        }

        /// <summary>
        /// Rainfall overviews share one key for all rainfalls. New overviews are appended without
        /// any duplicate-id check, or become the list when none is stored.
        /// </summary>
        public void CreateRainfallOverviews(IEnumerable<RainfallOverview> newRainfallOverviews)
        {
            var key = storageKeys.GetRainfallOverviewKey();
            var rainfallOverviewsList = DatabaseUtils.LoadDataFromNod<List<RainfallOverview>>(key);

            if (rainfallOverviewsList != null)
            {
                rainfallOverviewsList.AddRange(newRainfallOverviews);
            }
            else
            {
                rainfallOverviewsList = newRainfallOverviews.ToList();
            }

            DatabaseUtils.SaveDataToNod(rainfallOverviewsList, key);
        }

        /// <summary>
        /// Returns an empty array, not null, when nothing is stored.
        /// </summary>
        public IEnumerable<RainfallOverview> ReadAllRainfallOverviews()
        {
            var rainfallOverviewsList = DatabaseUtils.LoadDataFromNod<List<RainfallOverview>>(storageKeys.GetRainfallOverviewKey());

            if (rainfallOverviewsList != null)
            {
                return rainfallOverviewsList;
            }

            return System.Array.Empty<RainfallOverview>();
        }

        /// <summary>
        /// Keeps stored overviews whose id is in ids, so the result follows the stored order rather
        /// than the order of ids. ToList fixes the result when the call is made. Returns null when
        /// no list is stored.
        /// </summary>
        public IEnumerable<RainfallOverview> ReadRainfallOverviewsFromId(IEnumerable<string> ids)
        {
            var rainfallOverviewsList = DatabaseUtils.LoadDataFromNod<List<RainfallOverview>>(storageKeys.GetRainfallOverviewKey());

            if (rainfallOverviewsList != null)
            {
                return rainfallOverviewsList.Where(overview => ids.Contains(overview.id)).ToList();
            }
            return null;
        }

        /// <summary>
        /// Matches on each new overview's own id instead of a separate id list. Unmatched overviews
        /// are dropped, not added, and nothing is saved when no list exists.
        /// </summary>
        public void UpdateRainfallOverviews(IEnumerable<RainfallOverview> newRainfallOverviews)
        {
            var key = storageKeys.GetRainfallOverviewKey();
            var rainfallOverviewsList = DatabaseUtils.LoadDataFromNod<List<RainfallOverview>>(key);

            if (rainfallOverviewsList != null)
            {
                foreach (var rainfallOverview in newRainfallOverviews)
                {
                    var foundIndex = rainfallOverviewsList.FindIndex(rainfall => rainfall.id == rainfallOverview.id);

                    if (foundIndex != -1)
                    {
                        rainfallOverviewsList[foundIndex] = rainfallOverview;
                    }
                }

                DatabaseUtils.SaveDataToNod(rainfallOverviewsList, key);
            }
        }

        /// <summary>
        /// Removes the first overview matching each id and then saves; unknown ids are ignored.
        /// </summary>
        public void DeleteRainfallOverviews(IEnumerable<string> rainfallIds)
        {
            var key = storageKeys.GetRainfallOverviewKey();
            var rainfallOverviewsList = DatabaseUtils.LoadDataFromNod<List<RainfallOverview>>(key);

            if (rainfallOverviewsList != null)
            {
                foreach (var id in rainfallIds)
                {
                    var foundIndex = rainfallOverviewsList.FindIndex(rainfall => rainfall.id == id);
                    if (foundIndex != -1)
                    {
                        rainfallOverviewsList.RemoveAt(foundIndex);
                    }
                }

                DatabaseUtils.SaveDataToNod(rainfallOverviewsList, key);
            }
        }

        /// <summary>
        /// Event overviews are keyed per rainfall id like events, but they use a separate key.
        /// Appending adds no duplicate check.
        /// </summary>
        public void CreateRainfallEventOverviews(IEnumerable<RainfallEventOverview> newRainfallEventOverviews, string rainfallId)
        {
            var key = storageKeys.GetRainfallEventOverviewKey(rainfallId);
            var rainfallEventOverviewsList = DatabaseUtils.LoadDataFromNod<List<RainfallEventOverview>>(key);

            if (rainfallEventOverviewsList != null)
            {
                rainfallEventOverviewsList.AddRange(newRainfallEventOverviews);
            }
            else
            {
                rainfallEventOverviewsList = newRainfallEventOverviews.ToList();
            }

            DatabaseUtils.SaveDataToNod(rainfallEventOverviewsList, key);
        }

        /// <summary>
        /// Returns an empty array when nothing is stored for this rainfall id.
        /// </summary>
        public IEnumerable<RainfallEventOverview> ReadAllRainfallEventOverviewsFromRainfallId(string rainfallId)
        {
            var rainfallEventsList = DatabaseUtils.LoadDataFromNod<List<RainfallEventOverview>>(storageKeys.GetRainfallEventOverviewKey(rainfallId));

            if (rainfallEventsList != null)
            {
                return rainfallEventsList;
            }

            return System.Array.Empty<RainfallEventOverview>();
        }

        /// <summary>
        /// Matches on eventId, not id as the event reader does, and returns null when there is no
        /// list or no match.
        /// </summary>
        public RainfallEventOverview ReadRainfallEventOverviewFromRainfallId(string eventId, string rainfallId)
        {
            var rainfallEventOverviewsList = DatabaseUtils.LoadDataFromNod<List<RainfallEventOverview>>(storageKeys.GetRainfallEventOverviewKey(rainfallId));

            if (rainfallEventOverviewsList != null)
            {
                return rainfallEventOverviewsList.Where(rainfallEventOverview => rainfallEventOverview.eventId == eventId).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Uses the same positional pairing as UpdateRainfallEvents, matching eventIds[n] against
        /// stored eventId. More overviews than eventIds throws ArgumentOutOfRangeException, and
        /// unmatched ids are skipped.
        /// </summary>
        public void UpdateRainfallEventOverviews(IEnumerable<string> eventIds, IEnumerable<RainfallEventOverview> newRainfallEventOverviews, string rainfallId)
        {
            var key = storageKeys.GetRainfallEventOverviewKey(rainfallId);
            var rainfallEventOverviewsList = DatabaseUtils.LoadDataFromNod<List<RainfallEventOverview>>(key);

            if (rainfallEventOverviewsList != null)
            {
                var eventIdsList = eventIds.ToList();
                int count = 0;
                foreach (var newRainfallEventOverview in newRainfallEventOverviews)
                {
                    var foundIndex = rainfallEventOverviewsList.FindIndex(rainfallEventOverview =>
                    {
                        return rainfallEventOverview.eventId == eventIdsList[count];
                    });

                    if (foundIndex != -1)
                    {
                        rainfallEventOverviewsList[foundIndex] = newRainfallEventOverview;
                    }
                    count++;
                }

                DatabaseUtils.SaveDataToNod(rainfallEventOverviewsList, key);
            }
        }

        /// <summary>
        /// Removes the first overview whose eventId matches each given id; ids that are not found
        /// are ignored.
        /// </summary>
        public void DeleteRainfallEventOverviews(IEnumerable<string> eventIds, string rainfallId)
        {
            var key = storageKeys.GetRainfallEventOverviewKey(rainfallId);
            var rainfallEventOverviewsList = DatabaseUtils.LoadDataFromNod<List<RainfallEventOverview>>(key);

            if (rainfallEventOverviewsList != null)
            {
                foreach (var eventId in eventIds)
                {
                    var foundIndex = rainfallEventOverviewsList.FindIndex(rainfallEventOverview =>
                    {
                        return rainfallEventOverview.eventId == eventId;
                    });

                    if (foundIndex != -1)
                    {
                        rainfallEventOverviewsList.RemoveAt(foundIndex);
                    }
                }

                DatabaseUtils.SaveDataToNod(rainfallEventOverviewsList, key);
            }
        }

        /// <summary>
        /// Appends to the single temporal pattern overview list, or starts it; ids are not checked
        /// for duplicates.
        /// </summary>
        public void CreateTemporalPatternOverviews(IEnumerable<TemporalPatternOverview> newTemporalPatternOverviews)
        {
            var key = storageKeys.GetTemporalPatternOverviewsKey();
            var temporalPatternOverviewList = DatabaseUtils.LoadDataFromNod<List<TemporalPatternOverview>>(key);

            if (temporalPatternOverviewList != null)
            {
                temporalPatternOverviewList.AddRange(newTemporalPatternOverviews);
            }
            else
            {
                temporalPatternOverviewList = newTemporalPatternOverviews.ToList();
            }

            DatabaseUtils.SaveDataToNod(temporalPatternOverviewList, key);
        }

        /// <summary>
        /// Writes each pattern under the key derived from its own id. The overview list is not
        /// changed here, so ReadAllTemporalPatterns will not return the pattern until an overview
        /// with the same id is stored.
        /// </summary>
        public void CreateTemporalPatterns(IEnumerable<TemporalPattern> temporalPatterns)
        {
            foreach (var newTemporalPattern in temporalPatterns)
            {
                var key = storageKeys.GetTemporalPatternsKey(newTemporalPattern.id);
                DatabaseUtils.SaveDataToNod(newTemporalPattern, key);
            }
        }

        /// <summary>
        /// Returns null both when nothing is stored and when the stored list is empty. The other
        /// overview readers return an empty array instead.
        /// </summary>
        public IEnumerable<TemporalPatternOverview> ReadAllTemporalPatternOverviews()
        {
            var temporalPatternOverviewList = DatabaseUtils.LoadDataFromNod<List<TemporalPatternOverview>>(storageKeys.GetTemporalPatternOverviewsKey());
            if (temporalPatternOverviewList != null && temporalPatternOverviewList.Count > 0)
            {
                return temporalPatternOverviewList;
            }

            return null;
        }

        /// <summary>
        /// Returns the stored pattern, or null when nothing loads from this id's key.
        /// </summary>
        public TemporalPattern ReadTemporalPattern(string temporalPatternId)
        {
            var temporalPattern = DatabaseUtils.LoadDataFromNod<TemporalPattern>(storageKeys.GetTemporalPatternsKey(temporalPatternId));

            if (temporalPattern != null)
            {
                return temporalPattern;
            }

            return null;
        }

        /// <summary>
        /// Treats the overview list as the index of pattern ids, loads each pattern from its own
        /// key and skips any that load as null. For example, overviews [p1, p2] with only p1 stored
        /// give [p1]. Returns an empty list, never null.
        /// </summary>
        public IEnumerable<TemporalPattern> ReadAllTemporalPatterns()
        {
            var temporalPatterns = new List<TemporalPattern>();

            var temporalPatternOverviewList = DatabaseUtils.LoadDataFromNod<List<TemporalPatternOverview>>(storageKeys.GetTemporalPatternOverviewsKey());

            if (temporalPatternOverviewList == null)
            {
                return temporalPatterns;
            }

            foreach (var overview in temporalPatternOverviewList)
            {
                var temporalPattern = DatabaseUtils.LoadDataFromNod<TemporalPattern>(storageKeys.GetTemporalPatternsKey(overview.id));

                if (temporalPattern != null)
                {
                    temporalPatterns.Add(temporalPattern);
                }
            }

            return temporalPatterns;
        }

        /// <summary>
        /// Replaces stored overviews by matching id; overviews with no match are not added. Nothing
        /// is saved when no list is stored.
        /// </summary>
        public void UpdateTemporalPatternOverviews(IEnumerable<TemporalPatternOverview> temporalPatternOverviews)
        {
            var key = storageKeys.GetTemporalPatternOverviewsKey();
            var temporalPatternOverviewList = DatabaseUtils.LoadDataFromNod<List<TemporalPatternOverview>>(key);

            if (temporalPatternOverviewList != null)
            {
                foreach (var temporalPatternOverview in temporalPatternOverviews)
                {
                    var foundIndex = temporalPatternOverviewList.FindIndex(tp => tp.id == temporalPatternOverview.id);
                    if (foundIndex != -1)
                    {
                        temporalPatternOverviewList[foundIndex] = temporalPatternOverview;
                    }
                }

                DatabaseUtils.SaveDataToNod(temporalPatternOverviewList, key);
            }
        }

        /// <summary>
        /// Overwrites only patterns that already load from their key, so a pattern with nothing
        /// stored is not created. The loaded value serves only as an existence check.
        /// </summary>
        public void UpdateTemporalPatterns(IEnumerable<TemporalPattern> temporalPatterns)
        {
            foreach (var temporalPattern in temporalPatterns)
            {
                var key = storageKeys.GetTemporalPatternsKey(temporalPattern.id);
                var newTemporalPattern = DatabaseUtils.LoadDataFromNod<TemporalPattern>(key);
                if (newTemporalPattern != null)
                {
                    DatabaseUtils.SaveDataToNod(temporalPattern, key);
                }
            }
        }

        /// <summary>
        /// Removes the first overview matching each id and saves; the pattern entries themselves
        /// are deleted separately by DeleteTemporalPatterns.
        /// </summary>
        public void DeleteTemporalPatternOverviews(IEnumerable<string> temporalPatternIds)
        {
            var key = storageKeys.GetTemporalPatternOverviewsKey();
            var temporalPatternOverviewList = DatabaseUtils.LoadDataFromNod<List<TemporalPatternOverview>>(key);

            if (temporalPatternOverviewList != null)
            {
                foreach (var id in temporalPatternIds)
                {
                    var foundIndex = temporalPatternOverviewList.FindIndex(tp => tp.id == id);
                    if (foundIndex != -1)
                    {
                        temporalPatternOverviewList.RemoveAt(foundIndex);
                    }
                }

                DatabaseUtils.SaveDataToNod(temporalPatternOverviewList, key);
            }
        }

        /// <summary>
        /// Deletes a pattern's key only when something loads from it; ids with nothing stored are
        /// skipped.
        /// </summary>
        public void DeleteTemporalPatterns(IEnumerable<string> temporalPatternIds)
        {
            foreach (var temporalPatternId in temporalPatternIds)
            {
                var key = storageKeys.GetTemporalPatternsKey(temporalPatternId);
                var temporalPattern = DatabaseUtils.LoadDataFromNod<TemporalPattern>(key);

                if (temporalPattern != null)
                {
                    DatabaseUtils.DeleteDataInNod(key);
                }
            }
        }
    }
}
