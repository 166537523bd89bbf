/*
 * Describes an inlet in the analysis model. readFromDatabase sets a NoRestriction capacity by
 * default, copies the name of any Civil 3D entity behind the id, and records that object's own
 * GUID when it is a catchment or pipe. A null id or another kind of object leaves the defaults in
 * place.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.IDDA.Data.Utils;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    /// <summary>
    /// Capacity marker with no parameters; it carries only its type string.
    /// </summary>
    public class NoRestriction
    {
        public string type { get; set; } = "NoRestriction";
    }

    public class InletDetail : BaseModel
    {
        /// <summary>
        /// Fixed default; readFromDatabase never changes it.
        /// </summary>
        public string inletDestination { get; set; } = "PondingArea";
        public Point3D attachmentPoint { get; set; } = new Point3D();
        public NoRestriction? capacityDetails { get; set; }
        public List<string> connectedItemsGUID { get; set; } = new List<string>();

        public InletDetail(ObjectId oidObject) : base(oidObject)
        {
        }

        public override void readFromDatabase()
        {

            // Runs before the early returns, so capacityDetails is set even when oid is null or is
            // not a Civil entity.
            if (capacityDetails == null)
            {
                capacityDetails = new NoRestriction();
            }

            if (oid == ObjectId.Null)
                return;

            Autodesk.Civil.DatabaseServices.Entity entity = oid.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity;
            if (entity == null)
                return;
            PropertyNames.SetPropertyFromProperty(this, PropertyNames.inletPropertyNames["name"], entity);

            var catchment = entity as Catchment;
            var pipe = entity as Pipe;

            if (catchment == null && pipe == null)
                return;

            // The GUID is of the inlet's own object; List.Add appends on every call, so reading
            // twice lists it twice.
            connectedItemsGUID.Add(DrainageSystemReader.getGuidFromObject(oid));
        }
    }
}
