namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;
    
    /// <summary>
    /// Defines the common parameters needed for catchment details
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_runoffDetails_modifiedRationalMethod_1_0_0
    {
        /// <summary>
        /// The added time to the overall perceived runoff path of the catchment.
        /// </summary>
        [StorageUnit("percentage")]
        [Newtonsoft.Json.JsonProperty("urbanCreep", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 200D)]
        public double UrbanCreep { get; set; }

        /// <summary>
        /// The calculated total time of concentration of the catchment.
        /// </summary>
        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("timeOfConcentration", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1440D)]
        public double TimeOfConcentration { get; set; }

        /// <summary>
        /// The runoff coefficient. 
        /// </summary>
        [StorageUnit("fixed")]
        [Newtonsoft.Json.JsonProperty("runoffCoefficient", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.1, 1D)]
        public double RunoffCoefficient { get; set; }

        /// <summary>
        /// The multiplier used in the construction of the hydrograph recession.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("recessionLimbMultiplier", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 10D)]
        public double RecessionLimbMultiplier { get; set; }

        /// <summary>
        /// The multiplier applied for the coefficient factor.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("coefficientFactor", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1D, 1.5D)]
        public double CoefficientFactor { get; set; }

        /// <summary>
        /// The duration upon which the peak outflow of the catchment occurs.
        /// </summary>
        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("durationOfPeak", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1440D)]
        public double DurationOfPeak { get; set; }

        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}
