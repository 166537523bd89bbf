namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    /// <summary>
    /// Model defining a manhole structure.
    /// Manholes are holes with an upstream and downstream connections at various invert levels and are often used to stub pipes in the ground for connection.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_manhole_1_0_0 : Autodesk_aec_water_component_baseStructure_1_0_0
    {
        /// <summary>
        /// The amount of additional depth to dig below the Invert level (it is otherwise an imaginary plate where lines connect)<br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: 0.0 - 10.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("sumpDepth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 10.0)]
        public double SumpDepth { get; set; }

        /// <summary>
        /// The level of the ground at the center of the manhole
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: -10000.0 - 10000.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("coverLevel", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(-10000.0, 10000.0)]
        public double CoverLevel { get; set; }

        /// <summary>
        /// Invert level of the plaet at the center of the manhole, this is the levelInMeters where sumps begin.
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: -10000.0 - 10000.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("invertLevel", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(-10000.0, 10000.0)]
        public double InvertLevel { get; set; }

        /// <summary>
        /// Specifies the dimension on the length (x) of the plan outline at the manhole_Note: Length is not scalable<br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: 0.0 - 100.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("innerDiameterLength", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 100.0)]
        public double InnerDiameterLength { get; set; }

        /// <summary>
        /// Adding depth to the structure for the purposes of calculating upstream invert level
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: 0.001 - 1000.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("chamberDepth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 1000.0)]
        public double ChamberDepth { get; set; }

        /// <summary>
        /// Specifies the dimension on the width (y) of the plan outline for use with rectangular manholes. Note: Width is not scalable<br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: 0.0 - 100.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("innerWidth", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 100.0)]
        public double? InnerWidth { get; set; }

        /// <summary>
        /// Cover type definition for the structure, determining the loading and depth expectations for the structure.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("coverType", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_component_manhole_1_0_0CoverType CoverType { get; set; }

        /// <summary>
        /// HEC-22 specifications for calculations of flow within this manhole structure, this is an optional parameter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("hec22", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_aec_water_inlet_hec22_1_0_0 Hec22 { get; set; }
    }
}
