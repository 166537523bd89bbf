/*
 * Builds the analysis-model view of a drainage structure from its drawing object. readFromDatabase
 * opens the Structure, copies its name and stores its position in metres. It then collects inlet
 * and outlet details from connected catchments, pipes and the channel connections held in
 * DrainageSystemReader.ChannelConnections. A pipe's role comes from its flow direction checked
 * against this node's guid, or from the structure itself when the direction is none or mixed.
 * GetConnectedElements gathers the ids of the same kinds of neighbours without building details,
 * and subclasses may replace readConnectedCatchments, which readFromDatabase calls once the
 * coordinate and lists are ready.
 */
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.IDDA.Data.Utils;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using Utils = Autodesk.Civil.IDDA.Data.Utils;
    public abstract class CommonStructure : BaseNode
    {
        public CommonStructure(ObjectId oidObject) : base(oidObject)
        {
        }

        public override void readFromDatabase()
        {
            Structure structure = oid.GetObject(OpenMode.ForRead) as Structure;
            // Throws when the id does not open as a Structure, so only structure ids may be passed
            // in.
            if (structure == null) throw new InvalidDataException();

            PropertyNames.SetPropertyFromProperty(this,
                PropertyNames.structurePropertyNames["name"],
                structure);

            Point3d position = structure.Position;
            // Each axis is converted to metres before storage, and every inlet and outlet built
            // below reuses this point as its attachment point.
            coordinate = new Point3D
            {
                x = position.X.ConvertValueToMetres(),
                y = position.Y.ConvertValueToMetres(),
                z = position.Z.ConvertValueToMetres(),
            };

            // The lists are created only when missing, so a second call to readFromDatabase
            // appends to the existing details instead of replacing them.
            if (inletDetails == null) inletDetails = new List<InletDetail>();
            if (outletDetails == null) outletDetails = new List<OutletDetail>();

            // Runs after the coordinate and lists exist, because catchment inlets copy the
            // coordinate and are added to inletDetails.
            readConnectedCatchments();

            int pipeCount = structure.ConnectedPipesCount;
            for (int i = 0; i < pipeCount; i++)
            {
                ObjectId pipeId = structure.get_ConnectedPipe(i);
                // Pipes for which getGuidFromObject returns an empty string are skipped, so every
                // recorded pipe detail carries a GUID.
                if (DrainageSystemReader.getGuidFromObject(pipeId) == string.Empty) continue;

                Pipe pipe = pipeId.GetObject(OpenMode.ForRead) as Pipe;
                if (pipe == null) continue;

                bool pipeIsInlet = false;
                bool pipeIsOutlet = false;

                // Example: for a LeftToRight pipe whose end structure has this node's guid, the
                // pipe is an inlet, and if its start structure has it, an outlet; Backward swaps
                // the ends. Any value not listed leaves both flags false, and the pipe adds
                // nothing.
                switch (pipe.FlowDirection)
                {
                    case FlowDirectionType.LeftToRight:
                        pipeIsInlet = DrainageSystemReader.getGuidFromObject(pipe.EndStructureId) == guid;
                        pipeIsOutlet = DrainageSystemReader.getGuidFromObject(pipe.StartStructureId) == guid;
                        break;

                    case FlowDirectionType.Backward:
                        pipeIsInlet = DrainageSystemReader.getGuidFromObject(pipe.StartStructureId) == guid;
                        pipeIsOutlet = DrainageSystemReader.getGuidFromObject(pipe.EndStructureId) == guid;
                        break;

                    case FlowDirectionType.None:
                    case FlowDirectionType.Mixed:
                        // Without one overall direction, the structure's own per-connection flags
                        // decide, looked up with the same index i as the pipe.
                        pipeIsInlet = structure.IsConnectedPipeFlowingIn(i);
                        pipeIsOutlet = structure.IsConnectedPipeFlowingOut(i);
                        break;
                }

                // Both flags can be true together, in which case the same pipe yields an inlet
                // entry and an outlet entry.
                if (pipeIsInlet)
                {
                    var inlet = new InletDetail(ObjectId.Null);
                    PropertyNames.SetPropertyFromProperty(inlet, PropertyNames.inletPropertyNames["name"], pipe);
                    inlet.connectedItemsGUID.Add(DrainageSystemReader.getGuidFromObject(pipeId));
                    inlet.attachmentPoint = coordinate;
                    inlet.readFromDatabase();
                    inletDetails.Add(inlet);
                }

                if (pipeIsOutlet)
                {
                    var outlet = new OutletDetail(ObjectId.Null);
                    PropertyNames.SetPropertyFromProperty(outlet, PropertyNames.outletPropertyNames["name"], pipe);
                    PropertyNames.SetPropertyFromValue(outlet, PropertyNames.outletPropertyNames["connectedItemGUID"], DrainageSystemReader.getGuidFromObject(pipeId));
                    outlet.attachmentPoint = coordinate;
                    outlet.readFromDatabase();
                    outletDetails.Add(outlet);
                }
            }

            // Channel edges
            foreach (var kvp in DrainageSystemReader.ChannelConnections)
            {
                // A channel that ends at this structure becomes an inlet and one that starts here
                // an outlet, both named from the recorded channel name rather than read from a
                // drawing object.
                if (oid == kvp.Value.endConnectionId)
                {
                    var inlet = new InletDetail(ObjectId.Null);
                    PropertyNames.SetPropertyFromValue(inlet, PropertyNames.inletPropertyNames["name"], kvp.Value.channelName);
                    inlet.connectedItemsGUID.Add(DrainageSystemReader.getGuidFromObject(kvp.Value.channelId));
                    inlet.attachmentPoint = coordinate;
                    inlet.readFromDatabase();
                    inletDetails.Add(inlet);
                }

                if (oid == kvp.Value.startConnectionId)
                {
                    var outlet = new OutletDetail(ObjectId.Null);
                    PropertyNames.SetPropertyFromValue(outlet, PropertyNames.outletPropertyNames["name"], kvp.Value.channelName);
                    PropertyNames.SetPropertyFromValue(outlet, PropertyNames.outletPropertyNames["connectedItemGUID"], DrainageSystemReader.getGuidFromObject(kvp.Value.channelId));
                    outlet.attachmentPoint = coordinate;
                    outletDetails.Add(outlet);
                }
            }
        }

        /// <summary>
        /// Returns an empty collection, without throwing, when the id does not open as a Structure.
        /// Pipe and catchment ids failing Utils.IsValid are left out, and a channel id is added
        /// whenever the channel starts or ends here.
        /// </summary>
        public override ObjectIdCollection GetConnectedElements()
        {
            ObjectIdCollection retIds = new ObjectIdCollection();
            Structure structure = oid.GetObject(OpenMode.ForRead) as Structure;
            if (structure != null)
            {
                // Add connected pipes
                int pipeCount = structure.ConnectedPipesCount;
                for (int i = 0; i < pipeCount; i++)
                {
                    ObjectId pipeId = structure.get_ConnectedPipe(i);
                    if (Utils.Utils.IsValid(pipeId))
                    {
                        retIds.Add(pipeId);
                    }
                }

                // Add connected catchments
                ObjectIdCollection catchmentIds = structure.GetConnectedCatchmentIds();
                foreach (ObjectId catchmentId in catchmentIds)
                {
                    if (Utils.Utils.IsValid(catchmentId))
                    {
                        retIds.Add(catchmentId);
                    }
                }

                // Add channel edges that flow to this structure
                foreach (var edge in DrainageSystemReader.ChannelConnections)
                {
                    if (oid == edge.Value.startConnectionId ||
                        oid == edge.Value.endConnectionId)
                    {
                        retIds.Add(edge.Value.channelId);
                    }
                }
            }
            return retIds;
        }

        /// <summary>
        /// Adds one InletDetail for each connected id that opens as a Catchment, named from the
        /// catchment and linked by its GUID; other ids are skipped. It copies coordinate, so it
        /// relies on readFromDatabase having set it first.
        /// </summary>
        public virtual void readConnectedCatchments()
        {
            Structure structure = oid.GetObject(OpenMode.ForRead) as Structure;
            if (structure == null) throw new InvalidDataException();

            ObjectIdCollection connectedCatchmentIds = structure.GetConnectedCatchmentIds();
            foreach (ObjectId catchmentid in connectedCatchmentIds)
            {
                Catchment catchment = catchmentid.GetObject(OpenMode.ForRead) as Catchment;
                if (catchment == null) continue;
                var inletDetail = new InletDetail(ObjectId.Null);
                PropertyNames.SetPropertyFromProperty(inletDetail,
                    PropertyNames.inletPropertyNames["name"],
                    catchment);
                inletDetail.connectedItemsGUID.Add(DrainageSystemReader.getGuidFromObject(catchmentid));
                inletDetail.attachmentPoint = coordinate;
                inletDetail.readFromDatabase();
                // The null-conditional call means nothing is added if this runs before the list
                // has been created.
                inletDetails?.Add(inletDetail);
            }
        }
    }
}
