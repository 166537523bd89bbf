namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    /// <summary>
    /// Generic model defining a connection such as a link/pipe between two nodes or structures.
    /// The shape of the particular mode will determine how the link/pipe will be drawn.
    /// The curved parameter inherited from the enclosing schema, defines a curved link/pipe allowing users to jiggle the shape a bit more.
    /// If not specified, a straight line will be used between the points.
    /// A delta of 0,0 will be ignored and defaulted to a straight line.
    /// E.g A straight line pipe localised at coordinate 1,1 starting at 0,0 with 1,1 points will have a delta of 1,1. 
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_connection_1_0_0 : Autodesk_aec_water_component_baseConnection_1_0_0
    {
        /// <summary>
        /// Specifies the curvature of the connection.
        /// If not specified, a straight line will be used between the points.
        /// A delta of 0,0 will be ignored and defaulted to a straight line.
        /// E.g A straight line pipe localised at coordinate 1,1 starting at 0,0 with 1,1 points will have a delta of 1,1. 
        /// Units: Autodesk_math_point2d_2_0_0
        /// </summary>
        [Newtonsoft.Json.JsonProperty("curved", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_math_point2d_2_0_0 Curved { get; set; }

        /// <summary>
        /// The physical length of the connection<br/>
        /// Storage Unit: meters<br/>
        /// Units: meters<br/>
        /// Range: 0.0 - 100.0
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("length", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 100.0)]
        public double Length { get; set; }

        /// <summary>
        /// Time of Travel (optional)<br/>
        /// Storage Unit: minutes<br/>
        /// Units: minutes<br/>
        /// Range: 0.0 - 4320.0
        /// </summary>
        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("timeOfTravel", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0.0, 4320.0)]
        public double? TimeOfTravel { get; set; }

        /// <summary>
        /// Reference to the start structure/connectedNode
        /// </summary>
        [Newtonsoft.Json.JsonProperty("startStructureReference", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_data_reference_2_0_0 StartStructureReference { get; set; } = new Autodesk_data_reference_2_0_0();

        /// <summary>
        /// Reference to the end structure/connectedNode
        /// </summary>
        [Newtonsoft.Json.JsonProperty("endStructureReference", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_data_reference_2_0_0 EndStructureReference { get; set; } = new Autodesk_data_reference_2_0_0();
    }
}
