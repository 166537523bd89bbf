/*
 * Reads one Civil 3D pipe from the drawing database into a flat analysis record. The record holds
 * end-structure GUID strings, loss coefficients, invert elevations in metres, a shape-specific
 * cross section with dimensions in millimetres, length, an optional curve midpoint and a Manning
 * coefficient. Each end is taken first from a stormwater control that lists the pipe as an outflow
 * (start) or inflow (end). Otherwise it comes from the pipe's own structure properties, and ends
 * and inverts are swapped when flow runs Backward so "start" means upstream. Missing or zero
 * Manning values fall back to 0.012 and the pipe's guid is recorded in
 * ManningsnWarnings.connectionGuids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using Autodesk.AutoCAD.Geometry;
    using Autodesk.Civil.ApplicationServices;
    using Autodesk.Civil.IDDA.Data;
    using Utils = Autodesk.Civil.IDDA.Data.Utils;
    public class Connection : BaseModel
    {
        /// <summary>
        /// Attribute ids read through Utils.DatabaseUtils.GetAttribute for the start and end
        /// inverts in drawing direction; readFromDatabase may swap them afterwards.
        /// </summary>
        const uint kAttrIdStartInvertElevation = 33923394;
        const uint kAttrIdEndInvertElevation = 33923396;
        /// <summary>
        /// Multiplies metre values into millimetres. Only cross-section dimensions are scaled by
        /// it; elevations, coordinates and length stay in metres.
        /// </summary>
        protected const double kM_TO_MM = 1000.0;
        /// <summary>
        /// Defaults to an empty string, so an unconnected end reads as empty rather than null.
        /// </summary>
        public string startStructure { get; set; } = string.Empty;
        public string endStructure { get; set; } = string.Empty;
        /// <summary>
        /// These 0.1 defaults stand until readFromDatabase copies the pipe's own loss values
        /// through the property-name mapping.
        /// </summary>
        public double entryLoss { get; set; } = 0.1;
        public double exitLoss { get; set; } = 0.1;
        public double averageLoss { get; set; } = 0.1;
        public int noBarrels { get; set; } = 1;
        public double usil { get; set; }
        public double dsil { get; set; }
        /// <summary>
        /// Placeholder only; readFromDatabase replaces it with a new object chosen by the pipe's
        /// swept shape.
        /// </summary>
        public ICrossSection crossSection { get; set; } = new CircularCrossSection();
        /// <summary>
        /// Assigned only for curved pipes; straight pipes leave it at its default.
        /// </summary>
        public Point2D curved { get; set; }
        public double length { get; set; }
        public Manningsn velocityCalculation { get; set; } = new Manningsn();
        public Connection(Autodesk.AutoCAD.DatabaseServices.ObjectId oidObject) : base(oidObject) { }
        public override void readFromDatabase()
        {
            var pipe = oid.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Pipe;
            // Any object that is not a Pipe aborts the read before any property is set.
            if (pipe == null)
                throw new System.IO.InvalidDataException();
            // get common properties of connection
            Utils.PropertyNames.SetPropertyFromProperty(this, Utils.PropertyNames.connectionPropertyNames["name"], pipe);
            // Non-null only when some stormwater control names this pipe; such a control overrides
            // the pipe's own structure at that end.
            var startId = GetPipeConnectedSWC(true);
            var endId = GetPipeConnectedSWC(false);

            // The pipe's own start and end structures as GUID strings, empty when the structure id
            // is null; each property is fetched twice, once for the null test and once for the
            // lookup.
            var sInId = ((Autodesk.AutoCAD.DatabaseServices.ObjectId)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["startStructure"].c3dPropertyName)).IsNull ? string.Empty : DrainageSystemReader.getGuidFromObject((Autodesk.AutoCAD.DatabaseServices.ObjectId)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["startStructure"].c3dPropertyName));
            var eInId = ((Autodesk.AutoCAD.DatabaseServices.ObjectId)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["endStructure"].c3dPropertyName)).IsNull ? string.Empty : DrainageSystemReader.getGuidFromObject((Autodesk.AutoCAD.DatabaseServices.ObjectId)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["endStructure"].c3dPropertyName));
            // Without a control, a Backward pipe takes its end structure as start. Example: a pipe
            // drawn from A to B with flow B to A gets startStructure = B and endStructure = A.
            if (!startId.IsNull)
            {
                Utils.PropertyNames.SetPropertyFromValue(this, Utils.PropertyNames.connectionPropertyNames["startStructure"], DrainageSystemReader.getGuidFromObject(startId));
            }
            else
            {
                Utils.PropertyNames.SetPropertyFromValue(this, Utils.PropertyNames.connectionPropertyNames["startStructure"],
                    pipe.FlowDirection == Autodesk.Civil.DatabaseServices.FlowDirectionType.Backward ? eInId : sInId);
            }
            if (!endId.IsNull)
                Utils.PropertyNames.SetPropertyFromValue(this, Utils.PropertyNames.connectionPropertyNames["endStructure"], DrainageSystemReader.getGuidFromObject(endId));
            else
                Utils.PropertyNames.SetPropertyFromValue(this, Utils.PropertyNames.connectionPropertyNames["endStructure"],
                    pipe.FlowDirection == Autodesk.Civil.DatabaseServices.FlowDirectionType.Backward ? sInId : eInId);

            Utils.PropertyNames.SetPropertyFromProperty(this, Utils.PropertyNames.connectionPropertyNames["entryLoss"], pipe);
            Utils.PropertyNames.SetPropertyFromProperty(this, Utils.PropertyNames.connectionPropertyNames["exitLoss"], pipe);
            Utils.PropertyNames.SetPropertyFromProperty(this, Utils.PropertyNames.connectionPropertyNames["averageLoss"], pipe);

            // The casts to double require GetAttribute to return a boxed double; any other value
            // throws InvalidCastException here.
            var invert1InMeters = Utils.UnitConversion.ConvertValueToMetres((double)Utils.DatabaseUtils.GetAttribute(pipe, kAttrIdStartInvertElevation));
            var invert2InMeters = Utils.UnitConversion.ConvertValueToMetres((double)Utils.DatabaseUtils.GetAttribute(pipe, kAttrIdEndInvertElevation));
            // swap if flow is in negative direction of alignment
            if (pipe.FlowDirection == Autodesk.Civil.DatabaseServices.FlowDirectionType.Backward)
            {
                // Swapped to match the structure swap above, so the start invert belongs to the
                // upstream end.
                Utils.PropertyNames.SetPropertyFromValue(this, Utils.PropertyNames.connectionPropertyNames["startInvertElevation"], invert2InMeters);
                Utils.PropertyNames.SetPropertyFromValue(this, Utils.PropertyNames.connectionPropertyNames["endInvertElevation"], invert1InMeters);
            }
            else
            {
                Utils.PropertyNames.SetPropertyFromValue(this, Utils.PropertyNames.connectionPropertyNames["startInvertElevation"], invert1InMeters);
                Utils.PropertyNames.SetPropertyFromValue(this, Utils.PropertyNames.connectionPropertyNames["endInvertElevation"], invert2InMeters);
            }
            // figure out cross section
            switch (pipe.CrossSectionalShape)
            {
                // The point at parameter 0.5 is taken as the section centre; only X and Y are
                // kept, converted to metres.
                case Autodesk.Civil.DatabaseServices.SweptShapeType.Circular:
                    Point3d centerPoint = pipe.GetPointAtParam(0.5);
                    crossSection = new CircularCrossSection()
                    {
                        centrePoint = new Point2D
                        {
                            x = Utils.UnitConversion.ConvertValueToMetres(centerPoint.X),
                            y = Utils.UnitConversion.ConvertValueToMetres(centerPoint.Y)
                        }
                    };
                    // Diameter goes from drawing units to metres, then to millimetres; for example
                    // 0.3 m becomes 300.
                    Utils.PropertyNames.SetPropertyFromValue(crossSection, Utils.PropertyNames.connectionPropertyNames["innerDiameter"], Utils.UnitConversion.ConvertValueToMetres((double)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["innerDiameter"].c3dPropertyName)) * kM_TO_MM);
                    break;
                // Box, arch and elliptical sections all read width and height the same way, each
                // converted to millimetres.
                case Autodesk.Civil.DatabaseServices.SweptShapeType.Box:
                    crossSection = new RectangularCrossSection();
                    Utils.PropertyNames.SetPropertyFromValue(crossSection, Utils.PropertyNames.connectionPropertyNames["innerWidth"], Utils.UnitConversion.ConvertValueToMetres((double)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["innerWidth"].c3dPropertyName)) * kM_TO_MM);
                    Utils.PropertyNames.SetPropertyFromValue(crossSection, Utils.PropertyNames.connectionPropertyNames["innerHeight"], Utils.UnitConversion.ConvertValueToMetres((double)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["innerHeight"].c3dPropertyName)) * kM_TO_MM);
                    break;
                case Autodesk.Civil.DatabaseServices.SweptShapeType.Arch:
                    crossSection = new ArchCrossSection();
                    Utils.PropertyNames.SetPropertyFromValue(crossSection, Utils.PropertyNames.connectionPropertyNames["innerWidth"], Utils.UnitConversion.ConvertValueToMetres((double)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["innerWidth"].c3dPropertyName)) * kM_TO_MM);
                    Utils.PropertyNames.SetPropertyFromValue(crossSection, Utils.PropertyNames.connectionPropertyNames["innerHeight"], Utils.UnitConversion.ConvertValueToMetres((double)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["innerHeight"].c3dPropertyName)) * kM_TO_MM);
                    break;
                case Autodesk.Civil.DatabaseServices.SweptShapeType.Elliptical:
                // Both ellipse kinds map to the same EllipticalCrossSection, so the distinction
                // between them is lost.
                case Autodesk.Civil.DatabaseServices.SweptShapeType.HorizontalEllipse:
                    crossSection = new EllipticalCrossSection();
                    Utils.PropertyNames.SetPropertyFromValue(crossSection, Utils.PropertyNames.connectionPropertyNames["innerWidth"], Utils.UnitConversion.ConvertValueToMetres((double)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["innerWidth"].c3dPropertyName)) * kM_TO_MM);
                    Utils.PropertyNames.SetPropertyFromValue(crossSection, Utils.PropertyNames.connectionPropertyNames["innerHeight"], Utils.UnitConversion.ConvertValueToMetres((double)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["innerHeight"].c3dPropertyName)) * kM_TO_MM);
                    break;
                // Egg sections take height only; no width is read.
                case Autodesk.Civil.DatabaseServices.SweptShapeType.Egg:
                    crossSection = new EggCrossSection();
                    Utils.PropertyNames.SetPropertyFromValue(crossSection, Utils.PropertyNames.connectionPropertyNames["innerHeight"], Utils.UnitConversion.ConvertValueToMetres((double)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["innerHeight"].c3dPropertyName)) * kM_TO_MM);
                    break;
                // Any other shape throws NotSupportedException and stops the whole read, leaving
                // the earlier properties already set.
                default:
                    throw new System.NotSupportedException("Cross sectional shape of pipe: " + pipe.Name + "is not Circular or Rectangular, could not continue.");
            }
            // Length stays in metres, unlike the millimetre cross-section dimensions.
            Utils.PropertyNames.SetPropertyFromValue(this, Utils.PropertyNames.connectionPropertyNames["length"],
                Utils.UnitConversion.ConvertValueToMetres((double)Utils.PropertyNames.GetPropValue(pipe, Utils.PropertyNames.connectionPropertyNames["length"].c3dPropertyName)));
            if (pipe.SubEntityType == Autodesk.Civil.DatabaseServices.PipeSubEntityType.Curved)
            {
                // The midpoint of a curved pipe is stored in metres as an X/Y point with Z
                // dropped.
                var cPoint = pipe.GetPointAtParam(0.5);
                this.curved = new Point2D
                {
                    x = Utils.UnitConversion.ConvertValueToMetres(cPoint.X),
                    y = Utils.UnitConversion.ConvertValueToMetres(cPoint.Y)
                };
            }

            // A non-zero coefficient is copied and the guid is removed from the warning set, so a
            // later re-read clears an earlier warning. A zero or absent coefficient uses 0.012 and
            // adds the guid once, because each add and remove is guarded by Contains.
            if (pipe.HasManningCoefficient)
            {
                if (pipe.ManningCoefficient != 0)
                {
                    Utils.PropertyNames.SetPropertyFromProperty(
                        this.velocityCalculation,
                        Utils.PropertyNames.connectionPropertyNames["manningCoefficient"],
                        pipe
                    );
                    if (ManningsnWarnings.connectionGuids.Contains(guid))
                        ManningsnWarnings.connectionGuids.Remove(guid);
                }
                else
                {
                    Utils.PropertyNames.SetPropertyFromValue(
                        this.velocityCalculation,
                        Utils.PropertyNames.connectionPropertyNames["manningCoefficient"],
                        0.012
                    );
                    if (!ManningsnWarnings.connectionGuids.Contains(guid))
                        ManningsnWarnings.connectionGuids.Add(guid);

                }
            }
            else
            {
                Utils.PropertyNames.SetPropertyFromValue(
                    this.velocityCalculation,
                    Utils.PropertyNames.connectionPropertyNames["manningCoefficient"],
                    0.012
                );
                if (!ManningsnWarnings.connectionGuids.Contains(guid))
                    ManningsnWarnings.connectionGuids.Add(guid);
            }
        }
        /// <summary>
        /// Collects the pipe's start and end structures that pass Utils.Utils.IsValid. It then
        /// checks every stormwater control in the document and adds each one whose own
        /// GetConnectedElements contains this pipe. No deduplication is done, and an object that is
        /// not a Pipe skips only the structure step.
        /// </summary>
        public override Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection GetConnectedElements()
        {
            var list = new Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection();
            if ((oid.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Pipe) is Autodesk.Civil.DatabaseServices.Pipe pipe)
            {
                if (Utils.Utils.IsValid(pipe.StartStructureId)) list.Add(pipe.StartStructureId);
                if (Utils.Utils.IsValid(pipe.EndStructureId)) list.Add(pipe.EndStructureId);
            }
            foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId id in Autodesk.Civil.ApplicationServices.CivilDocument.GetCivilDocument(oid.Database).GetStormWaterControlIds())
            {
                // Controls that CreateStormWaterControl cannot build (null) are skipped.
                var swc = Utils.Utils.CreateStormWaterControl(id);
                if (swc != null && swc.GetConnectedElements().Contains(oid))
                    list.Add(id);
            }
            return list;
        }
        /// <summary>
        /// Returns the first control whose outflow list (when bCheckStart) or inflow list contains
        /// this pipe. With no match, the default id is returned, which readFromDatabase detects
        /// through IsNull.
        /// </summary>
        Autodesk.AutoCAD.DatabaseServices.ObjectId GetPipeConnectedSWC(bool bCheckStart)
        {
            var result = default(Autodesk.AutoCAD.DatabaseServices.ObjectId);
            var pipeId = oid;
            foreach (var (id, swc) in Autodesk.Civil.ApplicationServices.CivilDocument.GetCivilDocument(pipeId.Database).GetStormWaterControlIds().Cast<Autodesk.AutoCAD.DatabaseServices.ObjectId>().Select(id => (id, swc: id.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.StormWaterControl)))
            {
                // Ids that do not open as a StormWaterControl are passed over instead of stopping
                // the search.
                if (swc == null)
                    continue;
                if ((bCheckStart ? swc.GetOutflowPipes() : swc.GetInflowPipes()).Contains(oid))
                {
                    result = id;
                    break;
                }
            }
            return result;
        }
    }
}
