/*
 * Builds a drainage network model from the drawing. Starting from one object, a breadth-first walk
 * collects every element reachable through connections. The walk does not cross an outfall into
 * the pipes that leave it. The visited objects become a new DrainageNetwork that is appended to
 * DS. Next, the static maps between object ids and model guids are filled, and each model reads
 * its own data. The channel-connection cache, the id/guid maps and the warnings guid set are
 * static, so they are shared by all readers until clearReader resets them.
 */
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Data.Utils;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Channel = Autodesk.Civil.DatabaseServices.Channel;
using StormWaterControl = Autodesk.Civil.DatabaseServices.StormWaterControl;

using Cmdline = System.Console;

namespace Autodesk.Civil.IDDA.Data
{
    /// <summary>
    /// Cached endpoints of one channel, kept so IsEndingStructure can tell whether a structure is
    /// the start of a channel without opening channels again.
    /// </summary>
    public class ChannelConnection
    {
        public ObjectId channelId { get; set; } = ObjectId.Null;
        public string? channelName { get; set; } = string.Empty;
        public ObjectId startConnectionId { get; set; } = ObjectId.Null;
        public ObjectId endConnectionId { get; set; } = ObjectId.Null;
    }
    public class DrainageSystemReader
    {
        /// <summary>
        /// Each successful readFromDatabase appends one network here; later steps always work on
        /// the last one.
        /// </summary>
        public DrainageSite DS { get; set; } = new DrainageSite();
        /// <summary>
        /// Static so getGuidFromObject and getObjectFromGuid work without an instance; entries pile
        /// up across reads and a later read overwrites keys it shares with an earlier one.
        /// </summary>
        private static Dictionary<ObjectId, string> Id2Guid { get; set; } = new Dictionary<ObjectId, string>();
        private static Dictionary<string, ObjectId> Guid2Id { get; set; } = new Dictionary<string, ObjectId>();
        /// <summary>
        /// Filled per channel id; an id already present is never refreshed until clearReader
        /// empties the cache.
        /// </summary>
        public static Dictionary<ObjectId, ChannelConnection> ChannelConnections = new Dictionary<ObjectId, ChannelConnection>();

        public void clearReader()
        {
            DS = new();
            Id2Guid.Clear();
            Guid2Id.Clear();
            ChannelConnections.Clear();
            ManningsnWarnings.connectionGuids.Clear();
        }

        /// <summary>
        /// The step order matters: the channel cache must exist before the walk because
        /// IsEndingStructure consults it, and the mapping and model reads use the network that the
        /// walk appends. Each call adds one more network to DS, so call clearReader first for a
        /// fresh model.
        /// </summary>
        public void readFromDatabase(ObjectId oidDrainageObject)
        {
            // An invalid id returns before any network is added, so DS is left unchanged.
            if (!oidDrainageObject.IsValid()) return;

            // The GetObject calls made by every step below run inside this transaction, which is
            // only used for reading.
            using (oidDrainageObject.Database.TransactionManager.StartTransaction())
            {
                Queue oidToVisitQueue = new Queue();
                oidToVisitQueue.Enqueue(oidDrainageObject);

                GenerateChannelConnection();
                ConcludeConnectedElements(oidToVisitQueue);
                GenerateGuidOidMapping();
                GenerateAnalysisModels();
            }
        }

        /// <summary>
        /// Unknown guids give ObjectId.Null rather than throwing.
        /// </summary>
        public static ObjectId getObjectFromGuid(string guid)
        {
            if (!Guid2Id.TryGetValue(guid, out var oid)) return ObjectId.Null;
            return oid;
        }

        /// <summary>
        /// Unknown ids give an empty string, which isConnectedToNetwork treats as "not mapped".
        /// </summary>
        public static string getGuidFromObject(ObjectId oid)
        {
            if (!Id2Guid.TryGetValue(oid, out var guid)) return string.Empty;
            return guid;
        }


        /// <summary>
        /// True when the object itself already has a guid from an earlier read, or when any valid
        /// element connected to it has one. Any exception is printed and the result falls back to
        /// false.
        /// </summary>
        public bool isConnectedToNetwork(ObjectId oidDrainageObject)
        {
            if(getGuidFromObject(oidDrainageObject) != string.Empty) return true;

            try
            {
                BaseModel? model = GetObjectModel(oidDrainageObject);
                ObjectIdCollection oidColl = new ObjectIdCollection();

                if (model != null)
                    oidColl = model.GetConnectedElements();

                foreach (ObjectId oid in oidColl)
                {
                    if (oid.IsValid() && getGuidFromObject(oid) != string.Empty)
                        return true;
                }
            }
            catch (System.Exception e)
            {
                Cmdline.WriteLine(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Precondition: BuildNetworkFromVisited has appended the network just read, so the last
        /// entry is the right one.
        /// </summary>
        private void GenerateGuidOidMapping()
        {
            var networks = DS.drainageNetworks;
            DrainageNetwork drainageNetwork = networks[networks.Count - 1];
            var allModels = drainageNetwork.getAllModels();
            foreach (BaseModel model in allModels)
            {
                Id2Guid[model.oid] = model.guid;
                Guid2Id[model.guid] = model.oid;
            }
        }

        /// <summary>
        /// Scans every channel in the active document. Ids already cached are skipped, and ids that
        /// cannot be opened as a channel are left out.
        /// </summary>
        private void GenerateChannelConnection()
        {
            ObjectIdCollection idsChannels = CivilApplication.ActiveDocument.GetChannelIds();
            foreach (ObjectId oid in idsChannels)
            {
                if (!ChannelConnections.ContainsKey(oid))
                {
                    var channel = oid.GetObject(OpenMode.ForRead) as Channel;
                    if(channel != null)
                    {
                        ChannelConnections[oid] = new()
                        {
                            channelId = oid,
                            channelName = channel.Name,
                            startConnectionId = channel.StartConnectionId,
                            endConnectionId = channel.EndConnectionId,
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Each model of the newly built network loads its own data from the database.
        /// </summary>
        private void GenerateAnalysisModels()
        {
            var networks = DS.drainageNetworks;
            DrainageNetwork drainageNetwork = networks[networks.Count - 1];
            var allModels = drainageNetwork.getAllModels();
            foreach (BaseModel model in allModels)
            {
                model.readFromDatabase();
            }

        }

        /// <summary>
        /// Picks the model type from the object's class: an exact class match for pipes, channels,
        /// structures and catchments, and derivation for storm water controls. Returns null for any
        /// other class or for a structure that cannot be opened. Its structure branch must stay in
        /// step with BuildNetworkFromVisited.
        /// </summary>
        private BaseModel? GetObjectModel(ObjectId oidDrainageObject)
        {
            if (oidDrainageObject.ObjectClass == RXObject.GetClass(typeof(Pipe)))
            {
                return new Connection(oidDrainageObject);
            }
            else if (oidDrainageObject.ObjectClass == RXObject.GetClass(typeof(Channel)))
            {
                return new Autodesk.Civil.IDDA.API.Data.AnalysisModel.Channel(oidDrainageObject);
            }
            else if (oidDrainageObject.ObjectClass == RXObject.GetClass(typeof(Structure)))
            {
                Structure? structure = oidDrainageObject.GetObject(OpenMode.ForRead) as Structure;
                if (structure != null)
                {
                    if (IsEndingStructure(structure))
                    {
                        return new BaseStructure(oidDrainageObject, true);
                    }
                    else if (IsBaseStructure(structure))
                    {
                        return new BaseStructure(oidDrainageObject, structure.StructureType == PipeNetworkStructureType.Outfall);
                    }
                    else
                    {
                        return new Manhole(oidDrainageObject);
                    }
                }
            }
            else if (oidDrainageObject.ObjectClass == RXObject.GetClass(typeof(Catchment)))
            {
                return new Inflow(oidDrainageObject);
            }
            else if (oidDrainageObject.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(StormWaterControl))))
            {
                return Autodesk.Civil.IDDA.Data.Utils.Utils.CreateStormWaterControl(oidDrainageObject);
            }

            return null;
        }

        /// <summary>
        /// Breadth-first walk. The hash set prevents revisits, and the second queue keeps the visit
        /// order, which becomes the order in which models are added to the network.
        /// </summary>
        private void ConcludeConnectedElements(Queue oidToVisitQueue)
        {
            if (oidToVisitQueue.Count == 0) return;

            Queue visitedObjectIdQueue = new Queue();
            HashSet<ObjectId> visitedObjectIdHashSet = new HashSet<ObjectId>();
            try
            {
            while (oidToVisitQueue.Count > 0)
            {
                var item = oidToVisitQueue.Dequeue();

                ObjectId oid = (ObjectId)item!;
                // An id can be queued more than once before it is first visited, because the check
                // at enqueue only sees already-visited ids; the extra copies are dropped here.
                if (item == null || !oid.IsValid() || visitedObjectIdHashSet.Contains(oid))
                {
                    continue;
                }

                visitedObjectIdHashSet.Add(oid);
                visitedObjectIdQueue.Enqueue(oid);

                var connectedElements = GetFilteredConnectedElements(oid);
                foreach (ObjectId childOid in connectedElements)
                {
                    if (!visitedObjectIdHashSet.Contains(childOid))
                    {
                        oidToVisitQueue.Enqueue(childOid);
                    }
                }
            }

            // The network is built only once the whole reachable set is known.
            BuildNetworkFromVisited(visitedObjectIdQueue);

            }
            catch (System.Exception e)
            {
                Cmdline.WriteLine(e.Message);
                // The exception is rethrown after printing, so readFromDatabase stops before the
                // mapping and model steps.
                throw;
            }
        }

        /// <summary>
        /// Keeps an outfall with the network draining into it. For example, pipe P1 ends at outfall
        /// O and pipe P2 starts at O. Walking from P1 reaches O, but from O only P1 survives the
        /// filter, so P2 is not visited. Walking from P2, O is removed from its neighbours.
        /// </summary>
        private ObjectIdCollection GetFilteredConnectedElements(ObjectId oid)
        {
            BaseModel? model = GetObjectModel(oid);
            if (model == null) return new ObjectIdCollection();

            var connectedElements = model.GetConnectedElements();

            if (IsOutfallStructure(oid))
                return FilterIncomingOnly(oid, connectedElements);
            else
                return FilterOutUpstreamOutfalls(oid, connectedElements);
        }

        private ObjectIdCollection FilterIncomingOnly(ObjectId targetStructureId, ObjectIdCollection connectedElements)
        {
            ObjectIdCollection incomingElements = new ObjectIdCollection();

            foreach (ObjectId elementId in connectedElements)
            {
                if (!elementId.IsValid()) continue;

                if (IsIncomingConnection(elementId, targetStructureId))
                    incomingElements.Add(elementId);
            }

            return incomingElements;
        }

        /// <summary>
        /// Pipes count as incoming when they end at the target, and channels when their end
        /// connection is the target. A pipe or channel that cannot be opened counts as not
        /// incoming. Any other element class, such as a catchment, always counts as incoming and is
        /// kept.
        /// </summary>
        private bool IsIncomingConnection(ObjectId elementId, ObjectId targetStructureId)
        {
            if (elementId.ObjectClass == RXObject.GetClass(typeof(Pipe)))
            {
                if (elementId.GetObject(OpenMode.ForRead) is not Pipe pipe) return false;
                return pipe.EndStructureId == targetStructureId;
            }

            if (elementId.ObjectClass == RXObject.GetClass(typeof(Channel)))
            {
                if (elementId.GetObject(OpenMode.ForRead) is not Channel channel) return false;
                return channel.EndConnectionId == targetStructureId;
            }

            return true;
        }

        /// <summary>
        /// Only pipes and channels are checked; for any other class the collection is returned
        /// unchanged.
        /// </summary>
        private ObjectIdCollection FilterOutUpstreamOutfalls(ObjectId oid, ObjectIdCollection connectedElements)
        {
            ObjectId outfallStructureId = ObjectId.Null;

            if (oid.ObjectClass == RXObject.GetClass(typeof(Pipe)))
            {
                if (oid.GetObject(OpenMode.ForRead) is Pipe pipe && IsOutfallStructure(pipe.StartStructureId))
                    outfallStructureId = pipe.StartStructureId;
            }
            else if (oid.ObjectClass == RXObject.GetClass(typeof(Channel)))
            {
                if (oid.GetObject(OpenMode.ForRead) is Channel channel && IsOutfallStructure(channel.StartConnectionId))
                    outfallStructureId = channel.StartConnectionId;
            }

            // When nothing upstream is an outfall, the same collection instance is returned, not a
            // copy.
            if (outfallStructureId == ObjectId.Null) return connectedElements;

            ObjectIdCollection filtered = new ObjectIdCollection();
            foreach (ObjectId id in connectedElements)
            {
                if (id != outfallStructureId)
                    filtered.Add(id);
            }

            return filtered;
        }

        /// <summary>
        /// Sorts each visited id into connections, structures, inflows or storm water controls.
        /// Invalid ids and ids of unmatched classes are skipped without notice.
        /// </summary>
        private void BuildNetworkFromVisited(Queue visitedQ)
        {
            DS.drainageNetworks.Add(new DrainageNetwork());
            var networks = DS.drainageNetworks;
            DrainageNetwork drainageNetwork = networks[networks.Count - 1];

            foreach (ObjectId visitedOid in visitedQ)
            {
                if (!visitedOid.IsValid()) continue;

                if (visitedOid.ObjectClass == RXObject.GetClass(typeof(Pipe)))
                {
                    Connection connection = new Connection(visitedOid);
                    drainageNetwork.connections.Add(connection);
                }
                else if (visitedOid.ObjectClass == RXObject.GetClass(typeof(Channel)))
                {
                        Autodesk.Civil.IDDA.API.Data.AnalysisModel.Channel channel = new Autodesk.Civil.IDDA.API.Data.AnalysisModel.Channel(visitedOid);
                    drainageNetwork.connections.Add(channel);
                }
                else if (visitedOid.ObjectClass == RXObject.GetClass(typeof(Structure)))
                {
                    // A structure that cannot be opened aborts the whole build;
                    // ConcludeConnectedElements prints the error and rethrows it.
                    if (visitedOid.GetObject(OpenMode.ForRead) is not Structure structure)
                        throw new System.IO.InvalidDataException();

                    if (IsEndingStructure(structure))
                    {
                        BaseStructure boundaryNode = new BaseStructure(visitedOid, true);
                        drainageNetwork.structures.Add(boundaryNode);
                    }
                    else if (IsBaseStructure(structure))
                    {
                        // The flag is set only for outfalls, so culverts and non-barrel parts
                        // become non-boundary base structures.
                        BaseStructure baseNode = new BaseStructure(visitedOid, structure.StructureType == PipeNetworkStructureType.Outfall);
                        drainageNetwork.structures.Add(baseNode);
                    }
                    else
                    {
                        Manhole manhole = new Manhole(visitedOid);
                        drainageNetwork.structures.Add(manhole);
                    }
                }
                else if (visitedOid.ObjectClass == RXObject.GetClass(typeof(Catchment)))
                {
                    Inflow inflow = new Inflow(visitedOid);
                    drainageNetwork.inflows.Add(inflow);
                }
                else if (visitedOid.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(StormWaterControl))))
                {
                    // A null from the factory means the control is left out of the network.
                    var detention = Autodesk.Civil.IDDA.Data.Utils.Utils.CreateStormWaterControl(visitedOid);
                    if (detention != null)
                        drainageNetwork.stormWaterControls.Add(detention);
                }
            }
        }

        /// <summary>
        /// Only a structure of part type Barrel that is neither an outfall nor a culvert fails this
        /// test; that case is modelled as a Manhole.
        /// </summary>
        private static bool IsBaseStructure(Structure structure)
        {
            return structure.StructureType == PipeNetworkStructureType.Outfall ||
                   structure.StructureType == PipeNetworkStructureType.Culvert ||
                   structure.PartType != PartType.Barrel;
        }

        /// <summary>
        /// Uses an exact class match, so an invalid id or any non-Structure id yields false without
        /// opening anything.
        /// </summary>
        private static bool IsOutfallStructure(ObjectId oid)
        {
            if (!oid.IsValid() || oid.ObjectClass != RXObject.GetClass(typeof(Structure)))
                return false;

            return oid.GetObject(OpenMode.ForRead) is Structure structure &&
                   structure.StructureType == PipeNetworkStructureType.Outfall;
        }

        public static bool IsEndingStructure(Structure structure)
        {
            // The logic is:
            //     1. expect: if no opening pipes found, structure is an ee case
            //     2. expect: assuming one or more opening pipes found:
            //         a. if opening pipe is unknown flow direction, it's startStructureId matches, structure is not an ee
            //         b. if opening pipe is known flow direction, and it is outgoing from structure, then structure is not an ee

            int countConnectedPipes = structure.ConnectedPipesCount;
            for (int i = 0; i < countConnectedPipes; ++i)
            {
                ObjectId oidConnectedPipe = structure.get_ConnectedPipe(i);
                // Connected ids that do not open as pipes are ignored rather than treated as
                // opening pipes.
                if (oidConnectedPipe.GetObject(OpenMode.ForRead) is not Pipe pipe) continue;

                bool fFoundAnOpeningPipe = false;
                switch (pipe.FlowDirection)
                {
                    case FlowDirectionType.Unknown:
                        fFoundAnOpeningPipe = (pipe.StartStructureId == structure.ObjectId);
                        break;
                    case FlowDirectionType.In:
                    case FlowDirectionType.Both:
                    case FlowDirectionType.Backward:
                        // For these directions the structure itself reports whether pipe i leaves
                        // it.
                        fFoundAnOpeningPipe  = structure.IsConnectedPipeFlowingOut(i);
                        break;
                    default:
                        // Any other direction value never makes the pipe count as opening.
                        fFoundAnOpeningPipe = false;
                        break;
                }

                if (fFoundAnOpeningPipe) return false;
            }

            // A structure that begins a channel is not ending. With an empty channel cache this
            // check finds nothing, so the result rests on the pipes alone.
            ObjectId oid = structure.ObjectId;
            foreach (var item in ChannelConnections)
            {
                if (oid == item.Value.startConnectionId)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
