namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;
    
    /// <summary>
    /// Defines the common parameters needed for computing ashto hec-22 inlets and conduits.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_inlet_hec22_1_0_0
    {
        /// <summary>
        /// The name of the node.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Name { get; set; }

        /// <summary>
        /// The destination of the inlet.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("inletDestination", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_inlet_hec22_1_0_0InletDestination InletDestination { get; set; }

        [Newtonsoft.Json.JsonProperty("bypassConnectedItemReference", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_data_reference_2_0_0 BypassConnectedItemReference { get; set; }

        /// <summary>
        /// The slope in the direction of flow.
        /// </summary>
        [StorageUnit("1ToRatio")]
        [Newtonsoft.Json.JsonProperty("longSlope", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.01, 10000D)]
        public double LongSlope { get; set; }

        /// <summary>
        /// The cross slope across the road.
        /// </summary>
        [StorageUnit("1ToRatio")]
        [Newtonsoft.Json.JsonProperty("roadCrossSlope", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.01, 10000D)]
        public double RoadCrossSlope { get; set; }

        /// <summary>
        /// The cross slope across the gutter flow width.
        /// </summary>
        [StorageUnit("1ToRatio")]
        [Newtonsoft.Json.JsonProperty("gutterCrossSlope", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.01, 10000D)]
        public double GutterCrossSlope { get; set; }

        /// <summary>
        /// The width of the gutter flow width.
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("gutterWidth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 10D)]
        public double GutterWidth { get; set; }

        /// <summary>
        /// The manning's roughness coefficient.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("manningsRoughnessCoefficient", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 0.5D)]
        public double ManningsRoughnessCoefficient { get; set; }

        /// <summary>
        /// The inlet type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("inletType", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_inlet_hec22_1_0_0InletType InletType { get; set; }

        /// <summary>
        /// The location type of the inlet.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("locationType", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_inlet_hec22_1_0_0LocationType LocationType { get; set; }

        /// <summary>
        /// The length of the grate.
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("grateLength", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 10D)]
        public double? GrateLength { get; set; }

        /// <summary>
        /// The width of the grate.
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("grateWidth", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 10D)]
        public double? GrateWidth { get; set; }

        /// <summary>
        /// The length of the curb.
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("curbLength", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 10D)]
        public double? CurbLength { get; set; }

        /// <summary>
        /// The height of the curb.
        /// </summary>
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("curbHeight", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 10D)]
        public double? CurbHeight { get; set; }

        /// <summary>
        /// The depression distance.
        /// </summary>
        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("depression", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000D)]
        public double Depression { get; set; }

        /// <summary>
        /// The percent of the inlet that is in the blocked state (not in the catchment).
        /// </summary>
        [StorageUnit("percentage")]
        [Newtonsoft.Json.JsonProperty("clogging", Required = Newtonsoft.Json.Required.Always)]
        public double Clogging { get; set; }

        /// <summary>
        /// The type of the grate, uses hec-22 types.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("grateType", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_aec_water_inlet_hec22_1_0_0GrateType? GrateType { get; set; }

        /// <summary>
        /// The angle of the slotted inlet in relation to the long slope.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("throatAngle", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle? ThroatAngle { get; set; }

        private System.Collections.Generic.IDictionary<string, object> _additionalProperties;
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }

        /// <summary>
        /// The 3d location of the attachment point to the connected drainage items.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("attachmentPoint", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_math_point3d_2_0_0 AttachmentPoint { get; set; } = new Autodesk_math_point3d_2_0_0();

        /// <summary>
        /// The connected items of the node.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("connectedItemsReference", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<Autodesk_data_reference_2_0_0> ConnectedItemsReference { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_data_reference_2_0_0>();

        /// <summary>
        /// A reference to the native object representing the inlet.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("inletReference", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_data_reference_2_0_0 InletReference { get; set; } = new Autodesk_data_reference_2_0_0();
    }
}
