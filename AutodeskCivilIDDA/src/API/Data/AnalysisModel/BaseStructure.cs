/*
 * Treats a drawing structure as a base node of the network and, when constructed with the outfall
 * flag set, adds an outfall detail after the shared structure reading.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.Data.Utils;
using Newtonsoft.Json;
using Autodesk.Civil.IDDA.Data;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class BaseStructure : CommonStructure
    {
        public override string type { get; set; } = "BaseStructure";
        /// <summary>
        /// Kept out of JSON output; only the constructor argument sets it.
        /// </summary>
        [JsonIgnore]
        private bool isOutfall = true;

        public BaseStructure(ObjectId oidObject, bool isOutfallInput) : base(oidObject)
        {
            isOutfall = isOutfallInput;
        }

        public override void readFromDatabase()
        {
            base.readFromDatabase();

            // A new OutfallDetail is assigned on every read, replacing any earlier one.
            if (isOutfall) outfallDetail = new OutfallDetail();
        }
    }
}
