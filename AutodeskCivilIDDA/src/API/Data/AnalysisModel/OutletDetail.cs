/*
 * Models an outlet and the flow controls it can hold. FreeDischarge, Orifice and Weir each
 * implement IFlowControl and carry a type string beside their parameters.
 * OutletDetail.readFromDatabase only copies a pipe's name and GUID, and flowControl keeps its
 * FreeDischarge default. A null id or a non-pipe object returns with nothing read.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.IDDA.Data.Utils;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class FreeDischarge : IFlowControl
    {
        public string type { get; set; } = "FreeDischarge";
    }

    public class Orifice : IFlowControl
    {
        public string type { get; set; } = "Orifice";
        public double diameter { get; set; }
        public double coefficientOfDischarge { get; set; }
        public double invertLevel { get; set; }
    }

    public class Weir : IFlowControl
    {
        public string type { get; set; } = "Weir";
        public double width { get; set; }
        public double coefficientOfDischarge { get; set; }
        public double invertLevel { get; set; }
    }

    public class OutletDetail : BaseModel
    {
        public Point3D attachmentPoint { get; set; } = new Point3D();
        public string connectedItemGUID { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to FreeDischarge; nothing in this class assigns another control.
        /// </summary>
        public IFlowControl flowControl { get; set; } = new FreeDischarge();
        public OutletDetail(ObjectId oidObject) : base(oidObject) { }
        public override void readFromDatabase()
        {
            if (oid == ObjectId.Null)
                return;
            var pipe = oid.GetObject(OpenMode.ForRead) as Pipe;
            if (pipe == null)
                return;
            PropertyNames.SetPropertyFromProperty(this, PropertyNames.outletPropertyNames["name"], pipe);
            // The GUID comes from the outlet's own pipe id, not from a connected object.
            connectedItemGUID = DrainageSystemReader.getGuidFromObject(oid);
        }
    }
}
