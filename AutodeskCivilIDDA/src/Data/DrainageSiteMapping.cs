/*
 * Converts an in-memory drainage site into the IDDA input payload and serializes it as JSON.
 * ConvertToAPSJsonPayload drives the work. It turns each drainage network into a drainage system,
 * splitting multi-slope channels into segments and adding a bypass dummy node where manholes need
 * one. It then attaches the analysis criteria, the repository's temporal patterns and the selected
 * rainfall sets, filtered by the runoff methodology of the first system's inflows. ToApsJsonText
 * nests the result under an "input" key and serializes it with IdfConvertor, which sets the JSON
 * layout of IDF storm details. The conversion reads the shared MultiSlopeDictionary and replaces
 * each network's connection and structure lists, so the source site is changed by the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;
using Autodesk.Civil.IDDA.Data.Utils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Hec22 = Autodesk.Civil.IDDA.API.Data.AnalysisModel.Hec22;


namespace Autodesk.Civil.IDDA.Data
{
    /// <summary>
    /// Holds only static members, so nothing is kept between calls apart from what the repositories
    /// and MultiSlopeDictionary hold.
    /// </summary>
    public class DrainageSiteMapping
    {
        /// <summary>
        /// Builds the payload and returns it as JSON text of the form {"input": {...}}. Any
        /// exception from ConvertToAPSJsonPayload propagates to the caller, such as an unsupported
        /// rainfall type, an unknown SWMM option or a site with no networks, and no text is
        /// produced.
        /// </summary>
        public static string ToApsJsonText(DrainageSite drainageSite)
        {
            InputTopClass apsJson = ConvertToAPSJsonPayload(drainageSite);
            // Null properties are left out of the whole payload, which is why an empty
            // temporal-pattern map is replaced by null before serialization. The converter list
            // routes every IDF storm detail through IdfConvertor instead of default property
            // serialization.
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                Converters =
                {
                    new IdfConvertor()
                }
            };
            // The one-entry dictionary makes "input" the only key of the top-level JSON object.
            var apsJsonText = JsonConvert.SerializeObject(new Dictionary<string, InputTopClass> { { "input", apsJson } },
                settings);
            return apsJsonText;
        }
        /// <summary>
        /// Builds a request body that refers to an earlier validation by id instead of sending the
        /// site itself. For a validationId of "v1" the result is {"input":{"validationId":"v1"}}.
        /// No conversion or repository access takes place.
        /// </summary>
        public static string ToAPSReferenceText(string validationId)
        {
            var json = new Dictionary<string, Dictionary<string, string>>
            {
                { "input", new Dictionary<string, string> { { "validationId", validationId } } }
            };
            JsonSerializerSettings config = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            };
            return JsonConvert.SerializeObject(json, config);
        }

        /// <summary>
        /// Json.NET converter for IDF storm details. Reading accepts either spelling of the
        /// durations property. Writing emits three properties in a set order and nothing else.
        /// </summary>
        public class IdfConvertor : JsonConverter
        {
            /// <summary>
            /// The comparison is on the exact type, so types derived from the IDF storm detail are
            /// not routed to this converter.
            /// </summary>
            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0);
            }
            public override object ReadJson(
                        JsonReader reader,
                        Type objectType,
                        object existingValue,
                        JsonSerializer serializer)
            {
                // The whole object is loaded into a JObject so that a property can be renamed
                // before it is bound.
                JObject jo = JObject.Load(reader);
                // Input that uses "durationIntensities" is copied to "durationIntensitys", the
                // spelling this converter also writes. When both keys are present, the existing
                // "durationIntensitys" value is kept and the other key is ignored.
                if (jo["durationIntensities"] != null && jo["durationIntensitys"] == null)
                {
                    jo["durationIntensitys"] = jo["durationIntensities"];
                }
                // The patched object is bound to the IDF storm detail type with the caller's
                // serializer, so its settings also apply to nested values.
                return jo.ToObject<Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0>(serializer);
            }
            public override void WriteJson(
                JsonWriter writer,
                object value,
                JsonSerializer serializer)
            {
                // Output for an IDF detail is {"returnPeriod":..., "durationIntensitys":[...],
                // "guid":...}. Any other property the detail carries is not written.
                if (value is Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0 idfDetail)
                {
                    // Write base fields first
                    writer.WriteStartObject();
                    // Written directly on the writer, so NullValueHandling.Ignore does not apply
                    // here; a missing return period appears as an explicit null.
                    writer.WritePropertyName("returnPeriod");
                    writer.WriteValue(idfDetail.ReturnPeriod);

                    // Write remaining fields using default serialization
                    writer.WritePropertyName("durationIntensitys");
                    // The duration list goes through the serializer, so its elements get the same
                    // settings and converters as the rest of the payload.
                    serializer.Serialize(writer, idfDetail.DurationIntensitys);

                    // idfDetail is non-null inside this pattern match, so this test passes for
                    // every detail and guid is always the last property written.
                    if (idfDetail is Autodesk_aec_water_rainfall_baseStormDetail_1_0_0 || idfDetail is object)
                    {
                        writer.WritePropertyName("guid");
                        writer.WriteValue(idfDetail.Guid);
                    }

                    writer.WriteEndObject();
                    return;
                }

                // Fallback to the default serializer for non-custom types
                serializer.Serialize(writer, value);
            }
        }

        /// <summary>
        /// Builds the payload object: one drainage system per network, then the analysis criteria
        /// with temporal patterns and rainfalls attached. Both repositories are created on each
        /// call, so the result reflects their contents at that moment. With no drainage networks,
        /// the First() call on the drainage systems below throws InvalidOperationException.
        /// </summary>
        public static InputTopClass ConvertToAPSJsonPayload(DrainageSite drainageSite)
        {
            InputTopClass apsJson = new InputTopClass();
            Autodesk_aec_water_payload_idda_input_1_0_1 apsJson_input = apsJson.Value;
            apsJson_input.Name = "IDDA input json";

            // Networks are converted before the rainfall step because the runoff methodology is
            // read from the converted inflows. During this call each network's connection and
            // structure lists in drainageSite are replaced by their multi-slope split versions.
            convertDrainageNetworks(drainageSite.drainageNetworks, apsJson_input.DrainageSystems);
            // The temporal patterns and rainfalls below are written onto this criteria object. A
            // null analysisCriteria therefore throws NullReferenceException at the first of those
            // assignments.
            apsJson_input.AnalysisCriteria = drainageSite.analysisCriteria;

            IRainfallRepository repo = RainfallRepositoryFactory.Create();
            IAnalysisCriteriaRepository analysisCriteriaRepo = AnalysisCriteriaRepositoryFactory.Create();

            // Patterns are keyed by repository id, and two patterns with the same id make
            // ToDictionary throw ArgumentException. Only timeRains and profileType are carried
            // into the payload.
            IDictionary<string, Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0> temporalPatterns = repo.GetAllTemporalPatterns().ToDictionary(
                            temporalPattern => temporalPattern.id,
                            temporalPattern => new Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0
                            {
                                TimeRains = temporalPattern.timeRains,
                                ProfileType = temporalPattern.profileType
                            });
            // An empty map is stored as null so that, with null values ignored during
            // serialization, the property is left out of the JSON instead of appearing as an empty
            // object.
            if (temporalPatterns.Count > 0) {
               apsJson_input.AnalysisCriteria.WaterAnalysisCriteria.TemporalPatterns = temporalPatterns;
            } else {
               apsJson_input.AnalysisCriteria.WaterAnalysisCriteria.TemporalPatterns = null;
            }

            // The stored rainfall selection decides which rainfall sets the repository returns for
            // the filtering below.
            var selectedRaifalls = analysisCriteriaRepo.GetRainfallSelection();
            var rainfallData = repo.GetRainfallSets(selectedRaifalls);
            // Only the inflows of the first drainage system decide the methodology, even when the
            // site has several networks.
            var runoffMethodology = RunoffMethodologyUtils.GetMethodologies(apsJson_input.DrainageSystems.First().Value.Inflows.Values);
    
            // Static catchments keep only IDF sets. Dynamic catchments keep known and
            // distribution-based sets. Any other state keeps every supported type and throws on an
            // unknown one. Example: for one IDF set and one known-rainfall set, the static case
            // yields one entry, the dynamic case yields one, and the remaining case yields two.
            if (runoffMethodology.state == RunoffStateEnum.StaticCatchments) {
                apsJson_input.AnalysisCriteria.WaterAnalysisCriteria.Rainfalls = parseStaticRainfalls(rainfallData);     
            } else if (runoffMethodology.state == RunoffStateEnum.DynamicCatchments) { 
                apsJson_input.AnalysisCriteria.WaterAnalysisCriteria.Rainfalls = parseDynamicRainfalls(rainfallData);
            } else {
                apsJson_input.AnalysisCriteria.WaterAnalysisCriteria.Rainfalls = parseAllRainfalls(rainfallData);
            }
            return apsJson;
        }
        /// <summary>
        /// Keeps known and distribution-based rainfall sets and drops every other type, including
        /// IDF, without error, so the result may be empty. The input is materialized once with
        /// ToList before the loop.
        /// </summary>
        private static List<Autodesk_aec_water_baseRainfall_1_0_0_infoObj> parseDynamicRainfalls(IEnumerable<RainfallSetOutput> RainfallSetOutputs)
        {
            var rainfalls = new List<Autodesk_aec_water_baseRainfall_1_0_0_infoObj>();        
            foreach(var rainfallSetOutput in RainfallSetOutputs.ToList()){
                switch(rainfallSetOutput.rainfallType) {
                    // Both type identifiers are treated alike and go to the same known-rainfall
                    // parser.
                    case "autodesk.aec.water:rainfall.knownRainfall-1.0.0":
                    case "autodesk.aec.water:rainfall.knownRainfall.rainfall-1.0.0":
                        rainfalls.Add(parseKnownRainfall(rainfallSetOutput));
                    break;
                    case "autodesk.aec.water:distributionBasedRainfall-1.0.0":
                        rainfalls.Add(parseDistributionBasedRainfall(rainfallSetOutput));
                    break;
                    default:
                    break;
                }
            };
            return rainfalls;
        }
        /// <summary>
        /// Keeps only sets whose type is the IDF identifier. Everything else is skipped, so a
        /// selection holding no IDF set yields an empty rainfall list.
        /// </summary>
        private static List<Autodesk_aec_water_baseRainfall_1_0_0_infoObj> parseStaticRainfalls(IEnumerable<RainfallSetOutput> RainfallSetOutputs)
        {
            var rainfalls = new List<Autodesk_aec_water_baseRainfall_1_0_0_infoObj>();        
            foreach(var rainfallSetOutput in RainfallSetOutputs.ToList()){
                if(rainfallSetOutput.rainfallType == "autodesk.aec.water:rainfall.idf-1.0.0") {
                        rainfalls.Add(parseIDFRainfall(rainfallSetOutput));
                };
            };
            return rainfalls;
        }
        /// <summary>
        /// Accepts IDF, known and distribution-based sets. Any other rainfallType, including null,
        /// throws NotSupportedException, which ends the whole payload build.
        /// </summary>
        private static List<Autodesk_aec_water_baseRainfall_1_0_0_infoObj> parseAllRainfalls(IEnumerable<RainfallSetOutput> RainfallSetOutputs)
        {
            var rainfalls = new List<Autodesk_aec_water_baseRainfall_1_0_0_infoObj>();
            foreach(var rainfallSetOutput in RainfallSetOutputs.ToList()){
                switch(rainfallSetOutput.rainfallType) {
                    case "autodesk.aec.water:rainfall.idf-1.0.0":
                        rainfalls.Add(parseIDFRainfall(rainfallSetOutput));
                    break;
                    case "autodesk.aec.water:rainfall.knownRainfall-1.0.0":
                    case "autodesk.aec.water:rainfall.knownRainfall.rainfall-1.0.0":
                        rainfalls.Add(parseKnownRainfall(rainfallSetOutput));
                    break;
                    case "autodesk.aec.water:distributionBasedRainfall-1.0.0":
                    rainfalls.Add(parseDistributionBasedRainfall(rainfallSetOutput));
                    break;
                    default:
                        throw new NotSupportedException("Invalid rainfall");
                }
            };
            return rainfalls;
        }
        /// <summary>
        /// Wraps one known-rainfall set in its infoObj. The set id is used for both Guid and
        /// VersionGUID, and the label is copied unchanged.
        /// </summary>
        private static Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj parseKnownRainfall(RainfallSetOutput rainfallSetOutput) {
            var knownRainfallParent = new Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj();
            // Events are first reduced to one per distinct stormDetail wrapper. Only wrappers
            // marked useInAnalysis whose inner detail is a known-rainfall storm detail remain.
            // Example: three events, two sharing a used wrapper and one with an unused wrapper,
            // yield a single storm detail.
            var knownRainfall = new Autodesk_aec_water_rainfall_knownRainfall_1_0_0 {
                Guid = rainfallSetOutput.id,
                VersionGUID = rainfallSetOutput.id,
                Label = rainfallSetOutput.rainfallLabel,
                StormDetails = rainfallSetOutput.rainfallEvents.DistinctBy(x => x.stormDetail)
                    .Where(x => x.stormDetail.useInAnalysis && x.stormDetail.stormDetail is Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0)
                    .Select(x => x.stormDetail.stormDetail as Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0)
                    .Where(x => x != null)
                    .ToList(),
                IncreaseRainfalls = new List<Autodesk_aec_water_rainfall_increaseRainfall_1_0_0>{new(){
                    // A single increase entry of 0 is attached under a freshly generated GUID, so
                    // two conversions of the same set produce different ids here.
                    Guid = Guid.NewGuid().ToString(),
                    IncreaseRainfallValue = 0

                }}, 
            };

            knownRainfallParent.Value =knownRainfall;
            return knownRainfallParent;
        }
        /// <summary>
        /// Same mapping as parseKnownRainfall, but only distribution-based storm details pass the
        /// type filter. A set whose events carry other detail types ends up with an empty
        /// StormDetails list.
        /// </summary>
        private static Autodesk_aec_water_distributionBasedRainfall_1_0_0_infoObj parseDistributionBasedRainfall(RainfallSetOutput rainfallSetOutput) {
            var distributionBasedRainfallParent = new Autodesk_aec_water_distributionBasedRainfall_1_0_0_infoObj();
            var distributionBasedRainfall = new Autodesk_aec_water_distributionBasedRainfall_1_0_0 {
                Guid = rainfallSetOutput.id,
                VersionGUID = rainfallSetOutput.id,
                Label = rainfallSetOutput.rainfallLabel,
                StormDetails = rainfallSetOutput.rainfallEvents.DistinctBy(x => x.stormDetail)
                    .Where(x => x.stormDetail.useInAnalysis && x.stormDetail.stormDetail is Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0)
                    .Select(x => x.stormDetail.stormDetail as Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0)
                    .Where(x => x != null)
                    .ToList(),
                IncreaseRainfalls = new List<Autodesk_aec_water_rainfall_increaseRainfall_1_0_0>{new(){
                    // As for known rainfall, the only increase entry has value 0 and a new random
                    // GUID.
                    Guid = Guid.NewGuid().ToString(),
                    IncreaseRainfallValue = 0

                }}, 
            };

            distributionBasedRainfallParent.Value = distributionBasedRainfall;
            return distributionBasedRainfallParent;
        }
        /// <summary>
        /// IDF sets use the same de-duplication and useInAnalysis filter but get no
        /// IncreaseRainfalls entry. Their storm details are later serialized through IdfConvertor.
        /// </summary>
        private static Autodesk_aec_water_rainfall_idf_1_0_0_infoObj parseIDFRainfall(RainfallSetOutput rainfallSetOutput) {
            var idfRainfallParent = new Autodesk_aec_water_rainfall_idf_1_0_0_infoObj();
            var idfRainfall = new Autodesk_aec_water_rainfall_idf_1_0_0 {
                Guid = rainfallSetOutput.id,
                VersionGUID = rainfallSetOutput.id,
                Label = rainfallSetOutput.rainfallLabel,
                StormDetails = rainfallSetOutput.rainfallEvents.DistinctBy(x => x.stormDetail)
                    .Where(x => x.stormDetail.useInAnalysis && x.stormDetail.stormDetail is Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0)
                    .Select(x => x.stormDetail.stormDetail as Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0)
                    .Where(x => x != null)
                    .ToList()
            };
            
            idfRainfallParent.Value = idfRainfall;
            return idfRainfallParent;
        }

        /// <summary>
        /// Converts each network into a drainage system keyed by the network guid, and a repeated
        /// guid makes Add throw ArgumentException. The steps run in a set order. Multi-slope
        /// channels are split first so the converters see the segments and virtual nodes. Bypass
        /// connections are added last because they scan the structures already converted.
        /// </summary>
        private static void convertDrainageNetworks(List<DrainageNetwork> drainageSite_drainageNetworks, IDictionary<string, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0> apsJson_DrainageSystems)
        {
            drainageSite_drainageNetworks.ForEach(drainageNetwork =>
            {
                Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 drainageSystem = new Autodesk_aec_water_payload_idda_drainageSystem_1_0_0();
                apsJson_DrainageSystems.Add(drainageNetwork.guid, drainageSystem);

                // Storm water controls are passed in so that the split can find the downstream
                // inlet when a channel ends at a pond or tank.
                var (connectionsTemp, structuresTemp) = parseConnectionsForMultiSlope(drainageNetwork.connections, drainageNetwork.structures, drainageNetwork.stormWaterControls);
                // The network's own lists are replaced. A second conversion of the same site does
                // not split again, because the segments have hasMultiSlope cleared and the virtual
                // nodes are already in the structure list.
                drainageNetwork.connections = connectionsTemp;
                drainageNetwork.structures = structuresTemp;
            
                convertDrainageNetworkConnections(drainageNetwork.connections, drainageSystem.Connections);
                convertDrainageNetworkStructures(drainageNetwork.structures, drainageSystem.Structures);
                convertDrainageNetworkInflows(drainageNetwork.inflows, drainageSystem.Inflows);
                convertDrainageNetworkStormWaterControls(drainageNetwork.stormWaterControls, drainageSystem.StormWaterControls);
                createBypassConnections(drainageSystem.Structures, drainageSystem.Connections);
            });
        }
        /// <summary>
        /// Replaces each multi-slope channel by a chain of channel segments joined through virtual
        /// structures and returns new lists. Connections keep their order, with a channel's
        /// segments in its place. The structures list is a shallow copy of the input plus the
        /// virtual nodes, and existing inlet objects are edited in place. A multi-slope channel
        /// with no entry in MultiSlopeDictionary, or with an empty segment list, is kept unchanged.
        /// </summary>
        private static (List<Connection>,List<BaseNode>) parseConnectionsForMultiSlope(List<Connection> connections, List<BaseNode> structures, List<BaseNode> swcs)
        {
            var updatedConnections = new List<Connection>();
            var updatedStructures = structures.ToList();

            foreach (var connection in connections)
            {
                if (connection is Channel channel && channel.hasMultiSlope)
                {
                    // Segments come from the shared static MultiSlopeDictionary keyed by channel
                    // guid. A missing key leaves multiSlopes null, which keeps the original
                    // channel.
                    MultiSlopeDictionary.channelGuidToMultiSlope.TryGetValue(channel.guid, out var multiSlopes);
                    if (multiSlopes != null)
                    {
                        // Holds the guid of the virtual node created after the previous segment.
                        // Empty means the first segment is being built.
                        string previousGuid = "";
                        for (int i = 0; i < multiSlopes.Count; i++)
                        {
                            var multiSlope = multiSlopes[i];
                            // Each segment starts from the original channel's properties through
                            // CopyPropertiesTo. It then takes its own name, length and start and
                            // end invert levels, and has its multi-slope flag cleared.
                            var newChannel = new Channel(default(Autodesk.AutoCAD.DatabaseServices.ObjectId));
                            channel.CopyPropertiesTo(newChannel);
                            newChannel.name = multiSlope.name;
                            newChannel.hasMultiSlope = false;

                            // The first segment keeps the original channel guid, so references to
                            // the channel from its upstream side still resolve. Later segments use
                            // their own guids. Example: segments A, B, C of channel X become
                            // channels with guids X, B.guid and C.guid.
                            if (i != 0) newChannel.guid = multiSlope.guid;
                            newChannel.length = multiSlope.length;
                            newChannel.usil = multiSlope.startElevation;
                            newChannel.dsil = multiSlope.endElevation;

                            // Example continued: X starts at the channel's start structure, B
                            // starts at virtual node V1, and C starts at V2.
                            if(previousGuid == "") newChannel.startStructure = channel.startStructure;
                            else newChannel.startStructure = previousGuid;

                            // Every segment except the last ends at a new virtual node. That node
                            // has one unrestricted inlet from this segment and one free-discharge
                            // outlet pointing to the next segment's guid. Example: X ends at V1,
                            // whose outlet points to B.guid, and B ends at V2, whose outlet points
                            // to C.guid. The assignment inside the initializer also stores the new
                            // node guid in previousGuid for the next segment.
                            if(multiSlope != multiSlopes.Last()) {
                                var nodeStructureTemp = new BaseStructure(default(Autodesk.AutoCAD.DatabaseServices.ObjectId), false)
                                {
                                    guid = previousGuid = Guid.NewGuid().ToString(),
                                    name = multiSlope.name + " - virtual node",
                                    inletDetails = new List<InletDetail>
                                    {
                                        new InletDetail(default(Autodesk.AutoCAD.DatabaseServices.ObjectId))
                                        {
                                            name = multiSlope.name + " - Inlet",
                                            connectedItemsGUID = new List<string>{newChannel.guid},
                                            capacityDetails = new NoRestriction()
                                        }
                                    },
                                    outletDetails = new List<OutletDetail>
                                    {
                                        new OutletDetail(default(Autodesk.AutoCAD.DatabaseServices.ObjectId))
                                        {
                                            name = multiSlope.name + " - Outlet",
                                            connectedItemGUID = multiSlopes[ i + 1 ].guid,
                                            flowControl = new FreeDischarge()
                                        }
                                    },
                                    isMultiSlopeStructure = true
                                };
                                // Virtual nodes are appended to the structure list so they are
                                // converted with the real structures and tagged as multi-slope
                                // structures there.
                                updatedStructures.Add(nodeStructureTemp);
                                newChannel.endStructure = nodeStructureTemp.guid;
                            } 
                            else {
                                // The last segment ends where the original channel ended.
                                newChannel.endStructure = channel.endStructure;
                               
                                // The downstream inlet that listed the original channel guid is
                                // looked up first among structures, then among storm water
                                // controls. Its reference is then switched to the last segment's
                                // guid. Example: an inlet listing X now lists C.guid. With a
                                // single segment the guid is unchanged, so the entry only moves to
                                // the end of the list. If no such inlet exists, nothing is edited.
                                var inlet = updatedStructures.Find(s => s.guid == channel.endStructure)?.inletDetails?.Find(i => i.connectedItemsGUID.Contains(channel.guid));
                                if(inlet == null){
                                    inlet = swcs.Find(s => s.guid == channel.endStructure)?.inletDetails?.Find(i => i.connectedItemsGUID.Contains(channel.guid));
                                }
                               
                                if(inlet != null){
                                    inlet.connectedItemsGUID.Remove(channel.guid);
                                    inlet.connectedItemsGUID.Add(newChannel.guid);
                                }
                            }
                            updatedConnections.Add(newChannel);
                        }
                        // An empty segment list produces no segments, so the original channel is
                        // kept.
                        if (multiSlopes.Count == 0) updatedConnections.Add(connection);
                    }
                    else updatedConnections.Add(connection);
                }
                else
                {
                    updatedConnections.Add(connection);
                }
            }
            return (updatedConnections, updatedStructures);
        }
        //This function will create new DummyNode and connection and add them to the aps_json file.
        private static void createBypassConnections(IDictionary<string, Autodesk_aec_water_payload_elementSpec_structure_1_0_0> drainageSystem_Structure_elements, IDictionary<string, Autodesk_aec_water_payload_elementSpec_connection_1_0_0> drainageSystem_Connection_elements)
        {
            //List of Hec22 Objects which have bypass connection
            var hec22_Objects_with_bypass_connection = drainageSystem_Structure_elements.Values
                                                       .Select(s => (s.Id, (s.WaterStructure as Autodesk_aec_water_component_manhole_1_0_0_infoObj)?.Value?.Hec22))
                                                       .Where(t => t.Item2 != null && t.Item2.BypassConnectedItemReference != null)
                                                       .ToList();
            
            //No Bypass we will return.
            if(hec22_Objects_with_bypass_connection.Count == 0) return;

            //Create an Object for dummy node
            var bypassDummyNode_Schema = new Autodesk_aec_water_payload_elementSpec_structure_1_0_0(){
                Id = "BypassDummyNode",
                WaterStructure = new Autodesk_aec_water_component_structure_1_0_0_infoObj() {
                    Value = new Autodesk_aec_water_component_structure_1_0_0{
                        Name = "BypassDummyNode", InletDetails = new List<Autodesk_aec_water_inlet_inletDetails_1_0_0>{new Autodesk_aec_water_inlet_inletDetails_1_0_0{
                            // The dummy node has this single inlet, which collects every bypass
                            // connection, and a free-discharge outfall. Its Id is the literal
                            // "BypassDummyNode". Each drainage system gets its own copy, and the
                            // Add below throws if that key is already in the structure dictionary.
                            // Only manholes whose WaterStructure is a manhole infoObj with a
                            // bypass reference cause the node to be created.
                            Name = "DummyInlet",
                            CapacityDetails = new Autodesk_aec_water_inlet_noRestriction_1_0_0_infoObj(),
                            ConnectedItemsReference = new List<Autodesk_data_reference_2_0_0>(),
                            InletReference = new Autodesk_data_reference_2_0_0{ObjectId = { Id = "BypassDummyNode" }}
                        }},
                        OutletDetails = new List<Autodesk_aec_water_outlet_outletDetails_1_0_0>(),
                        OutfallDetail = new Autodesk_aec_water_outfall_freeDischarge_1_0_0_infoObj{Value = new Autodesk_aec_water_outfall_freeDischarge_1_0_0()}
                    }
                }
            };
            
            //Add Dummy node to the drainageSystem 
            drainageSystem_Structure_elements.Add(bypassDummyNode_Schema.Id, bypassDummyNode_Schema);

            //For Each Hec22 Object with BypassConnection.
            foreach (var (hec22_Object_GUID, Hec22_Object) in hec22_Objects_with_bypass_connection)
            {
                //Create a new Bypass Connection
                if (Hec22_Object != null)
                {
                    // Each bypassing manhole gets a fresh connection guid. Example: two manholes
                    // with bypass references yield two connections, both ending at the dummy node,
                    // and the dummy inlet lists both guids.
                    var bypassConnectionGUID = Guid.NewGuid().ToString();
                    // The new connection starts at the manhole's structure Id and ends at the
                    // dummy node.
                    addConnectionBypassDummy(drainageSystem_Connection_elements, bypassConnectionGUID, hec22_Object_GUID, bypassDummyNode_Schema.Id);
                    
                    // The cast holds because the dummy node was built above with a structure
                    // infoObj.
                    var hec22ownerStructureInletDetails = ((Autodesk_aec_water_component_structure_1_0_0_infoObj)bypassDummyNode_Schema.WaterStructure).Value.InletDetails;
                    if (hec22ownerStructureInletDetails != null)
                    {
                        // The first inlet is the only inlet created above, so every bypass
                        // connection is listed on it.
                        hec22ownerStructureInletDetails.ElementAt(0).ConnectedItemsReference.Add(new Autodesk_data_reference_2_0_0{ObjectId = { Id = bypassConnectionGUID }}); 
                    }
                    
                    //Associate Connection with Hec22 Object
                    Hec22_Object.BypassConnectedItemReference = new Autodesk_data_reference_2_0_0{ObjectId = { Id = bypassConnectionGUID }};
                }
            }
        }
        //This function will add the Connection Schema to drainageSystem_Connection_Schemas.
        private static void addConnectionBypassDummy(IDictionary<string, Autodesk_aec_water_payload_elementSpec_connection_1_0_0> drainageSystem_Connection_elements, string connectionGuid, string startJunctionGuid, string dummyNodeGuid)
        {
            Autodesk_aec_water_payload_elementSpec_connection_1_0_0 connection = new Autodesk_aec_water_payload_elementSpec_connection_1_0_0();
            // The entry is added before it is filled in. A guid already present makes Add throw.
            drainageSystem_Connection_elements.Add( connectionGuid, connection );
            // Bypass links are plain connections, not hydraulic ones, so they carry no cross
            // section, losses or roughness. The name is the connection guid and the length is a
            // constant 10.
            Autodesk_aec_water_component_connection_1_0_0_infoObj waterConnection = new Autodesk_aec_water_component_connection_1_0_0_infoObj
            {
                Value = new Autodesk_aec_water_component_connection_1_0_0
                {
                    Name = connectionGuid,
                    StartStructureReference = new Autodesk_data_reference_2_0_0{ ObjectId = { Id = startJunctionGuid } },
                    EndStructureReference = new Autodesk_data_reference_2_0_0{ ObjectId = { Id = dummyNodeGuid } },
                    Length = 10
                }
            };
            connection.WaterConnection = waterConnection;
            connection.Id = connectionGuid;
        }

        /// <summary>
        /// Each source connection becomes a hydraulic connection keyed by its guid, and duplicates
        /// throw on Add. Losses, barrel count, invert levels and length are copied directly.
        /// Roughness becomes a Manning's coefficient, and the cross section is chosen by its
        /// runtime type.
        /// </summary>
        private static void convertDrainageNetworkConnections(List<Connection> drainageNetwork_connections, IDictionary<string, Autodesk_aec_water_payload_elementSpec_connection_1_0_0> drainageSystem_Connection_elements)
        {
            drainageNetwork_connections.ForEach(connection =>
            {
                Autodesk_aec_water_payload_elementSpec_connection_1_0_0 apsConnection = new Autodesk_aec_water_payload_elementSpec_connection_1_0_0();
                drainageSystem_Connection_elements.Add(connection.guid, apsConnection);

                // Every connection gets an empty alternate-identifiers object.
                apsConnection.AecAlternateIdentifiers = new Autodesk_aec_component_alternateIdentifiers_1_0_0();
                Autodesk_aec_water_component_hydraulicConnection_1_0_0_infoObj apsJson_DrainageSystem_DrainaegNetwork_Connection_value = new Autodesk_aec_water_component_hydraulicConnection_1_0_0_infoObj();
                apsConnection.WaterConnection = apsJson_DrainageSystem_DrainaegNetwork_Connection_value;
                apsConnection.Id = connection.guid;
                Autodesk_aec_water_component_hydraulicConnection_1_0_0 apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value = new Autodesk_aec_water_component_hydraulicConnection_1_0_0();
                apsJson_DrainageSystem_DrainaegNetwork_Connection_value.Value = apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value;
                apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.Name = connection.name;

                apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.EndStructureReference.ObjectId.Id = connection.endStructure;
                apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.StartStructureReference.ObjectId.Id = connection.startStructure;

                apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.ExitLoss = connection.exitLoss;
                apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.NumberOfBarrels = connection.noBarrels;
                apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.UpstreamInvertLevel = connection.usil;
                apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.DownstreamInvertLevel = connection.dsil;
                apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.AverageLoss = connection.averageLoss;
                apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.Length = connection.length;
                apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.EntryLoss = connection.entryLoss;
                Autodesk_aec_water_velocityCalculation_manningsRoughness_1_0_0_infoObj apsJson_DrainageSystem_DrainaegNetwork_Connection_Velocitycalculation = new Autodesk_aec_water_velocityCalculation_manningsRoughness_1_0_0_infoObj();
                Autodesk_aec_water_velocityCalculation_manningsRoughness_1_0_0 apsJson_DrainageSystem_DrainaegNetwork_Connection_Velocitycalculation_value = new Autodesk_aec_water_velocityCalculation_manningsRoughness_1_0_0();
                apsJson_DrainageSystem_DrainaegNetwork_Connection_Velocitycalculation.Value = apsJson_DrainageSystem_DrainaegNetwork_Connection_Velocitycalculation_value;
                // The roughness coefficient is always sent as Manning's. A null
                // velocityCalculation throws NullReferenceException here.
                apsJson_DrainageSystem_DrainaegNetwork_Connection_Velocitycalculation_value.Coefficient = connection.velocityCalculation.coefficient;
                apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.VelocityCalculation = apsJson_DrainageSystem_DrainaegNetwork_Connection_Velocitycalculation;
                // Curve geometry is sent only when the source connection has it.
                if(connection.curved != null) apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.Curved = convertPoint2D(connection.curved);

                // The cross-section checks are separate if statements. If several matched, the
                // last one would set CrossSection, and a shape that matches none leaves whatever
                // the new hydraulic connection holds by default.
                if (connection.crossSection is CircularCrossSection circular)
                {
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_Circular = new Autodesk_aec_water_crossSection_circular_1_0_0_infoObj();
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_Circular_Dimensions = apsJson_DrainageSystem_DrainaegNetwork_Connection_Circular.Value;
                    
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_Circular_Dimensions.Diameter = circular.diameter;
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_Circular_Dimensions.CenterPoint = convertPoint2D(circular.centrePoint);
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.CrossSection = apsJson_DrainageSystem_DrainaegNetwork_Connection_Circular;
                }
                if (connection.crossSection is RectangularCrossSection rectangular)
                {
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_RectangularCrossSection = new Autodesk_aec_water_crossSection_rectangular_1_0_0_infoObj();
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_RectangularCrossSection_Dimensions = apsJson_DrainageSystem_DrainaegNetwork_Connection_RectangularCrossSection.Value;
                    
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_RectangularCrossSection_Dimensions.Height = rectangular.height;
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_RectangularCrossSection_Dimensions.Width = rectangular.width;
                    // Side slope is copied only when it is set.
                    if(rectangular.sideSlope != null)
                        apsJson_DrainageSystem_DrainaegNetwork_Connection_RectangularCrossSection_Dimensions.SideSlope = rectangular.sideSlope;
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.CrossSection = apsJson_DrainageSystem_DrainaegNetwork_Connection_RectangularCrossSection;
                    // A rectangular section on anything other than a Channel gets a corner splay
                    // of 0. Channels keep whatever value the new section holds.
                    if(!(connection is Channel)) apsJson_DrainageSystem_DrainaegNetwork_Connection_RectangularCrossSection_Dimensions.CornerSplay = 0;
                }
                if (connection.crossSection is TriangularCrossSection triangular)
                {
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_triangular = new Autodesk_aec_water_crossSection_triangular_1_0_0_infoObj();
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_triangular_value = apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_triangular.Value;
                    
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_triangular_value.Height = triangular.height;
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_triangular_value.SideSlope = triangular.sideSlope;
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.CrossSection = apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_triangular;
                }
                if (connection.crossSection is ArchCrossSection arch)
                {
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_arch = new Autodesk_aec_water_crossSection_arch_1_0_0_infoObj();
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_arch_value = apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_arch.Value;
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_arch_value.Height = arch.height;
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_arch_value.Width = arch.width;
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.CrossSection = apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_arch;
                }
                if (connection.crossSection is EllipticalCrossSection elliptical)
                {
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_elliptical = new Autodesk_aec_water_crossSection_elliptical_1_0_0_infoObj();
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_elliptical_value = apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_elliptical.Value;
                    
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_elliptical_value.Height = elliptical.height;
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_elliptical_value.Width = elliptical.width;
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.CrossSection = apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_elliptical;
                }
                if (connection.crossSection is EggCrossSection egg)
                {
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_egg = new Autodesk_aec_water_crossSection_egg_1_0_0_infoObj();
                    // Egg sections carry only a height.
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_egg.Value.Height = egg.height;
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.CrossSection = apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_egg;
                }
                if (connection.crossSection is CustomCrossSection custom)
                {
                    var apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_custom = new Autodesk_aec_water_crossSection_custom_1_0_0_infoObj();
                    var crossSection_custom = apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_custom.Value;
                    // Custom sections copy closed, height and every profile point in order, each
                    // sent as an X/Y point. A null points list throws.
                    crossSection_custom.Closed = custom.closed;
                    crossSection_custom.Height = custom.height;
                    custom.points.ForEach(point =>
                    {
                        crossSection_custom.CrossSectionCoords.Add(convertPoint2D(point));
                    });
                    apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value.CrossSection = apsJson_DrainageSystem_DrainaegNetwork_Connection_value_value_custom;
                }
            });
        }

        /// <summary>
        /// Each node becomes a structure entry keyed by its guid. Manholes get a manhole component
        /// with cover type, levels, depths and HEC-22 data, and BaseStructure nodes get a plain
        /// structure component. The two checks are independent: a node matching both ends with the
        /// plain structure, and a node matching neither gets an entry holding only its Id.
        /// </summary>
        private static void convertDrainageNetworkStructures(List<BaseNode> drainageNetwork_structures, IDictionary<string, Autodesk_aec_water_payload_elementSpec_structure_1_0_0> drainageSystem_Structure_elements)
        {
            drainageNetwork_structures.ForEach(structure =>
            {
                Autodesk_aec_water_payload_elementSpec_structure_1_0_0 apsStructure = new Autodesk_aec_water_payload_elementSpec_structure_1_0_0();
                drainageSystem_Structure_elements.Add(structure.guid, apsStructure);

                // Virtual nodes from the multi-slope split are marked by the presence of this
                // identifier, not by its value.
                if(structure.isMultiSlopeStructure) {
                    apsStructure.AecAlternateIdentifiers = new Autodesk_aec_component_alternateIdentifiers_1_0_0();                
                    apsStructure.AecAlternateIdentifiers.Identifiers.Add("isMultiSlopeStructure", new Autodesk_aec_property_guid_1_0_0_infoObj{Value = ""});
                }

                apsStructure.Id = structure.guid;
                if (structure is Manhole manhole)
                {
                    var manhole_schema = new Autodesk_aec_water_component_manhole_1_0_0();
                    convertConnectedNode(structure, manhole_schema);
                    // Cover type is compared case-insensitively with the enum names Cover, Grate
                    // and Sealed, so "GRATE" gives Grate. Any other text leaves the default, and a
                    // null coverType throws.
                    if(manhole.coverType.ToLower() == Enum.GetName(typeof(Autodesk_aec_water_component_manhole_1_0_0CoverType), Autodesk_aec_water_component_manhole_1_0_0CoverType.Cover).ToLower()) manhole_schema.CoverType = Autodesk_aec_water_component_manhole_1_0_0CoverType.Cover;
                    else if(manhole.coverType.ToLower() == Enum.GetName(typeof(Autodesk_aec_water_component_manhole_1_0_0CoverType), Autodesk_aec_water_component_manhole_1_0_0CoverType.Grate).ToLower()) manhole_schema.CoverType = Autodesk_aec_water_component_manhole_1_0_0CoverType.Grate;
                    else if(manhole.coverType.ToLower() == Enum.GetName(typeof(Autodesk_aec_water_component_manhole_1_0_0CoverType), Autodesk_aec_water_component_manhole_1_0_0CoverType.Sealed).ToLower()) manhole_schema.CoverType = Autodesk_aec_water_component_manhole_1_0_0CoverType.Sealed;
                    manhole_schema.ChamberDepth = manhole.chamberDepth;
                    manhole_schema.CoverLevel = manhole.coverLevel;
                    manhole_schema.InvertLevel = manhole.invertLevel;
                    manhole_schema.InnerDiameterLength = manhole.innerDiameterLength;
                    // Inner width is optional and is set only when it has a value.
                    if(manhole.innerWidth != null) manhole_schema.InnerWidth = manhole.innerWidth.Value;
                    var manhole_schema_infoObj = new Autodesk_aec_water_component_manhole_1_0_0_infoObj();
                    manhole_schema_infoObj.Value = manhole_schema;
                    manhole_schema_infoObj.Value.SumpDepth = manhole.sumpDepth;
                    // A manhole without HEC-22 data gets a null Hec22 and is not picked up by
                    // createBypassConnections.
                    manhole_schema_infoObj.Value.Hec22 = convertHec22(manhole.hec22);
                    apsStructure.WaterStructure = manhole_schema_infoObj;
                }
                if (structure is BaseStructure)
                {
                    Autodesk_aec_water_component_structure_1_0_0 structure_schema = new Autodesk_aec_water_component_structure_1_0_0();
                    convertConnectedNode(structure, structure_schema);
                    Autodesk_aec_water_component_structure_1_0_0_infoObj structure_schema_infoObj = new Autodesk_aec_water_component_structure_1_0_0_infoObj();
                    structure_schema_infoObj.Value = structure_schema;
                    apsStructure.WaterStructure = structure_schema_infoObj;
                }
            });
        }

        /// <summary>
        /// Maps the API analysis criteria to the payload's criteria element. A null argument
        /// returns an empty element with no Id.
        /// </summary>
        public static Autodesk_aec_water_payload_elementSpec_analysisCriteria_1_0_1 convertAnalysisCriteria(global::Autodesk.Civil.IDDA.API.Data.AnalysisCriteria.AnalysisCriteria drainageSite_analysisCriteria)
        {
            Autodesk_aec_water_payload_elementSpec_analysisCriteria_1_0_1 apsJson_analysisCriteria = new Autodesk_aec_water_payload_elementSpec_analysisCriteria_1_0_1();
            if (drainageSite_analysisCriteria != null)
            {
                apsJson_analysisCriteria.Id = drainageSite_analysisCriteria.guid;
                Autodesk_aec_water_component_analysisCriteria_1_0_1 apsJson_analysisCriteria_waterAnalysisCriteria = apsJson_analysisCriteria.WaterAnalysisCriteria;

                apsJson_analysisCriteria_waterAnalysisCriteria.JunctionFloodRiskMargin = drainageSite_analysisCriteria.junctionFloodRiskMargin;
                apsJson_analysisCriteria_waterAnalysisCriteria.PrefillManholeSumps = drainageSite_analysisCriteria.prefillManholeSumps;

                // Time step mode is trimmed and compared case-insensitively. " shortest " gives
                // Shortest, "reduced" gives Reduced, and any other text gives Default. A null
                // timeStepMode throws.
                if (drainageSite_analysisCriteria.timeStepMode.ToUpper().Trim() == "SHORTEST")
                    apsJson_analysisCriteria_waterAnalysisCriteria.TimeStepMode = Autodesk_aec_water_component_analysisCriteria_1_0_1TimeStepMode.Shortest;
                else if (drainageSite_analysisCriteria.timeStepMode.ToUpper().Trim() == "REDUCED")
                    apsJson_analysisCriteria_waterAnalysisCriteria.TimeStepMode = Autodesk_aec_water_component_analysisCriteria_1_0_1TimeStepMode.Reduced;
                else
                    apsJson_analysisCriteria_waterAnalysisCriteria.TimeStepMode = Autodesk_aec_water_component_analysisCriteria_1_0_1TimeStepMode.Default;

                apsJson_analysisCriteria_waterAnalysisCriteria.UrbanCreep = drainageSite_analysisCriteria.urbanCreep;

                // Only "UseCatchmentValues", in any case and ignoring surrounding spaces, selects
                // that option. Everything else becomes None.
                if (drainageSite_analysisCriteria.urbanCreepOption.ToUpper().Trim() == "UseCatchmentValues".ToUpper())
                {
                    apsJson_analysisCriteria_waterAnalysisCriteria.UrbanCreepOption = Autodesk_aec_water_component_analysisCriteria_1_0_1UrbanCreepOption.UseCatchmentValues;
                }
                else
                {
                    apsJson_analysisCriteria_waterAnalysisCriteria.UrbanCreepOption = Autodesk_aec_water_component_analysisCriteria_1_0_1UrbanCreepOption.None;
                }

                apsJson_analysisCriteria_waterAnalysisCriteria.OutputInterval = (double)drainageSite_analysisCriteria.outputInterval;

                apsJson_analysisCriteria_waterAnalysisCriteria.UrbanCreep = drainageSite_analysisCriteria.urbanCreep;

                // Temporal patterns start as an empty map here. ConvertToAPSJsonPayload instead
                // stores null when the repository holds none.
                apsJson_analysisCriteria_waterAnalysisCriteria.TemporalPatterns = new Dictionary<string, Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0>();
            }
            return apsJson_analysisCriteria;
        }

        /// <summary>
        /// Each inflow becomes a catchment entry keyed by its guid, with name, area, location and
        /// destination reference. Runoff details are chosen by the runtime type of runOffDetails,
        /// and a type that matches none of the checks leaves RunOffDetails unset. An unsupported
        /// SWMM routing or infiltration value throws NotSupportedException after the entry was
        /// already added. That exception ends the whole payload build.
        /// </summary>
        private static void convertDrainageNetworkInflows(List<Inflow> inflows, IDictionary<string, Autodesk_aec_water_payload_elementSpec_inflow_1_0_0> aps_inflow_elements)
        {
            inflows.ForEach(inflow =>
            {
                var aps_inflow = new Autodesk_aec_water_payload_elementSpec_inflow_1_0_0();
                aps_inflow_elements.Add(inflow.guid, aps_inflow);

                aps_inflow.Id = inflow.guid;
                var aps_catchmentInflow = new Autodesk_aec_water_component_catchment_1_0_1_infoObj();
                var aps_catchmentInflow_value = new Autodesk_aec_water_component_catchment_1_0_1();
                aps_catchmentInflow_value.Name = inflow.name;
                aps_catchmentInflow_value.Area = inflow.area;

                aps_catchmentInflow_value.Location = convertPoint3D(inflow.coordinate);
                aps_catchmentInflow_value.DestinationReference.ObjectId.Id = inflow.destinationGUID;
                aps_catchmentInflow.Value = aps_catchmentInflow_value;
                aps_inflow.WaterInflow = aps_catchmentInflow;

                // SCS details copy impervious percentage, shape factor and time of concentration.
                // The two text fields below are matched against enum names.
                if (inflow.runOffDetails is SCSRunoffDetails scsRunOffDetails)
                {
                    var aps_scsRunoffDetails_Parent = new Autodesk_aec_water_runoffDetails_scs_1_0_0_infoObj();
                    var aps_scsRunoffDetails = new Autodesk_aec_water_runoffDetails_scs_1_0_0();
                    aps_scsRunoffDetails_Parent.Value = aps_scsRunoffDetails;
                    aps_catchmentInflow_value.RunOffDetails = aps_scsRunoffDetails_Parent;

                    aps_scsRunoffDetails.ImperviousPercentage = scsRunOffDetails.pimp;
                    aps_scsRunoffDetails.ShapeFactor = scsRunOffDetails.shapeFactor;
                    aps_scsRunoffDetails.TimeOfConcentration = scsRunOffDetails.toc;
                    // Init abstraction type is trimmed and compared case-insensitively with Depth
                    // and Fraction, and other text leaves the default. Both the depth and the
                    // fraction values are copied whatever the type.
                    if (scsRunOffDetails.initAbstractionType.ToLower().Trim() ==
                        Enum.GetName(typeof(Autodesk_aec_water_runoffDetails_scs_1_0_0InitAbstractionType),
                            Autodesk_aec_water_runoffDetails_scs_1_0_0InitAbstractionType.Depth).ToLower())
                        aps_scsRunoffDetails.InitAbstractionType =
                            Autodesk_aec_water_runoffDetails_scs_1_0_0InitAbstractionType.Depth;
                    else if (scsRunOffDetails.initAbstractionType.ToLower().Trim() ==
                             Enum.GetName(typeof(Autodesk_aec_water_runoffDetails_scs_1_0_0InitAbstractionType),
                                 Autodesk_aec_water_runoffDetails_scs_1_0_0InitAbstractionType.Fraction).ToLower())
                        aps_scsRunoffDetails.InitAbstractionType =
                            Autodesk_aec_water_runoffDetails_scs_1_0_0InitAbstractionType.Fraction;
                    aps_scsRunoffDetails.InitAbstractionDepth = scsRunOffDetails.initAbstractionDepth;
                    aps_scsRunoffDetails.InitAbstractionFraction = scsRunOffDetails.initAbstractionFraction;
                    // If pCurveNumber holds a double, Convert.ToInt32 rounds to the nearest
                    // integer with halves to even: 72.5 becomes 72 and 73.5 becomes 74. A value
                    // outside the Int32 range throws OverflowException.
                    aps_scsRunoffDetails.PreviousCurveNumber = Convert.ToInt32(scsRunOffDetails.pCurveNumber);
                    aps_scsRunoffDetails.UrbanCreep = scsRunOffDetails.urbanCreep;
                    // Shape type accepts Curvilinear or Triangular in any case, ignoring
                    // surrounding spaces. Anything else leaves the default.
                    if (scsRunOffDetails.shapeType.ToUpper().Trim() == Enum
                            .GetName(typeof(Autodesk_aec_water_runoffDetails_scs_1_0_0ShapeType),
                                Autodesk_aec_water_runoffDetails_scs_1_0_0ShapeType.Curvilinear).ToUpper())
                        aps_scsRunoffDetails.ShapeType = Autodesk_aec_water_runoffDetails_scs_1_0_0ShapeType.Curvilinear;
                    else if (scsRunOffDetails.shapeType.ToUpper().Trim() == Enum
                                 .GetName(typeof(Autodesk_aec_water_runoffDetails_scs_1_0_0ShapeType),
                                     Autodesk_aec_water_runoffDetails_scs_1_0_0ShapeType.Triangular).ToUpper())
                        aps_scsRunoffDetails.ShapeType = Autodesk_aec_water_runoffDetails_scs_1_0_0ShapeType.Triangular;
                }

                if (inflow.runOffDetails is TOCRunoffDetails tocRunoffDetails)
                {
                    var aps_tocRunoffDetails_Parent = new Autodesk_aec_water_runoffDetails_timeOfConcentration_1_0_0_infoObj();
                    var aps_tocRunoffDetails = new Autodesk_aec_water_runoffDetails_timeOfConcentration_1_0_0();
                    aps_tocRunoffDetails.ImperviousPercentage = tocRunoffDetails.pimp;
                    aps_tocRunoffDetails.UrbanCreep = tocRunoffDetails.urbanCreep;
                    aps_tocRunoffDetails.TimeOfConcentration = tocRunoffDetails.timeOfConcentration;
                    // The cv value is sent as the summer runoff coefficient.
                    aps_tocRunoffDetails.SummerRunoffCoefficient = tocRunoffDetails.cv;
                    aps_tocRunoffDetails_Parent.Value = aps_tocRunoffDetails;
                    aps_catchmentInflow_value.RunOffDetails = aps_tocRunoffDetails_Parent;
                }

                if (inflow.runOffDetails is SBUHRunoffDetails sbuhRunoffDetail)
                {
                    var aps_sbuhRunoffDetails_Parent = new Autodesk_aec_water_runoffDetails_sbuh_1_0_0_infoObj();
                    var aps_sbuhRunoffDetails = new Autodesk_aec_water_runoffDetails_sbuh_1_0_0();
                    aps_sbuhRunoffDetails.ImperviousPercentage = sbuhRunoffDetail.pimp;
                    aps_sbuhRunoffDetails.TimeOfConcentration = sbuhRunoffDetail.toc;
                    // The curve number gets the same Convert.ToInt32 rounding as in the SCS
                    // branch.
                    aps_sbuhRunoffDetails.PreviousCurveNumber = Convert.ToInt32(sbuhRunoffDetail.pCurveNumber);
                    aps_sbuhRunoffDetails.UrbanCreep = sbuhRunoffDetail.urbanCreep;
                    aps_sbuhRunoffDetails_Parent.Value = aps_sbuhRunoffDetails;
                    aps_catchmentInflow_value.RunOffDetails = aps_sbuhRunoffDetails_Parent;
                }

                if (inflow.runOffDetails is SWMMRunoffDetails swmmRunoff)
                {
                    var swmmRunOf_Parent = new Autodesk_aec_water_runoffDetails_swmm_1_0_0_infoObj();
                    var ssmmRunoff = new Autodesk_aec_water_runoffDetails_swmm_1_0_0();
                    ssmmRunoff.ImperviousPercentage = swmmRunoff.pimp;
                    ssmmRunoff.UrbanCreep = swmmRunoff.urbanCreep;
                    ssmmRunoff.AverageSlope = swmmRunoff.averageSlope;
                    ssmmRunoff.EquivalentWidth = swmmRunoff.equivalentWidth;
                    ssmmRunoff.RoutingPercentage = swmmRunoff.routingPercentage;
                    ssmmRunoff.ImperviousManningsRoughness = swmmRunoff.imperviousManningsRoughness;
                    ssmmRunoff.ImperviousDepressionDepth = swmmRunoff.imperviousDepressionDepth;
                    ssmmRunoff.ImperviousNoDepression = swmmRunoff.imperviousNoDepression;
                    ssmmRunoff.PerviousManningsRoughness = swmmRunoff.perviousManningsRoughness;
                    ssmmRunoff.PerviousDepressionDepth = swmmRunoff.perviousDepressionDepth;

                    // Routing must be one of the three listed values. Anything else throws
                    // NotSupportedException.
                    switch (swmmRunoff.internalRouting)
                    {
                        case SWMMRunoffDetails.InternalRouting.ToPervious:
                            ssmmRunoff.InternalRouting = Autodesk_aec_water_runoffDetails_swmm_1_0_0InternalRouting.ToPervious;
                            break;
                        case SWMMRunoffDetails.InternalRouting.ToImpervious:
                            ssmmRunoff.InternalRouting = Autodesk_aec_water_runoffDetails_swmm_1_0_0InternalRouting.ToImpervious;
                            break;
                        case SWMMRunoffDetails.InternalRouting.Direct:
                            ssmmRunoff.InternalRouting = Autodesk_aec_water_runoffDetails_swmm_1_0_0InternalRouting.Direct;
                            break;
                        default:
                            throw new NotSupportedException("Invalid InternalRouting value.");
                    }


                    var infilMethod = swmmRunoff.infiltrationMethod;
                    switch (infilMethod)
                    {
                        // Horton and modified Horton share one payload shape, and IsModified tells
                        // them apart. The Green-Ampt pair below works the same way.
                        case SWMMRunoffDetails.InfiltrationMethod.Horton:
                        case SWMMRunoffDetails.InfiltrationMethod.ModifiedHorton:
                            var horton = new Autodesk_aec_water_runoffDetails_swmm_horton_1_0_0_infoObj();
                            var horton_value = new Autodesk_aec_water_runoffDetails_swmm_horton_1_0_0();
                            horton.Value = horton_value;
                            horton_value.MaxInfiltrationRate = swmmRunoff.maxInfiltrationRate;
                            horton_value.MinInfiltrationRate = swmmRunoff.minInfiltrationRate;
                            horton_value.MaxInfiltrationVolume = swmmRunoff.maxInfiltrationVolume;
                            horton_value.DryingTime = swmmRunoff.hortonDryingTime;
                            horton_value.DecayConstant = swmmRunoff.decayConstant;
                            horton_value.IsModified = swmmRunoff.infiltrationMethod ==
                                                      SWMMRunoffDetails.InfiltrationMethod.ModifiedHorton;
                            ssmmRunoff.InfiltrationMethod = horton;
                            break;
                        case SWMMRunoffDetails.InfiltrationMethod.GreenAmpt:
                        case SWMMRunoffDetails.InfiltrationMethod.ModifiedGreenAmpt:
                            var greenAmp = new Autodesk_aec_water_runoffDetails_swmm_greenAmpt_1_0_0_infoObj();
                            var greenAmp_value = new Autodesk_aec_water_runoffDetails_swmm_greenAmpt_1_0_0();
                            greenAmp.Value = greenAmp_value;
                            greenAmp_value.Conductivity = swmmRunoff.conductivity;
                            greenAmp_value.InitDeficit = swmmRunoff.initDeficit;
                            greenAmp_value.SuctionHead = swmmRunoff.suctionHead;
                            greenAmp_value.IsModified = swmmRunoff.infiltrationMethod ==
                                                        SWMMRunoffDetails.InfiltrationMethod.ModifiedGreenAmpt;
                            ssmmRunoff.InfiltrationMethod = greenAmp;
                            break;
                        case SWMMRunoffDetails.InfiltrationMethod.SCSCurveNumber:
                            var scsUSCommonMethod = new Autodesk_aec_water_runoffDetails_swmm_scsCn_1_0_0_infoObj();
                            var scsUSCommonMethod_value = new Autodesk_aec_water_runoffDetails_swmm_scsCn_1_0_0();
                            scsUSCommonMethod.Value = scsUSCommonMethod_value;
                            // The SCS curve-number infiltration method reuses pCurveNumber,
                            // rounded by Convert.ToInt32, together with its own drying time.
                            scsUSCommonMethod_value.CurveNumber = Convert.ToInt32(swmmRunoff.pCurveNumber);
                            scsUSCommonMethod_value.DryingTime = swmmRunoff.scsDryingTime;
                            
                            ssmmRunoff.InfiltrationMethod = scsUSCommonMethod;
                            break;
                        default:
                            // Any other infiltration method stops the conversion.
                            throw new NotSupportedException("Invalid InfiltrationMethod value.");
                    }

                    swmmRunOf_Parent.Value = ssmmRunoff;
                    aps_catchmentInflow_value.RunOffDetails = swmmRunOf_Parent;
                }

                // Rational and modified rational details are copied field for field. The modified
                // form adds durationOfPeak.
                if (inflow.runOffDetails is RationalRunoffDetails rationalRunoffDetails)
                {
                    var aps_rationalMethodRunoff_Parent = new Autodesk_aec_water_runoffDetails_rationalMethod_1_0_0_infoObj();
                    var aps_rationalMethodRunoff = new Autodesk_aec_water_runoffDetails_rationalMethod_1_0_0()
                    {
                        CoefficientFactor = rationalRunoffDetails.coefficientFactor,
                        RecessionLimbMultiplier = rationalRunoffDetails.recessionLimbMultiplier,
                        UrbanCreep = rationalRunoffDetails.urbanCreep,
                        TimeOfConcentration = rationalRunoffDetails.toc,
                        RunoffCoefficient = rationalRunoffDetails.runoffCoefficient
                    };
                    aps_rationalMethodRunoff_Parent.Value = aps_rationalMethodRunoff;
                    aps_catchmentInflow_value.RunOffDetails = aps_rationalMethodRunoff_Parent;
                }

                if (inflow.runOffDetails is ModifiedRationalRunoffDetails modifiedRationalRunoffDetails)
                {
                    var aps_modifiedRationalMethodRunoff_Parent = new Autodesk_aec_water_runoffDetails_modifiedRationalMethod_1_0_0_infoObj();
                    var aps_modifiedRationalMethodRunoff = new Autodesk_aec_water_runoffDetails_modifiedRationalMethod_1_0_0()
                    {
                        CoefficientFactor = modifiedRationalRunoffDetails.coefficientFactor,
                        RecessionLimbMultiplier = modifiedRationalRunoffDetails.recessionLimbMultiplier,
                        UrbanCreep = modifiedRationalRunoffDetails.urbanCreep,
                        TimeOfConcentration = modifiedRationalRunoffDetails.toc,
                        RunoffCoefficient = modifiedRationalRunoffDetails.runoffCoefficient,
                        DurationOfPeak = modifiedRationalRunoffDetails.durationOfPeak
                    };
                    aps_modifiedRationalMethodRunoff_Parent.Value = aps_modifiedRationalMethodRunoff;
                    aps_catchmentInflow_value.RunOffDetails = aps_modifiedRationalMethodRunoff_Parent;
                }
            });
        }

        /// <summary>
        /// Copies pond geometry, infiltration and storage data onto a pond component that already
        /// holds the connected-node fields. A node that is not a Pond object returns without
        /// changes. velocityCalculation is read without a null check, so it must be set.
        /// </summary>
        private static void convertDrainageSystemPond(BaseNode? swc, Autodesk_aec_water_component_pond_1_0_1 apsPond)
        {
            Pond? pond = swc as Pond;
            if (pond == null) return;

            apsPond.Length = pond.length;
            apsPond.Freeboard = pond.freeboard;
            apsPond.BaseInfiltrationRate = pond.baseInfiltrationRate;
            // Pond roughness is always sent as a Colebrook-White velocity calculation.
            var vc = new Autodesk_aec_water_velocityCalculation_colebrookWhite_1_0_0_infoObj();
            var vcVal = new Autodesk_aec_water_velocityCalculation_colebrookWhite_1_0_0();
            vcVal.Roughness = pond.velocityCalculation.roughness;
            vc.Value = vcVal;
            apsPond.VelocityCalculation = vc;
            apsPond.Porosity = pond.porosity;
            apsPond.InitialDepth = pond.initialDepth;

            // Perimeter type Circular or Rectangular is matched in any case, ignoring surrounding
            // spaces. Every other text becomes Irregular, and a null perimeterType throws.
            if (pond.perimeterType.ToUpper().Trim() == Enum.GetName(typeof(Autodesk_aec_water_component_pond_1_0_1PerimeterType),
                    Autodesk_aec_water_component_pond_1_0_1PerimeterType.Circular).ToUpper())
                apsPond.PerimeterType = Autodesk_aec_water_component_pond_1_0_1PerimeterType.Circular;
            else if (pond.perimeterType.ToUpper().Trim() == Enum.GetName(
                         typeof(Autodesk_aec_water_component_pond_1_0_1PerimeterType),
                         Autodesk_aec_water_component_pond_1_0_1PerimeterType.Rectangular).ToUpper())
                apsPond.PerimeterType = Autodesk_aec_water_component_pond_1_0_1PerimeterType.Rectangular;
            else
                apsPond.PerimeterType = Autodesk_aec_water_component_pond_1_0_1PerimeterType.Irregular;
            apsPond.ExceedanceLevel = pond.exceedanceLevel;
            apsPond.BaseLevel = pond.baseLevel;
            apsPond.DepthAboveBase = pond.depthAboveBase;
            apsPond.SideInfiltrationRate = pond.sideInfiltrationRate;
            // The infiltration safety factor feeds the SafetyFactor field.
            apsPond.SafetyFactor = pond.safetyFactorInfil;
            // The depth-area-volume table is optional. Its rows are appended in source order.
            if (pond.depthAreaVolumes != null)
                pond.depthAreaVolumes.ForEach(depthAreaVolume =>
                {
                    var apsDepthAreaVolume = new Autodesk_aec_water_pond_depthAreaVolume_1_0_0();
                    apsDepthAreaVolume.Depth = depthAreaVolume.depth;
                    apsDepthAreaVolume.Area = depthAreaVolume.area;
                    apsDepthAreaVolume.Volume = depthAreaVolume.volume;
                    apsPond.DepthAreaVolumes.Add(apsDepthAreaVolume);
                });
        }

        /// <summary>
        /// Same mapping as for ponds, applied to underground storage and written to a tank
        /// component, including the Irregular fallback. Table rows use the pond depth-area-volume
        /// type.
        /// </summary>
        private static void convertDrainageSystemUndergroundStorage(BaseNode? swc, Autodesk_aec_water_component_tank_1_0_0 apsTank)
        {
            UndergroundStorage? tank = swc as UndergroundStorage;
            if (tank == null) return;

            apsTank.Length = tank.length;
            apsTank.Freeboard = tank.freeboard;
            apsTank.BaseInfiltrationRate = tank.baseInfiltrationRate;
            var vc = new Autodesk_aec_water_velocityCalculation_colebrookWhite_1_0_0_infoObj();
            var vcVal = new Autodesk_aec_water_velocityCalculation_colebrookWhite_1_0_0();
            vcVal.Roughness = tank.velocityCalculation.roughness;
            vc.Value = vcVal;
            apsTank.VelocityCalculation = vc;
            apsTank.Porosity = tank.porosity;
            apsTank.InitialDepth = tank.initialDepth;

            if (tank.perimeterType.ToUpper().Trim() == Enum.GetName(typeof(Autodesk_aec_water_component_tank_1_0_0PerimeterType),
                    Autodesk_aec_water_component_tank_1_0_0PerimeterType.Circular).ToUpper())
                apsTank.PerimeterType = Autodesk_aec_water_component_tank_1_0_0PerimeterType.Circular;
            else if (tank.perimeterType.ToUpper().Trim() == Enum.GetName(
                         typeof(Autodesk_aec_water_component_tank_1_0_0PerimeterType),
                         Autodesk_aec_water_component_tank_1_0_0PerimeterType.Rectangular).ToUpper())
                apsTank.PerimeterType = Autodesk_aec_water_component_tank_1_0_0PerimeterType.Rectangular;
            else
                apsTank.PerimeterType = Autodesk_aec_water_component_tank_1_0_0PerimeterType.Irregular;
            apsTank.ExceedanceLevel = tank.exceedanceLevel;
            apsTank.BaseLevel = tank.baseLevel;
            apsTank.DepthAboveBase = tank.depthAboveBase;
            apsTank.SideInfiltrationRate = tank.sideInfiltrationRate;
            apsTank.SafetyFactor = tank.safetyFactorInfil;
            if (tank.depthAreaVolumes != null)
                tank.depthAreaVolumes.ForEach(depthAreaVolume =>
                {
                    var apsDepthAreaVolume = new Autodesk_aec_water_pond_depthAreaVolume_1_0_0();
                    apsDepthAreaVolume.Depth = depthAreaVolume.depth;
                    apsDepthAreaVolume.Area = depthAreaVolume.area;
                    apsDepthAreaVolume.Volume = depthAreaVolume.volume;
                    apsTank.DepthAreaVolumes.Add(apsDepthAreaVolume);
                });
        }

        /// <summary>
        /// Storm water controls are classified by the AutoCAD runtime class of their object id
        /// rather than by their .NET type. Pond maps to a pond component and UndergroundStorage to
        /// a tank. Any other class is skipped and never reaches the dictionary.
        /// </summary>
        private static void convertDrainageNetworkStormWaterControls(List<BaseNode> stormWaterControls, IDictionary<string, Autodesk_aec_water_payload_elementSpec_stormWaterControl_1_0_0> stormWaterControl_elements)
        {
            stormWaterControls.ForEach(swc =>
            {
                Autodesk_aec_water_payload_elementSpec_stormWaterControl_1_0_0 apsSWC = new Autodesk_aec_water_payload_elementSpec_stormWaterControl_1_0_0();
                apsSWC.Id = swc.guid;
                if (swc.oid.ObjectClass == Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.Pond)))
                {
                    var apsPond_ElementSpec = new Autodesk_aec_water_component_pond_1_0_1();
                    // Connected-node fields are filled first, then the pond-specific fields. If
                    // the node is not a Pond object, only the connected-node fields are set.
                    convertConnectedNode(swc, apsPond_ElementSpec);
                    convertDrainageSystemPond(swc, apsPond_ElementSpec);
                    var apsPond_infoObj = new Autodesk_aec_water_component_pond_1_0_1_infoObj();
                    apsPond_infoObj.Value = apsPond_ElementSpec;
                    apsSWC.WaterStormWaterControl = apsPond_infoObj;
                }
                else if (swc.oid.ObjectClass ==
                         Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.UndergroundStorage)))
                {
                    var apsTank_elementSpec = new Autodesk_aec_water_component_tank_1_0_0();
                    convertConnectedNode(swc, apsTank_elementSpec);
                    convertDrainageSystemUndergroundStorage(swc, apsTank_elementSpec);
                    var apsTank_infoObj = new Autodesk_aec_water_component_tank_1_0_0_infoObj();
                    apsTank_infoObj.Value = apsTank_elementSpec;
                    apsSWC.WaterStormWaterControl = apsTank_infoObj;
                }
                else
                {
                    // Returning from the lambda only skips this control, so the ForEach continues
                    // with the next one.
                    return;
                }

                // Only recognised controls are added, and a repeated guid throws.
                stormWaterControl_elements.Add(swc.guid, apsSWC);
            });
        }

        /// <summary>
        /// Converts HEC-22 inlet data, returning null for null input. Optional numeric fields are
        /// set only when they have a value.
        /// </summary>
        private static Autodesk_aec_water_inlet_hec22_1_0_0 convertHec22(Hec22? hec22)
        {
            if (hec22 == null) return null;
            Autodesk_aec_water_inlet_hec22_1_0_0 hec22Value = new Autodesk_aec_water_inlet_hec22_1_0_0();

            hec22Value.Name = hec22.name;
            if (hec22.curbLength != null) hec22Value.CurbLength = hec22.curbLength.Value;
            if (hec22.curbHeight != null) hec22Value.CurbHeight = hec22.curbHeight.Value;
            hec22Value.Clogging = hec22.clogging;
            hec22Value.ManningsRoughnessCoefficient = hec22.manningsn;
            if (hec22.grateLength != null) hec22Value.GrateLength = hec22.grateLength.Value;
            if (hec22.grateWidth != null) hec22Value.GrateWidth = hec22.grateWidth.Value;
            if (hec22.throatAngle != null)
            {
                // Throat angle is compared case-insensitively without trimming, so " Vertical"
                // with a leading space matches nothing and leaves the default.
                if(hec22.throatAngle.ToUpper() == Enum.GetName(typeof(Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle), Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle.Horizontal).ToUpper()) hec22Value.ThroatAngle = Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle.Horizontal;
                else if(hec22.throatAngle.ToUpper() == Enum.GetName(typeof(Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle), Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle.Inclined).ToUpper()) hec22Value.ThroatAngle = Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle.Inclined;
                else if(hec22.throatAngle.ToUpper() == Enum.GetName(typeof(Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle), Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle.Vertical).ToUpper()) hec22Value.ThroatAngle = Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle.Vertical;
            }
            // Grate type, location and inlet type are exact, case-sensitive matches, and unmatched
            // text leaves the default. Example: "P30" sets P30, while "p30" sets nothing.
            if(hec22.grateType == "P30") hec22Value.GrateType = Autodesk_aec_water_inlet_hec22_1_0_0GrateType.P30;
            else if(hec22.grateType == "P50") hec22Value.GrateType = Autodesk_aec_water_inlet_hec22_1_0_0GrateType.P50;
            else if(hec22.grateType == "P50x100") hec22Value.GrateType = Autodesk_aec_water_inlet_hec22_1_0_0GrateType.P50x100;
            else if(hec22.grateType == "CurvedVane") hec22Value.GrateType = Autodesk_aec_water_inlet_hec22_1_0_0GrateType.CurvedVane;
            else if(hec22.grateType == "TiltBar4560") hec22Value.GrateType = Autodesk_aec_water_inlet_hec22_1_0_0GrateType.TiltBar4560;
            else if(hec22.grateType == "TiltBar3085") hec22Value.GrateType = Autodesk_aec_water_inlet_hec22_1_0_0GrateType.TiltBar3085;
            else if(hec22.grateType == "Reticuline") hec22Value.GrateType = Autodesk_aec_water_inlet_hec22_1_0_0GrateType.Reticuline;
            hec22Value.GutterCrossSlope = hec22.gutterCrossSlope;
            hec22Value.GutterWidth = hec22.gutterWidth;
            if(hec22.location == "OnGrade") hec22Value.LocationType = Autodesk_aec_water_inlet_hec22_1_0_0LocationType.OnGrade;
            else if(hec22.location == "InSag") hec22Value.LocationType = Autodesk_aec_water_inlet_hec22_1_0_0LocationType.InSag;
            hec22Value.LongSlope = hec22.longSlope;
            hec22Value.RoadCrossSlope = hec22.roadCrossSlope;
            hec22Value.Depression = hec22.depression;
            if(hec22.inletType == "Combination") hec22Value.InletType = Autodesk_aec_water_inlet_hec22_1_0_0InletType.Combination;
            else if(hec22.inletType == "Curb") hec22Value.InletType = Autodesk_aec_water_inlet_hec22_1_0_0InletType.Curb;
            else if(hec22.inletType == "Grate") hec22Value.InletType = Autodesk_aec_water_inlet_hec22_1_0_0InletType.Grate;
            else if(hec22.inletType == "Slotted") hec22Value.InletType = Autodesk_aec_water_inlet_hec22_1_0_0InletType.Slotted;
            // Inlet destination PondingArea matches in any case, and everything else becomes
            // Default. A null inletDestination throws.
            if(hec22.inletDestination.ToLower() == Enum.GetName(typeof(Autodesk_aec_water_inlet_hec22_1_0_0InletDestination), Autodesk_aec_water_inlet_hec22_1_0_0InletDestination.PondingArea).ToLower()) hec22Value.InletDestination = Autodesk_aec_water_inlet_hec22_1_0_0InletDestination.PondingArea;
            else hec22Value.InletDestination = Autodesk_aec_water_inlet_hec22_1_0_0InletDestination.Default;
           
           // Every connected item guid becomes a reference, in list order. A null list throws.
           hec22.connectedItemsGUID.ForEach(connectedItemGUID => {
               var item = new Autodesk_data_reference_2_0_0();
               hec22Value.ConnectedItemsReference.Add(item);
               item.ObjectId.Id = connectedItemGUID;
            });
            hec22Value.AttachmentPoint = convertPoint3D(hec22.attachmentPoint);
            hec22Value.InletReference.ObjectId.Id = hec22.guid;
            // The bypass reference copied here is replaced later by createBypassConnections with a
            // newly created connection guid. At that stage only whether it is set matters.
            if(hec22.bypassConnectedItemGUID != null) {
                hec22Value.BypassConnectedItemReference = new Autodesk_data_reference_2_0_0{ ObjectId = { Id = hec22.bypassConnectedItemGUID }};
            }

            return hec22Value;
        }

        /// <summary>
        /// Maps an outlet flow control. Orifice, free discharge and weir are supported, and null or
        /// any other type gives null.
        /// </summary>
        private static FlowControl_infoObj_base convertIFlowControl(Autodesk.Civil.IDDA.API.Data.AnalysisModel.IFlowControl flowControl)
        {
            if (flowControl == null)
                return null;
            if (flowControl is Autodesk.Civil.IDDA.API.Data.AnalysisModel.Orifice)
            {
                Autodesk.Civil.IDDA.API.Data.AnalysisModel.Orifice orifice = flowControl as Autodesk.Civil.IDDA.API.Data.AnalysisModel.Orifice;
                if (orifice == null)
                    return null;
                var orifice_schema_infoObj = new Autodesk_aec_water_outlet_orifice_1_0_0_infoObj();
                orifice_schema_infoObj.Value = new Autodesk_aec_water_outlet_orifice_1_0_0 ();
                orifice_schema_infoObj.Value.Diameter = orifice.diameter;
                orifice_schema_infoObj.Value.CoefficientOfDischarge = orifice.coefficientOfDischarge;
                orifice_schema_infoObj.Value.InvertLevel = orifice.invertLevel;
                return orifice_schema_infoObj;
            }
            if (flowControl is Autodesk.Civil.IDDA.API.Data.AnalysisModel.FreeDischarge)
                return new Autodesk_aec_water_outlet_freeDischarge_1_0_0_infoObj();
            if (flowControl is Autodesk.Civil.IDDA.API.Data.AnalysisModel.Weir)
            {
                Autodesk.Civil.IDDA.API.Data.AnalysisModel.Weir weir =
                    flowControl as Autodesk.Civil.IDDA.API.Data.AnalysisModel.Weir;
                if (weir == null)
                    return null;
                var weir_schema_infoObj = new Autodesk_aec_water_outlet_weir_1_0_0_infoObj();
                weir_schema_infoObj.Value = new Autodesk_aec_water_outlet_weir_1_0_0();
                weir_schema_infoObj.Value.Width = weir.width;
                weir_schema_infoObj.Value.CoefficientOfDischarge = weir.coefficientOfDischarge;
                weir_schema_infoObj.Value.InvertLevel = weir.invertLevel;
                return weir_schema_infoObj;
            }

            return null;
        }

        /// <summary>
        /// Returns null for a null point, otherwise a new point with the same coordinates.
        /// </summary>
        static Autodesk_math_point3d_2_0_0? convertPoint3D(Point3D p3d)
        {
            if (p3d != null)
            {
                return new Autodesk_math_point3d_2_0_0 {
                    X = p3d.x,
                    Y = p3d.y,
                    Z = p3d.z
                };
            }
            return null;
        }
        static Autodesk_math_point2d_2_0_0? convertPoint2D(Point2D p2d)
        {
            if (p2d != null)
            {
                return new Autodesk_math_point2d_2_0_0 {
                    X = p2d.x,
                    Y = p2d.y
                };
            }
            return null;
        }
        /// <summary>
        /// Drops Z: the point (3, 4, 5) becomes (3, 4).
        /// </summary>
        static Autodesk_math_point2d_2_0_0? convertPoint2D(Point3D p3d)
        {
            if (p3d != null)
            {
                return new Autodesk_math_point2d_2_0_0 {
                    X = p3d.x,
                    Y = p3d.y,
                };
            }
            return null;
        }
        /// <summary>
        /// Fills the fields shared by manholes, plain structures, ponds and tanks: name, location,
        /// inlets, outlets and outfall. A null inlet or outlet list leaves the matching target
        /// property untouched. Otherwise a new collection replaces it.
        /// </summary>
        static void convertConnectedNode(BaseNode baseNode, Autodesk_aec_water_component_connectedNode_1_0_0 connectedNode)
        {
            connectedNode.Name = baseNode.name;
            connectedNode.Location = convertPoint3D(baseNode.coordinate);

            if (baseNode.inletDetails != null)
            {
                connectedNode.InletDetails = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_inlet_inletDetails_1_0_0>();
                baseNode.inletDetails.ForEach(inletDetail =>
                {
                    Autodesk_aec_water_inlet_inletDetails_1_0_0 apsInletDetails = new Autodesk_aec_water_inlet_inletDetails_1_0_0();
                    connectedNode.InletDetails.Add(apsInletDetails);
                    apsInletDetails.Name = inletDetail.name;
                    // Inlet destination is always Default here. HEC-22 destinations are set only
                    // in convertHec22.
                    apsInletDetails.InletDestination = Autodesk_aec_water_inlet_inletDetails_1_0_0InletDestination.Default;
                    apsInletDetails.AttachmentPoint = convertPoint3D(inletDetail.attachmentPoint);
                    apsInletDetails.InletReference.ObjectId.Id = inletDetail.guid;
                    inletDetail.connectedItemsGUID.ForEach(connectedItemGUID =>
                    {
                        Autodesk_data_reference_2_0_0 reference = new Autodesk_data_reference_2_0_0();
                        apsInletDetails.ConnectedItemsReference.Add(reference);
                        reference.ObjectId.Id = connectedItemGUID;
                    });
                    // Any non-null capacity detail, whatever its kind, is sent as no restriction.
                    if (inletDetail.capacityDetails != null)
                    {
                        apsInletDetails.CapacityDetails = new Autodesk_aec_water_inlet_noRestriction_1_0_0_infoObj();
                    }
                });
            }

            if (baseNode.outletDetails != null)
            {
                connectedNode.OutletDetails = new List<Autodesk_aec_water_outlet_outletDetails_1_0_0>();
                baseNode.outletDetails.ForEach(outletDetail =>
                {
                    var aps_outletDetails = new Autodesk_aec_water_outlet_outletDetails_1_0_0();
                    connectedNode.OutletDetails.Add(aps_outletDetails);
                    aps_outletDetails.Name = outletDetail.name;
                    aps_outletDetails.AttachmentPoint = convertPoint3D(outletDetail.attachmentPoint);
                    aps_outletDetails.ConnectedItemReference.ObjectId.Id = outletDetail.connectedItemGUID;
                    // A flow control type that convertIFlowControl does not support ends up as
                    // null.
                    aps_outletDetails.FlowControl = convertIFlowControl(outletDetail.flowControl);
                    aps_outletDetails.OutletReference.ObjectId.Id = outletDetail.guid;
                });
            }

            // Any outfall detail is sent as free discharge, and none of its own values are copied.
            if (baseNode.outfallDetail != null)
            {
                connectedNode.OutfallDetail = new Autodesk_aec_water_outfall_freeDischarge_1_0_0_infoObj();
            }

        }

    }
}
