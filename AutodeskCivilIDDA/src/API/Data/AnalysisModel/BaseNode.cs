/*
 * Abstract node of the analysis model. It extends BaseModel with a coordinate and a type tag that
 * subclasses define. Its inlet, outlet and outfall details stay null until they are assigned.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.Generic;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public abstract class BaseNode : BaseModel
    {
        public Point3D coordinate { get; set; } = new Point3D();

        public BaseNode(ObjectId oidObject) : base(oidObject) { }

        public abstract string type { get; set; }

        public bool isMultiSlopeStructure { get; set; }

        public List<InletDetail>? inletDetails { get; set; }

        public List<OutletDetail>? outletDetails { get; set; }

        public OutfallDetail? outfallDetail { get; set; }
    }
}
