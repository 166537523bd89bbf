/*
 * Reads a drawing structure as a manhole node. After the shared structure reading, it reads sump
 * depth, cover and invert levels, inner size and chamber depth, each converted to metres, through
 * the PropertyNames mappings. Its readConnectedCatchments override, which the base reading
 * invokes, routes the catchments of grade, combination and slot inlets into a single Hec22 object.
 * Any other structure type falls back to the base behaviour of one inlet detail per catchment.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.IDDA.Data.Utils;
using System.IO;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.Data;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class Manhole : CommonStructure
    {
        public override string type { get; set; } = "Manhole";

        public string coverType { get; set; } = "Cover";
        public Manhole(ObjectId oidObject) : base(oidObject) { }
        public double sumpDepth { get; set; }
        public double coverLevel { get; set; }
        public double invertLevel { get; set; }
        public double innerDiameterLength { get; set; }
        public double? innerWidth { get; set; }
        public double chamberDepth { get; set; }
        public Hec22 hec22 { get; set; }

        public override void readFromDatabase()
        {
            // Runs first so that name, coordinate, connections and catchment handling are in place
            // before the dimensions are read.
            base.readFromDatabase();
            Structure structure = oid.GetObject(OpenMode.ForRead) as Structure;
            if (structure == null) throw new InvalidDataException();
            // Each value is fetched by its Civil 3D property name, cast to double and converted to
            // metres before being stored under the mapped property.
            PropertyNames.SetPropertyFromValue(this,
                PropertyNames.structurePropertyNames["sumpDepth"],
                ((double)PropertyNames.GetPropValue(structure,
                    PropertyNames.structurePropertyNames["sumpDepth"].c3dPropertyName)).ConvertValueToMetres());

            PropertyNames.SetPropertyFromValue(this,
                PropertyNames.structurePropertyNames["coverLevel"],
                ((double) PropertyNames.GetPropValue(structure,
                    PropertyNames.structurePropertyNames["coverLevel"].c3dPropertyName)).ConvertValueToMetres());

            PropertyNames.SetPropertyFromValue(this,
                PropertyNames.structurePropertyNames["invertLevel"],
                ((double) PropertyNames.GetPropValue(structure,
                    PropertyNames.structurePropertyNames["invertLevel"].c3dPropertyName)).ConvertValueToMetres());

            PropertyNames.SetPropertyFromValue(this,
                PropertyNames.structurePropertyNames["innerDiameterLength"],
                ((double) PropertyNames.GetPropValue(structure,
                    PropertyNames.structurePropertyNames["innerDiameterLength"].c3dPropertyName)).ConvertValueToMetres());
            
            // innerWidth is read only for rectangular shapes, so for any other shape it keeps its
            // existing value, null on a fresh object.
            if (structure.BoundingShape == BoundingShapeType.Rectangular)
                PropertyNames.SetPropertyFromValue(this,
                    PropertyNames.structurePropertyNames["innerWidth"],
                    ((double) PropertyNames.GetPropValue(structure,
                        PropertyNames.structurePropertyNames["innerWidth"].c3dPropertyName)).ConvertValueToMetres());
            // When innerWidth has a value the two readings trade places; for example
            // innerDiameterLength 1.2 and innerWidth 0.9 become 0.9 and 1.2.
            if (innerWidth != null) (innerDiameterLength, innerWidth) = (innerWidth.Value, innerDiameterLength);
            
            PropertyNames.SetPropertyFromValue(this, PropertyNames.structurePropertyNames["chamberDepth"], ((double) PropertyNames.GetPropValue(structure, PropertyNames.structurePropertyNames["chamberDepth"].c3dPropertyName)).ConvertValueToMetres());
        }

        public override void readConnectedCatchments()
        {
            Structure structure = oid.GetObject(OpenMode.ForRead) as Structure;
            if (structure == null) throw new InvalidDataException();
            ObjectIdCollection connectedCatchmentIds = structure.GetConnectedCatchmentIds();

            // With no connected catchments, neither a Hec22 object nor any inlet detail is
            // created.
            if (connectedCatchmentIds.Count > 0)
            {
                if (structure.StructureType == PipeNetworkStructureType.GradeInlet
                    || structure.StructureType == PipeNetworkStructureType.CombinationInlet
                    || structure.StructureType == PipeNetworkStructureType.SlotInlet)
                {
                    // The null check keeps a single Hec22 per manhole, built from this structure's
                    // id and given the coordinate that the base reading has already set.
                    if (hec22 == null)
                    {
                        hec22 = new Hec22(oid);
                        hec22.readFromDatabase();
                        hec22.attachmentPoint = coordinate;
                        // The outer condition already holds here, so the bypass GUID is recorded
                        // only for on-grade inlets that have a bypass target.
                        if (isInletType(structure.StructureType)
                            && structure.InletLocation == InletLocationType.OnGrade
                            && structure.BypassTarget != ObjectId.Null)
                            hec22.bypassConnectedItemGUID = DrainageSystemReader.getGuidFromObject(structure.BypassTarget);
                    }
                    // Each id that opens as a Catchment adds its GUID; the name is assigned inside
                    // the loop, so it is only set here when at least one catchment opens.
                    foreach (ObjectId catchmentid in connectedCatchmentIds)
                    {
                        if (catchmentid.GetObject(OpenMode.ForRead) as Catchment == null)
                            continue;
                        hec22.connectedItemsGUID.Add(DrainageSystemReader.getGuidFromObject(catchmentid));
                        hec22.name = structure.Name + " Hec22";
                    }
                }
                else
                    base.readConnectedCatchments();
            }
        }

        /// <summary>
        /// Returns true only for grade, combination and slot inlets.
        /// </summary>
        public bool isInletType(PipeNetworkStructureType structureType)
        {
            return structureType == PipeNetworkStructureType.GradeInlet
                   || structureType == PipeNetworkStructureType.CombinationInlet
                   || structureType == PipeNetworkStructureType.SlotInlet;
        }
    }
}
