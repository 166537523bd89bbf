namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;
    
    /// <summary>
    /// Defines the common parameters needed for swmm catchment details
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_runoffDetails_swmm_1_0_0
    {
        /// <summary>
        /// The added time to the overall perceived runoff path of the catchment.
        /// </summary>
        [StorageUnit("percentage")]
        [Newtonsoft.Json.JsonProperty("urbanCreep", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 200D)]
        public double UrbanCreep { get; set; }

        /// <summary>
        /// The Impervious of the catchment.
        /// </summary>
        [StorageUnit("percentage")]
        [Newtonsoft.Json.JsonProperty("imperviousPercentage", Required = Newtonsoft.Json.Required.Always)]
        public double ImperviousPercentage { get; set; }

        /// <summary>
        /// The width of the overland flow across the entire surface of the catchment.
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("equivalentWidth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 10000D)]
        public double EquivalentWidth { get; set; }

        /// <summary>
        /// The slope relative to the flow direction surface of the catchment.
        /// </summary>
        [StorageUnit("1ToRatio")]
        [Newtonsoft.Json.JsonProperty("averageSlope", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.1D, 10000D)]
        public double AverageSlope { get; set; }

        [Newtonsoft.Json.JsonProperty("internalRouting", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_runoffDetails_swmm_1_0_0InternalRouting InternalRouting { get; set; }

        /// <summary>
        /// The impervious area that is routing, if this type of routing is used.
        /// </summary>
        [StorageUnit("percentage")]
        [Newtonsoft.Json.JsonProperty("routingPercentage", Required = Newtonsoft.Json.Required.Always)]
        public double RoutingPercentage { get; set; }

        /// <summary>
        /// The manning's roughness coefficient of the impervious area.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("imperviousManningsRoughness", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 0.5D)]
        public double ImperviousManningsRoughness { get; set; }

        /// <summary>
        /// The depth of the depression storage value of the impervious area.
        /// </summary>
        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("imperviousDepressionDepth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 10000D)]
        public double ImperviousDepressionDepth { get; set; }

        /// <summary>
        /// The percentage of the impervious area that has no depression storage.
        /// </summary>
        [StorageUnit("percentage")]
        [Newtonsoft.Json.JsonProperty("imperviousNoDepression", Required = Newtonsoft.Json.Required.Always)]
        public double ImperviousNoDepression { get; set; }

        /// <summary>
        /// The manning's roughness coefficient of the pervious area.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("perviousManningsRoughness", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 0.5D)]
        public double PerviousManningsRoughness { get; set; }

        /// <summary>
        /// The depth of the depression storage value of the pervious area.
        /// </summary>
        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("perviousDepressionDepth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 10000D)]
        public double PerviousDepressionDepth { get; set; }

        /// <summary>
        /// The infiltration method used.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("infiltrationMethod", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public InfiltrationMethod_infoObj_base InfiltrationMethod { get; set; }

        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}
