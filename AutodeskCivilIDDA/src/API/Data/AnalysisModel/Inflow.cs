/*
 * Builds an analysis-model inflow from a Civil 3D catchment. readFromDatabase opens the object
 * behind the stored id and copies its name, area, first boundary vertex and destination GUID
 * through PropertyNames and UnitConversion. It then picks a runoff-details subclass from the
 * catchment's runoff method, and that subclass reads its own fields. GetConnectedElements reopens
 * the same object to report the catchment's reference discharge id, so both methods rely on oid
 * naming a catchment.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.IDDA.Data.Utils;
using System.IO;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using Utils = Autodesk.Civil.IDDA.Data.Utils.Utils;
    public class Inflow : BaseModel
    {
        /// <summary>
        /// Starts as a zero point rather than null, so a model that has not been read still has a
        /// coordinate object.
        /// </summary>
        public Point3D coordinate { get; set; } = new Point3D();
        public string destinationGUID { get; set; } = string.Empty;
        /// <summary>
        /// readFromDatabase replaces this with a method-specific subclass; until then it is the
        /// plain base type.
        /// </summary>
        public RunoffDetails runOffDetails { get; set; } = new RunoffDetails();
        public Inflow(ObjectId oidObject) : base(oidObject) { }
        public double area { get; set; }
        public override void readFromDatabase()
        {
            // Anything other than a catchment stops the read with InvalidDataException before any
            // field is set.
            Catchment catchment = this.oid.GetObject(OpenMode.ForRead) as Catchment;
            if (catchment == null) throw new System.IO.InvalidDataException();

            PropertyNames.SetPropertyFromProperty(this, PropertyNames.inflowPropertyNames["name"], catchment);
            // The area is fetched by its Civil 3D property name and unboxed as double; a boxed
            // value of any other type makes the cast throw InvalidCastException.
            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["area"],
                UnitConversion.ConvertValueToKm2((double)PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["area"].c3dPropertyName)));

            // Only the first vertex of the 3D boundary polyline is used as the inflow location,
            // and each axis is converted separately; the polyline must have at least one vertex.
            this.coordinate = new Point3D
            {
                x = UnitConversion.ConvertValueToMetres(catchment.BoundaryPolyline3d[0].X),
                y = UnitConversion.ConvertValueToMetres(catchment.BoundaryPolyline3d[0].Y),
                z = UnitConversion.ConvertValueToMetres(catchment.BoundaryPolyline3d[0].Z),
            };

            // The catchment property is unboxed as an ObjectId and turned into a GUID string, so
            // destinationGUID identifies the referenced object, not the catchment itself.
            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["destinationGUID"],
                DrainageSystemReader.getGuidFromObject((ObjectId)PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["destinationGUID"].c3dPropertyName)));

            // Each runoff method maps to one details subclass. ModifiedRational has its own case
            // even though its class derives from RationalRunoffDetails, so duration of peak is
            // read as well.
            switch (catchment.RunoffMethod)
            {
                case RunoffMethod.ScsSbuhTransformed:
                    SCSRunoffDetails sCSRunoffDetails = new SCSRunoffDetails();
                    sCSRunoffDetails.readFromDatabase(catchment);
                    this.runOffDetails = sCSRunoffDetails;
                    break;
                // Time of concentration is filled in here rather than by a readFromDatabase on the
                // subclass: the cv entry is copied and the time-of-concentration value is
                // converted.
                case RunoffMethod.Toc:
                    TOCRunoffDetails tOCRunoffDetails = new TOCRunoffDetails();
                    PropertyNames.SetPropertyFromProperty(tOCRunoffDetails, PropertyNames.inflowPropertyNames["cv"], catchment);
                    PropertyNames.SetPropertyFromValue(tOCRunoffDetails, PropertyNames.inflowPropertyNames["timeOfConcentration"],
                        UnitConversion.ConvertValueToSeconds((double)PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["timeOfConcentration"].c3dPropertyName)));
                    this.runOffDetails = tOCRunoffDetails;
                    break;
                case RunoffMethod.Sbuh:
                    SBUHRunoffDetails sBUHRunoffDetails = new SBUHRunoffDetails();
                    sBUHRunoffDetails.readFromDatabase(catchment);
                    this.runOffDetails = sBUHRunoffDetails;
                    break;
                case RunoffMethod.Swmm:
                    SWMMRunoffDetails sWMMRunoffDetails = new SWMMRunoffDetails();
                    sWMMRunoffDetails.readFromDatabase(catchment);
                    this.runOffDetails = sWMMRunoffDetails;
                    break;
                case RunoffMethod.Rational:
                    RationalRunoffDetails rationalRunoffDetails = new RationalRunoffDetails();
                    rationalRunoffDetails.readFromDatabase(catchment);
                    this.runOffDetails = rationalRunoffDetails;
                    break;
                case RunoffMethod.ModifiedRational:
                    ModifiedRationalRunoffDetails modifiedRationalRunoffDetails = new ModifiedRationalRunoffDetails();
                    modifiedRationalRunoffDetails.readFromDatabase(catchment);
                    this.runOffDetails = modifiedRationalRunoffDetails;
                    break;
                // A runoff method not listed above throws after name, area, coordinate and
                // destination are already written, so the object is left partly filled and
                // runOffDetails is unchanged.
                default:
                    throw new InvalidDataException();
            }
        }

        /// <summary>
        /// Returns an empty collection when oid is not a catchment or its reference discharge id
        /// fails Utils.IsValid; otherwise the collection holds exactly that one id.
        /// </summary>
        public override ObjectIdCollection GetConnectedElements()
        {
            ObjectIdCollection objIdCollection = new ObjectIdCollection();
            Catchment catchment = oid.GetObject(OpenMode.ForRead) as Catchment;
            if (catchment != null && Utils.IsValid(catchment.ReferenceDischargeObjectId))
            {
                objIdCollection.Add(catchment.ReferenceDischargeObjectId);
            }
            return objIdCollection;
        }  
    }
}
