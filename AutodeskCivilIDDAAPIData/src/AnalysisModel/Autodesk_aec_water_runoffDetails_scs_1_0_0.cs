namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;
    
    /// <summary>
    /// Defines the common parameters needed for catchment details
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_runoffDetails_scs_1_0_0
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
        [System.ComponentModel.DataAnnotations.Range(0.09, 1440D)]
        public double TimeOfConcentration { get; set; }

        /// <summary>
        /// The Impervious of the catchment.
        /// </summary>
        [StorageUnit("percentage")]
        [Newtonsoft.Json.JsonProperty("imperviousPercentage", Required = Newtonsoft.Json.Required.Always)]
        public double ImperviousPercentage { get; set; }

        /// <summary>
        /// The determined Previous Curve Number.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("previousCurveNumber", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(30, 100)]
        public int PreviousCurveNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("initAbstractionType", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_runoffDetails_scs_1_0_0InitAbstractionType InitAbstractionType { get; set; }

        /// <summary>
        /// The init abstraction depth
        /// </summary>
        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("initAbstractionDepth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1D, 10000D)]
        public double InitAbstractionDepth { get; set; }

        /// <summary>
        /// The factor used when calculating the initial abstraction.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("initAbstractionFraction", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1D)]
        public double InitAbstractionFraction { get; set; }

        [Newtonsoft.Json.JsonProperty("shapeType", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_runoffDetails_scs_1_0_0ShapeType ShapeType { get; set; }

        /// <summary>
        /// The factor used when calculating the hydrograph.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("shapeFactor", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(100, 645)]
        public int ShapeFactor { get; set; }

        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}
