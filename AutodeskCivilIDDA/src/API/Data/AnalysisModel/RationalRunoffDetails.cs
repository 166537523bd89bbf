/*
 * Reads rational-method runoff parameters from a catchment. Time of concentration goes through
 * ConvertValueToMinutes, while the runoff coefficient and recession limb multiplier are copied
 * through their PropertyNames entries.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Data.Utils;
using System.IO;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class RationalRunoffDetails : RunoffDetails
    {
        public string type { get; set; } = "RATIONAL";
        public double toc { get; set; }
        public double runoffCoefficient { get; set; }
        /// <summary>
        /// Starts at 1 and is never read from the catchment.
        /// </summary>
        public double coefficientFactor { get; set; } = 1;
        public double recessionLimbMultiplier { get; set; }
        /// <summary>
        /// False here; ModifiedRationalRunoffDetails declares its own isModified that defaults to
        /// true.
        /// </summary>
        public bool isModified { get; set; } = false;

        public void readFromDatabase(Autodesk.Civil.DatabaseServices.Entity entity)
        {
            var catchment = entity as Autodesk.Civil.DatabaseServices.Catchment;
            // A non-catchment entity throws InvalidDataException before any field is written.
            if (catchment == null) throw new System.IO.InvalidDataException();

            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["toc"], 
                UnitConversion.ConvertValueToMinutes(((double) PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["toc"].c3dPropertyName))));
            PropertyNames.SetPropertyFromProperty(this, PropertyNames.inflowPropertyNames["runoffCoefficient"], catchment);
            PropertyNames.SetPropertyFromProperty(this, PropertyNames.inflowPropertyNames["recessionLimbMultiplier"], catchment);
        }
    }
}
