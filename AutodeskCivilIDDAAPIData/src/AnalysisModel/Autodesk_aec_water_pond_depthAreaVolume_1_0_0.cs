namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;
    
    /// <summary>
    /// Defines an area and volume value per depth at which it occurs.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_pond_depthAreaVolume_1_0_0
    {
        /// <summary>
        /// The depth of the pond at the specified area and volume
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("depth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000D)]
        public double Depth { get; set; }

        /// <summary>
        /// The footprint of the pond at the depth specified.
        /// </summary>
        [StorageUnit("squareMeters")]
        [Newtonsoft.Json.JsonProperty("area", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 10000000D)]
        public double Area { get; set; }

        /// <summary>
        /// The cumulative volume at the depth specified.
        /// </summary>
        [StorageUnit("cubicMeters")]
        [Newtonsoft.Json.JsonProperty("volume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double Volume { get; set; }

        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}
