/*
 * Reads modified-rational runoff parameters from a catchment. The shared rational fields come from
 * RationalRunoffDetails.readFromDatabase, then duration of peak is added, and isModified defaults
 * to true.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Data.Utils;
using System.IO;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class ModifiedRationalRunoffDetails : RationalRunoffDetails
    {
        public string type { get; set; } = "MODIFIEDRATIONAL";
        public double durationOfPeak { get; set; }
        public bool isModified { get; set; } = true;

        /// <summary>
        /// Hides the base method rather than overriding it, so this version runs only when called
        /// through a ModifiedRationalRunoffDetails-typed reference, as Inflow does.
        /// </summary>
        public void readFromDatabase(Autodesk.Civil.DatabaseServices.Entity entity)
        {
            var catchment = entity as Autodesk.Civil.DatabaseServices.Catchment;
            // The type is checked before the base call, so a non-catchment fails here with
            // InvalidDataException.
            if (catchment == null) throw new System.IO.InvalidDataException();
            base.readFromDatabase(entity);

            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["durationOfPeak"],
                UnitConversion.ConvertValueToMinutes(((double)PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["durationOfPeak"].c3dPropertyName))));
        }
    }
}
