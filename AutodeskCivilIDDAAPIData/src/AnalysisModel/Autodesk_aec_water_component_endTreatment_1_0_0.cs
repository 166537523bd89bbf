namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    /// <summary>
    /// Model defining an endTreatment structure also known as a headwall.
    /// An endTreatment is located at the end (or adjacent to) a pipe and is used to drain stormwater.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_endTreatment_1_0_0 : Autodesk_aec_water_component_baseStructure_1_0_0
    {
        /// <summary>
        /// Base Width<br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: 0.0 - 100.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("headwallBaseWidth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 100.0)]
        public double HeadwallBaseWidth { get; set; }

        /// <summary>
        /// Base Thickness<br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: -1.7976931348623157E+308 - 1.7976931348623157E+308
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("headwallBaseThickness", Required = Newtonsoft.Json.Required.Always)]
        public double HeadwallBaseThickness { get; set; }

        /// <summary>
        /// The level of the ground at the center of the endTreatmentstructure
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: -10000.0 - 10000.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("coverLevel", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(-10000.0, 10000.0)]
        public double CoverLevel { get; set; }

        /// <summary>
        /// Invert level of the plate at the center of the endTreatmentstructureNote: Length is not scalable.<br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: -10000.0 - 10000.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("invertLevel", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(-10000.0, 10000.0)]
        public double InvertLevel { get; set; }

        /// <summary>
        /// Specifies the dimension on the length (x) of the plan outline at the endTreatmentstructure_Note: Length is not scalable<br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: 0.0 - 100.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("innerDiameterLength", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 100.0)]
        public double InnerDiameterLength { get; set; }

        /// <summary>
        /// Adding depth to the structure<br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: 0.001 - 1000.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("chamberDepth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 1000.0)]
        public double ChamberDepth { get; set; }

        /// <summary>
        /// Inner width of the endTreatmentstructure. This is the minimum distance between walls in the direction of the flow_Note: Width is not scalable.<br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: 0.0 - 100.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("innerWidth", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 100.0)]
        public double? InnerWidth { get; set; }
    }
}
