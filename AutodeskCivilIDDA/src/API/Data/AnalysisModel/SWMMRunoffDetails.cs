/*
 * Reads SWMM runoff parameters from a Civil 3D catchment into plain fields, converting lengths,
 * depths, rates, times and percentages through UnitConversion as each value is fetched. Two static
 * lookup tables translate the catchment's routing and infiltration enums into this class's own
 * enums. The translated infiltration method then decides which single group of infiltration fields
 * is read, and the fields of the other groups stay at zero. The catchment check comes first, so a
 * wrong entity type sets nothing.
 */
using System.Collections.Generic;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.Data.Utils;
using Autodesk.Civil.IDDA.Data;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class SWMMRunoffDetails : RunoffDetails
    {
        /// <summary>
        /// Direct stays Direct, Outlet becomes ToPervious and Swale becomes ToImpervious. A routing
        /// value missing from the table leaves internalRouting unchanged, which on a new instance
        /// is ToPervious.
        /// </summary>
        private static readonly Dictionary<Autodesk.Civil.DatabaseServices.InternalRouting, InternalRouting> InternalRoutingMapping =
            new Dictionary<Autodesk.Civil.DatabaseServices.InternalRouting, InternalRouting>
            {
                { Autodesk.Civil.DatabaseServices.InternalRouting.Direct, InternalRouting.Direct },
                { Autodesk.Civil.DatabaseServices.InternalRouting.Outlet, InternalRouting.ToPervious },
                { Autodesk.Civil.DatabaseServices.InternalRouting.Swale, InternalRouting.ToImpervious }
            };
        /// <summary>
        /// Maps one to one by name. A method missing from the table leaves infiltrationMethod at
        /// its current value; on a new instance that is Horton, so the Horton fields would be read.
        /// </summary>
        private static readonly Dictionary<Autodesk.Civil.DatabaseServices.InfiltrationMethod, InfiltrationMethod> InfiltrationMethodMapping =
            new Dictionary<Autodesk.Civil.DatabaseServices.InfiltrationMethod, InfiltrationMethod>
            {
                { Autodesk.Civil.DatabaseServices.InfiltrationMethod.Horton, InfiltrationMethod.Horton },
                { Autodesk.Civil.DatabaseServices.InfiltrationMethod.ModifiedHorton, InfiltrationMethod.ModifiedHorton },
                { Autodesk.Civil.DatabaseServices.InfiltrationMethod.GreenAmpt, InfiltrationMethod.GreenAmpt },
                { Autodesk.Civil.DatabaseServices.InfiltrationMethod.ModifiedGreenAmpt, InfiltrationMethod.ModifiedGreenAmpt },
                { Autodesk.Civil.DatabaseServices.InfiltrationMethod.SCSCurveNumber, InfiltrationMethod.SCSCurveNumber }
            };
        /// <summary>
        /// Local routing values; two Civil 3D routing values map to differently named members here.
        /// </summary>
        public enum InternalRouting
        {
            Direct,
            ToPervious,
            ToImpervious
        }        
        public enum InfiltrationMethod { Horton, ModifiedHorton, GreenAmpt, ModifiedGreenAmpt, SCSCurveNumber }

        public string type { get; set; } = "SWMM";
        /// <summary>
        /// Kept when the catchment's routing is not found in InternalRoutingMapping.
        /// </summary>
        public InternalRouting internalRouting { get; set; } = InternalRouting.ToPervious;
        public double imperviousAreaPercent { get; set; }
        public double averageSlope { get; set; }
        public double equivalentWidth { get; set; }
        public double routingPercentage { get; set; }
        public double imperviousManningsRoughness { get; set; }
        public double imperviousDepressionDepth { get; set; }
        public double imperviousNoDepression { get; set; }
        public double perviousManningsRoughness { get; set; }
        public double perviousDepressionDepth { get; set; }
        /// <summary>
        /// Has no initializer, so it starts as Horton (value 0) until readFromDatabase maps a
        /// method.
        /// </summary>
        public InfiltrationMethod infiltrationMethod { get; set; }

        /*For infiltration*/
        public double minInfiltrationRate { get; set; }
        /// <summary>
        /// readFromDatabase fills only the group that matches infiltrationMethod; the rest keep 0.
        /// </summary>
        public double maxInfiltrationRate { get; set; }
        public double maxInfiltrationVolume { get; set; }
        public double hortonDryingTime { get; set; }
        public double decayConstant { get; set; }
        public double conductivity { get; set; }
        public double suctionHead { get; set; }
        public double initDeficit { get; set; }
        public double pCurveNumber { get; set; }
        public double scsDryingTime { get; set; }
        /*end for Infiltration*/
        public void readFromDatabase(Autodesk.Civil.DatabaseServices.Entity entity)
        {
            var catchment = entity as Autodesk.Civil.DatabaseServices.Catchment;
            // Checked first, so a non-catchment throws InvalidDataException before any field is
            // set.
            if (catchment == null) throw new System.IO.InvalidDataException();

            // Passes through ConvertPercentages before storage, as the routing percentage and the
            // impervious no-depression value do below.
            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["pimp"],
                UnitConversion.ConvertPercentages((double)PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["pimp"].c3dPropertyName)));
            // Stored as the reciprocal of the catchment value: 50 becomes 0.02 and 0.5 becomes 2.
            // Because this is floating-point division, a stored 0 gives infinity instead of
            // throwing.
            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["averageSlope"],
                1.0 / (double)PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["averageSlope"].c3dPropertyName));
            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["equivalentWidth"],
                UnitConversion.ConvertValueToMetres((double)PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["equivalentWidth"].c3dPropertyName)));
            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["routingPercentage"],
                UnitConversion.ConvertPercentages((double)PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["routingPercentage"].c3dPropertyName)));
            // Both Manning's roughness values are unboxed and stored with no conversion.
            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["imperviousManningsRoughness"],
                (double)(PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["imperviousManningsRoughness"].c3dPropertyName)));
            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["imperviousDepressionDepth"],
                UnitConversion.ConvertValueToMm((double)PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["imperviousDepressionDepth"].c3dPropertyName)));
            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["imperviousNoDepression"],
                UnitConversion.ConvertPercentages((double)PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["imperviousNoDepression"].c3dPropertyName)));
            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["perviousManningsRoughness"],
                (double)(PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["perviousManningsRoughness"].c3dPropertyName)));
            PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["perviousDepressionDepth"],
                UnitConversion.ConvertValueToMm((double)PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["perviousDepressionDepth"].c3dPropertyName)));

            InternalRouting value;
            // Routing and infiltration are translated before the branches below, which test the
            // translated infiltrationMethod.
            if (InternalRoutingMapping.TryGetValue(catchment.InternalRouting, out value)) {
                internalRouting = value;
            }
            InfiltrationMethod valueInfiltration;
            if (InfiltrationMethodMapping.TryGetValue(catchment.InfiltrationMethod, out valueInfiltration)) {
                infiltrationMethod = valueInfiltration;
            }

            // Horton and modified Horton share five fields: minimum and maximum rate, maximum
            // volume, drying time, and a decay constant stored unconverted.
            if (infiltrationMethod == InfiltrationMethod.Horton || infiltrationMethod == InfiltrationMethod.ModifiedHorton)
            {
                PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["minInfiltrationRate"],
                   UnitConversion.ConvertValueToMetersPerHour((double)(PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["minInfiltrationRate"].c3dPropertyName))));
                PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["maxInfiltrationRate"],
                    UnitConversion.ConvertValueToMetersPerHour((double)(PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["maxInfiltrationRate"].c3dPropertyName))));
                PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["maxInfiltrationVolume"],
                    UnitConversion.ConvertValueToMm((double)(PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["maxInfiltrationVolume"].c3dPropertyName))));
                PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["hortonDryingTime"],
                    UnitConversion.ConvertValueToMinutes((double)(PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["hortonDryingTime"].c3dPropertyName))));
                PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["decayConstant"],
                   (double)(PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["decayConstant"].c3dPropertyName)));
            }
            else if (infiltrationMethod == InfiltrationMethod.GreenAmpt || infiltrationMethod == InfiltrationMethod.ModifiedGreenAmpt)
            {
                // The Green-Ampt variants read conductivity, suction head and an unconverted
                // initial deficit; the Horton and SCS fields stay zero.
                PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["conductivity"],
                    UnitConversion.ConvertValueToMetersPerHour((double)(PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["conductivity"].c3dPropertyName))));
                PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["suctionHead"],
                    UnitConversion.ConvertValueToMm((double)(PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["suctionHead"].c3dPropertyName))));
                PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["initDeficit"],
                   (double)(PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["initDeficit"].c3dPropertyName)));
            }
            else if (infiltrationMethod == InfiltrationMethod.SCSCurveNumber)
            {
                // The curve number is copied through its PropertyNames entry, and the drying time
                // is converted to minutes like the Horton one.
                PropertyNames.SetPropertyFromProperty(this, PropertyNames.inflowPropertyNames["pCurveNumber"], catchment);
                PropertyNames.SetPropertyFromValue(this, PropertyNames.inflowPropertyNames["scsDryingTime"],
                    UnitConversion.ConvertValueToMinutes((double)(PropertyNames.GetPropValue(catchment, PropertyNames.inflowPropertyNames["scsDryingTime"].c3dPropertyName))));
            }
        }
    }
}
