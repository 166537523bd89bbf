namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    /// <summary>
    /// Model describing a link that specifies the invert levels and losses for the hydraulic calculations
    /// This is a link which conveys water from a start to an end structure/connection and has an available hydraulic capacity defined by the cross section of the pipe.
    /// It may be a culvert or a pipe, the shape of the particular mode will determine how the link/pipe will be drawn.
    /// This type of connectioin is exclusively used for hydraulic calculations, and as such will have a hydraulic grade applied to it
    /// The curved parameter inherited from the connection schema, can be used to define a curved link/pipe allowing users to jiggle the shape a bit more.
    /// If not specified, a straight line will be used between the points.
    /// A delta of 0,0 will be ignored and defaulted to a straight line.
    /// E.g A straight line pipe localised at coordinate 1,1 starting at 0,0 with 1,1 points will have a delta of 1,1. 
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_hydraulicConnection_1_0_0 : Autodesk_aec_water_component_connection_1_0_0
    {
        /// <summary>
        /// The level of the invert at the start of the particular hydraulicConnection
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: -10000.0 - 10000.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("upstreamInvertLevel", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(-10000.0, 10000.0)]
        public double UpstreamInvertLevel { get; set; }

        /// <summary>
        /// The level of the invert at the end of the particular hydraulicConnection
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: -10000.0 - 10000.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("downstreamInvertLevel", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(-10000.0, 10000.0)]
        public double DownstreamInvertLevel { get; set; }

        /// <summary>
        /// The number of barrels for a specified crossSectionType<br/>
        /// Range: 1 - 100
        /// </summary>
        [Newtonsoft.Json.JsonProperty("numberOfBarrels", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, 100)]
        public int NumberOfBarrels { get; set; }

        /// <summary>
        /// Property that defines the cross-section of the hydraulicConnection alongwith the necessary geometrical parameters
        /// Units: CrossSection_infoObj_base
        /// </summary>
        [Newtonsoft.Json.JsonProperty("crossSection", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public CrossSection_infoObj_base CrossSection { get; set; }

        /// <summary>
        /// Property that defines the velocity calculation method alongwith the corresponding fucntions
        /// Units: VelocityCalculation_infoObj_base
        /// </summary>
        [Newtonsoft.Json.JsonProperty("velocityCalculation", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public VelocityCalculation_infoObj_base VelocityCalculation { get; set; }

        /// <summary>
        /// Optional Ke<br/>
        /// Units: dimensionless<br/>
        /// Range: 0.0 - 2.0
        /// </summary>
        [Newtonsoft.Json.JsonProperty("entryLoss", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 2.0)]
        public double? EntryLoss { get; set; }

        /// <summary>
        /// Optional friction losses along the length of the pipe based on a diameter (Manning's Friction)<br/>
        /// Units: dimensionless<br/>
        /// Range: 0.0 - 2.0
        /// </summary>
        [Newtonsoft.Json.JsonProperty("averageLoss", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 2.0)]
        public double? AverageLoss { get; set; }

        /// <summary>
        /// Optional exit loss<br/>
        /// Units: dimensionless<br/>
        /// Range: 0.0 - 2.0
        /// </summary>
        [Newtonsoft.Json.JsonProperty("exitLoss", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 2.0)]
        public double? ExitLoss { get; set; }
    }
}
