namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    /// <summary>
    /// A component which is designed to store, process and control the flows from catchments via inlets, surface flow etc.. and distribute those flows to multiple outputs.
    /// Careful consideration of input volumes, output volumes, storage, and water quality must be taken into account for the design of this component.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_baseStormWaterControl_1_0_0 : Autodesk_aec_water_component_connectedNode_1_0_0
    {
        /// <summary>
        /// The depth of the water the basin can contain during normal output occurrences  <br/>
        /// this is measured relative to the base level as it is referenced in the component diagram<br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: -10000.0 - 10000.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("exceedanceLevel", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(-10000.0, 10000.0)]
        public double ExceedanceLevel { get; set; }

        /// <summary>
        /// The minimum level of the lowest part of the basin, and where the volume calculation begins. <br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: -10000.0 - 10000.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("baseLevel", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(-10000.0, 10000.0)]
        public double BaseLevel { get; set; }

        /// <summary>
        /// The additional depth above the base that is allowed in the structure <br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: 0.001 - 1000.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("depthAboveBase", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 1000.0)]
        public double DepthAboveBase { get; set; }

        /// <summary>
        /// A fixed infiltration rate accounting for side losses of the water retention<br/>
        /// Storage Unit: metersPerHour<br/>
        /// Units: metersPerHour<br/>
        /// Range: 0.0 - 1000.0
        /// </summary>
        [StorageUnit("metersPerHour")]
        [Newtonsoft.Json.JsonProperty("sideInfiltrationRate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 1000.0)]
        public double? SideInfiltrationRate { get; set; }

        /// <summary>
        /// Fixed safety factor for distributing water/flows correctly<br/>
        /// Storage Unit: fixed<br/>
        /// Units: dimensionless<br/>
        /// Range: 1.0 - 50.0
        /// </summary>
        [StorageUnit("fixed")]
        [Newtonsoft.Json.JsonProperty("safetyFactor", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1.0, 50.0)]
        public double SafetyFactor { get; set; }

        /// <summary>
        /// HEC-22 specifications for calculations of flow within this manhole structure, this is an optional parameter.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("hec22", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_aec_water_inlet_hec22_1_0_0 Hec22 { get; set; }
    }
}
