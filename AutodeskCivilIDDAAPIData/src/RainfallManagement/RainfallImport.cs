/*
 * Turns a JSON rainfall export into rainfall sets and custom temporal patterns and writes them to
 * the rainfall repository. The import entry point can first run the text through the migration
 * chain. DeserializeData then parses the JSON by hand into typed rainfall objects plus a metadata
 * object. BuildRainfallData maps those onto repository inputs, looking up labels and analysis
 * flags in the metadata by id. The resulting lists either replace all stored data or are merged
 * with it, and every parse or mapping failure surfaces as RainfallImportException.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;
using Autodesk.Civil.IDDA.API.Data.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{
    /// <summary>
    /// Holds no state besides the repository, so one instance can run several imports; every helper
    /// method is static and works only on its arguments.
    /// </summary>
    public class RainfallImport : IRainfallImport
    {
        /// <summary>
        /// Repository that every read, delete, create and update in ImportRainfallSets goes
        /// through; set once by the constructor.
        /// </summary>
        private IRainfallRepository df;

        public RainfallImport(IRainfallRepository rainfallRepository)
        {
            df = rainfallRepository;
        }

        /// <summary>
        /// Treats the text as not yet migrated, so it goes through the migration chain before it is
        /// parsed.
        /// </summary>
        public void ImportRainfallSets(string rainfallData, bool overwriteData)
        {
            ImportRainfallSets(rainfallData, overwriteData, false);
        }

        /// <summary>
        /// With hasMigrated false the text is handed to a freshly created migration object and its
        /// output is parsed; with true it is parsed as given, which lets the migration process
        /// re-import text it has already upgraded without migrating it again. Parsing and mapping
        /// finish before any repository call, so a malformed document throws before stored data is
        /// touched.
        /// </summary>
        public void ImportRainfallSets(string rainfallData, bool overwriteData, bool hasMigrated)
        {
            (IReadOnlyList<RainfallSetInput> rainfallSets, IReadOnlyList<TemporalPattern> customDistributions) =
                BuildRainfallData(hasMigrated ? rainfallData : RainfallMigrationFactory.Create().MigrateRainfallData(rainfallData));

            // Overwrite mode wipes the store and recreates everything from the import, then
            // returns early, skipping the update calls at the end of the method.
            if (overwriteData)
            {
                df.DeleteAllRainfallData();

                df.CreateRainfallSets(rainfallSets);
                df.CreateTemporalPatterns(customDistributions);
                return;
            }
            else
            {
                // Merge mode: an incoming set whose id is already stored is not created again;
                // only sets with new ids are created here.
                var existingRainfallSets = df.GetRainfallSets();
                var existingRainfallIds = new HashSet<string>(existingRainfallSets.Select(x => x.id));
                var rainfallSetsToCreate = rainfallSets.Where(x => !existingRainfallIds.Contains(x.id)).ToList();
                // Labels of stored sets; a new set whose label matches one of them gets a unique
                // label, and each renamed label is added here so later renames avoid it too.
                var existingRainfallLabels = new HashSet<string>(existingRainfallSets.Select(x => x.rainfallLabel));

                foreach (var rainfallSet in rainfallSetsToCreate)
                {
                    // The loop changes the same objects held in rainfallSets, so a renamed label
                    // also reaches UpdateRainfallSets below.
                    if (existingRainfallLabels.Contains(rainfallSet.rainfallLabel))
                    {
                        rainfallSet.rainfallLabel = LabelUtils.GetUniqueLabel(rainfallSet.rainfallLabel, existingRainfallLabels, 126);
                        existingRainfallLabels.Add(rainfallSet.rainfallLabel);
                    }
                }

                // Skips the repository call when every incoming id already exists.
                if (rainfallSetsToCreate.Count > 0)
                {
                    df.CreateRainfallSets(rainfallSetsToCreate);
                }

                // Custom distributions are merged like rainfall sets: new ids are created, stored
                // ids are left for the update step, and labels that clash with stored patterns are
                // renamed.
                var existingCustomDistributions = df.GetAllTemporalPatterns();
                var existingCustomDistIds = new HashSet<string>(existingCustomDistributions.Select(x => x.id));
                var customDistributionsToCreate = customDistributions.Where(x => !existingCustomDistIds.Contains(x.id)).ToList();
                var existingCustomDistLabels = new HashSet<string>(existingCustomDistributions.Select(x => x.label));

                foreach (var customDist in customDistributionsToCreate)
                {
                    if (existingCustomDistLabels.Contains(customDist.label))
                    {
                        customDist.label = LabelUtils.GetUniqueLabel(customDist.label, existingCustomDistLabels, 126);
                        existingCustomDistLabels.Add(customDist.label);
                    }
                }

                if (customDistributionsToCreate.Count > 0)
                {
                    df.CreateTemporalPatterns(customDistributionsToCreate);
                }
            }

            // Reached only in merge mode, with the complete incoming lists, so entries whose id
            // was already stored reach the repository through these calls, and newly created
            // entries are passed again as well.
            df.UpdateRainfallSets(rainfallSets);
            df.UpdateTemporalPatterns(customDistributions);
        }

        /// <summary>
        /// Maps each parsed rainfall and custom distribution to its repository input; any exception
        /// while mapping, such as a metadata key that is not present, is replaced by
        /// RainfallImportException, so callers see one exception type.
        /// </summary>
        private static Tuple<IReadOnlyList<RainfallSetInput>, IReadOnlyList<TemporalPattern>> BuildRainfallData(string rainfallData)
        {
            (RainfallExportFormat2025_06_13 rainfallExportFormat, RainfallExportMetadata2025_06_13 metadata) =
                DeserializeData(rainfallData);

            try
            {
                var rainfallSets = rainfallExportFormat.rainfalls
                    .Select(rainfall => BuildRainfall(rainfall, metadata))
                    .ToList();

                var customDistributions = rainfallExportFormat.customDistributions
                    .Select(cd => BuildCustomDistribution(cd, metadata))
                    .ToList();

                return Tuple.Create((IReadOnlyList<RainfallSetInput>)rainfallSets, (IReadOnlyList<TemporalPattern>)customDistributions);
            }
            catch (Exception)
            {
                throw new RainfallImportException();
            }
        }

        /// <summary>
        /// Chooses the mapping by the concrete rainfall type that DeserializeData produced. Each
        /// branch looks up the set's metadata by its Guid, keeps that Guid as the set id and the
        /// type id as rainfallType, and builds one event per storm detail.
        /// </summary>
        private static RainfallSetInput BuildRainfall(
            Autodesk_aec_water_baseRainfall_1_0_0_infoObj rainfall,
            RainfallExportMetadata2025_06_13 metadata)
        {
            switch (rainfall)
            {
                case Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj knownRain:
                    {
                        // Indexer lookup: a rainfall whose Guid is not a key in the metadata
                        // throws KeyNotFoundException, which BuildRainfallData turns into
                        // RainfallImportException.
                        var rainfallMetadata = metadata.rainfalls[knownRain.Value.Guid];
                        var events = knownRain.Value.StormDetails
                            .Select(stormDetail =>
                            {
                                var eventMetadata = GetEventMetadata(rainfallMetadata, stormDetail.Guid);
                                // Each event gets a new id of 32 uppercase hex digits with no
                                // hyphens (the N format), so event ids from the file are not kept;
                                // the storm detail Guid only selects the event metadata. The
                                // increase-rainfall detail starts disabled with a value of zero
                                // and its own new Guid.
                                return new RainfallEventInput
                                {
                                    id = Guid.NewGuid().ToString("N").ToUpper(),
                                    stormDetail = new StormDetail
                                    {
                                        useInAnalysis = eventMetadata.useInAnalysis,
                                        stormDetail = stormDetail
                                    },
                                    eventLabel = eventMetadata.eventLabel,
                                    increaseRainfall = new IncreaseRainfallDetail
                                    {
                                        useInAnalysis = false,
                                        increaseRainfall = new Autodesk_aec_water_rainfall_increaseRainfall_1_0_0
                                        {
                                            Guid = Guid.NewGuid().ToString("N").ToUpper(),
                                            IncreaseRainfallValue = 0.00
                                        }
                                    }
                                };
                            })
                            .ToList();

                        return new RainfallSetInput
                        {
                            id = knownRain.Value.Guid,
                            rainfallLabel = knownRain.Value.Label,
                            rainfallType = rainfall.Typeid,
                            rainfallEvents = events
                        };
                    }
                // Same mapping as the known-rainfall branch, including the disabled zero-valued
                // increase-rainfall detail.
                case Autodesk_aec_water_distributionBasedRainfall_1_0_0_infoObj distributionRain:
                    {
                        var rainfallMetadata = metadata.rainfalls[distributionRain.Value.Guid];
                        var events = distributionRain.Value.StormDetails
                            .Select(stormDetail =>
                            {
                                var eventMetadata = GetEventMetadata(rainfallMetadata, stormDetail.Guid);
                                return new RainfallEventInput
                                {
                                    id = Guid.NewGuid().ToString("N").ToUpper(),
                                    stormDetail = new StormDetail
                                    {
                                        useInAnalysis = eventMetadata.useInAnalysis,
                                        stormDetail = stormDetail
                                    },
                                    eventLabel = eventMetadata.eventLabel,
                                    increaseRainfall = new IncreaseRainfallDetail
                                    {
                                        useInAnalysis = false,
                                        increaseRainfall = new Autodesk_aec_water_rainfall_increaseRainfall_1_0_0
                                        {
                                            Guid = Guid.NewGuid().ToString("N").ToUpper(),
                                            IncreaseRainfallValue = 0.00
                                        }
                                    }
                                };
                            })
                            .ToList();

                        return new RainfallSetInput
                        {
                            id = distributionRain.Value.Guid,
                            rainfallLabel = distributionRain.Value.Label,
                            rainfallType = rainfall.Typeid,
                            rainfallEvents = events
                        };
                    }
                case Autodesk_aec_water_rainfall_idf_1_0_0_infoObj idfRain:
                    {
                        var rainfallMetadata = metadata.rainfalls[idfRain.Value.Guid];
                        var events = idfRain.Value.StormDetails
                                .Select(stormDetail =>
                                {
                                    var eventMetadata = GetEventMetadata(rainfallMetadata, stormDetail.Guid);
                                    // Unlike the other two branches, these events get no
                                    // increase-rainfall detail, so that property keeps its
                                    // default.
                                    return new RainfallEventInput
                                    {
                                        id = Guid.NewGuid().ToString("N").ToUpper(),
                                        stormDetail = new StormDetail
                                        {
                                            useInAnalysis = eventMetadata.useInAnalysis,
                                            stormDetail = stormDetail
                                        },
                                        eventLabel = eventMetadata.eventLabel
                                    };
                                })
                                .ToList();

                        return new RainfallSetInput
                        {
                            id = idfRain.Value.Guid,
                            rainfallLabel = idfRain.Value.Label,
                            rainfallType = rainfall.Typeid,
                            rainfallEvents = events
                        };
                    }
                // Reached only if DeserializeData produced a type that none of the cases above
                // handles.
                default:
                    throw new RainfallImportException();
            }
        }

        /// <summary>
        /// The dictionary key is the pattern id and selects its metadata entry, which supplies
        /// label and rainfall; profileType and timeRains come from the pattern itself. An id not
        /// present in the metadata throws KeyNotFoundException.
        /// </summary>
        private static TemporalPattern BuildCustomDistribution(
            KeyValuePair<string, Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0> customDistribution,
            RainfallExportMetadata2025_06_13 metadata)
        {
            var distribution = customDistribution.Value;
            var id = customDistribution.Key;

            return new TemporalPattern
            {
                id = id,
                label = metadata.customDistributions[id].label,
                profileType = distribution.ProfileType,
                timeRains = distribution.TimeRains,
                rainfall = metadata.customDistributions[id].rainfall,
            };
        }

        /// <summary>
        /// Returns the metadata of one storm event, throwing RainfallImportException rather than
        /// KeyNotFoundException when the event id is not listed for its rainfall.
        /// </summary>
        private static RainfallEventMetadata0 GetEventMetadata(RainfallMetadata0 metadata, string eventId)
        {
            if (!metadata.events.ContainsKey(eventId))
            {
                throw new RainfallImportException();
            }

            return metadata.events[eventId];
        }

        /// <summary>
        /// Reads the export through JObject so each rainfall element can be deserialized into the
        /// class chosen by its $typeid property. Rainfalls and metadata are required and custom
        /// distributions are optional; every failure, including invalid JSON, is rethrown as
        /// RainfallImportException.
        /// </summary>
        private static Tuple<RainfallExportFormat2025_06_13, RainfallExportMetadata2025_06_13> DeserializeData(string rainfallData)
        {
            try
            {
                var rainfallExportFormat = new RainfallExportFormat2025_06_13();
                var exportObj = Newtonsoft.Json.Linq.JObject.Parse(rainfallData);

                #region Deserialize Rainfalls
                // The rainfalls property must be an array; if it is absent the cast yields null
                // and the foreach throws, which the catch below converts.
                var rainfalls = (Newtonsoft.Json.Linq.JArray)exportObj["rainfalls"]!;
                foreach (var rainfall in rainfalls)
                {
                    // A missing $typeid gives null, which matches no case and falls to the default
                    // branch.
                    var typeId = rainfall["$typeid"]?.ToString();
                    // Each element is written back to text and deserialized again with JsonConvert
                    // into the typed class.
                    var rainfallString = rainfall.ToString() ?? throw new RainfallImportException();

                    switch (typeId)
                    {
                        case "autodesk.aec.water:rainfall.knownRainfall-1.0.0":
                            {
                                var knownRainfall = JsonConvert.DeserializeObject<Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj>(rainfallString) ?? throw new RainfallImportException();
                                rainfallExportFormat.rainfalls.Add(knownRainfall);
                            }
                            break;
                        case "autodesk.aec.water:distributionBasedRainfall-1.0.0":
                            {
                                var distributionBasedRainfall = JsonConvert.DeserializeObject<Autodesk_aec_water_distributionBasedRainfall_1_0_0_infoObj>(rainfallString);
                                if (distributionBasedRainfall == null)
                                {
                                    throw new RainfallImportException();
                                }
                                rainfallExportFormat.rainfalls.Add(distributionBasedRainfall);
                            }
                            break;
                        case "autodesk.aec.water:rainfall.idf-1.0.0":
                            {
                                var intensityDurationFrequency = JsonConvert.DeserializeObject<Autodesk_aec_water_rainfall_idf_1_0_0_infoObj>(rainfallString);
                                if (intensityDurationFrequency == null)
                                {
                                    throw new RainfallImportException();
                                }
                                rainfallExportFormat.rainfalls.Add(intensityDurationFrequency);
                            }
                            break;
                        // Any other type id aborts the whole import instead of skipping that
                        // element.
                        default:
                            throw new RainfallImportException();
                    }
                }
                #endregion

                #region Deserialize Custom Distributions
                // When the property is absent the cast gives null, and customDistributions keeps
                // whatever value the format object was constructed with.
                var customDistributions = (Newtonsoft.Json.Linq.JObject)exportObj["customDistributions"]!;
                if (customDistributions != null)
                {
                    rainfallExportFormat.customDistributions = customDistributions.Properties()
                    .ToDictionary(
                        prop => prop.Name,
                        prop => JsonConvert.DeserializeObject<Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0>(prop.Value.ToString()) ?? throw new RainfallImportException()
                    );
                }
                #endregion

                #region Deserialize Metadata
                // Metadata is mandatory because labels, event flags and pattern details are later
                // looked up in it by id.
                var metadata = exportObj["metadata"]?.ToString();
                if (metadata == null)
                {
                    throw new RainfallImportException();
                }

                var metadataObj = JsonConvert.DeserializeObject<RainfallExportMetadata2025_06_13>(metadata) ?? throw new RainfallImportException();
                #endregion

                return Tuple.Create(rainfallExportFormat, metadataObj);
            }
            catch (Exception)
            {
                throw new RainfallImportException();
            }
        }
    }

    /// <summary>
    /// Wires an import to the repository returned by RainfallRepositoryFactory.
    /// </summary>
    public static class RainfallImportFactory
    {
        public static IRainfallImport Create()
        {
            return new RainfallImport(Repository.RainfallRepositoryFactory.Create());
        }
    }
}
