namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft = global::Newtonsoft;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_pond_1_0_0 : Autodesk_aec_water_component_baseStormWaterControl_1_0_0
    {
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("length", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 100)]
        public double Length { get; set; }

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("freeboard", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 10000)]
        public double Freeboard { get; set; }
    
        [StorageUnit("metersPerHour")]
        [Newtonsoft.Json.JsonProperty("baseInfiltrationRate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0, 1000)]
        public double? BaseInfiltrationRate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("velocityCalculation", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public VelocityCalculation_infoObj_base VelocityCalculation { get; set; } = default!;
    
        [StorageUnit("percentage")]
        [Newtonsoft.Json.JsonProperty("porosity", Required = Newtonsoft.Json.Required.Always)]
        public double Porosity { get; set; }
    
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("initialDepth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 1000)]
        public double InitialDepth { get; set; }
    
        [Newtonsoft.Json.JsonProperty("perimeterType", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_component_pond_1_0_0PerimeterType PerimeterType { get; set; }
    
        [StorageUnit("1ToRatio")]
        [Newtonsoft.Json.JsonProperty("averageSlope", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(-10000, 10000)]
        public double AverageSlope { get; set; }

        [StorageUnit("squareMeters")]
        [Newtonsoft.Json.JsonProperty("topArea", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 1E+07)]
        public double TopArea { get; set; }

        [StorageUnit("squareMeters")]
        [Newtonsoft.Json.JsonProperty("baseArea", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.001, 1E+07)]
        public double BaseArea { get; set; }
    
        [Newtonsoft.Json.JsonProperty("depthAreaVolumes", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_pond_depthAreaVolume_1_0_0> DepthAreaVolumes { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_pond_depthAreaVolume_1_0_0>();
    
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_pond_1_0_1 : Autodesk_aec_water_component_baseStormWaterControl_1_0_0
    {
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("length", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 100)]
        public double Length { get; set; }

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("freeboard", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 10000)]
        public double Freeboard { get; set; }
    
        [StorageUnit("metersPerHour")]
        [Newtonsoft.Json.JsonProperty("baseInfiltrationRate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0, 1000)]
        public double? BaseInfiltrationRate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("velocityCalculation", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public VelocityCalculation_infoObj_base VelocityCalculation { get; set; } = default!;
    
        [StorageUnit("percentage")]
        [Newtonsoft.Json.JsonProperty("porosity", Required = Newtonsoft.Json.Required.Always)]
        public double Porosity { get; set; }
    
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("initialDepth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 1000)]
        public double InitialDepth { get; set; }
    
        [Newtonsoft.Json.JsonProperty("perimeterType", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_component_pond_1_0_1PerimeterType PerimeterType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("depthAreaVolumes", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_pond_depthAreaVolume_1_0_0> DepthAreaVolumes { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_pond_depthAreaVolume_1_0_0>();
    
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_tank_1_0_0 : Autodesk_aec_water_component_baseStormWaterControl_1_0_0
    {

        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("length", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 100)]
        public double Length { get; set; }

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("freeboard", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 10000)]
        public double Freeboard { get; set; }
    
        [StorageUnit("metersPerHour")]
        [Newtonsoft.Json.JsonProperty("baseInfiltrationRate", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0, 1000)]
        public double? BaseInfiltrationRate { get; set; }
    
        [Newtonsoft.Json.JsonProperty("velocityCalculation", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public VelocityCalculation_infoObj_base VelocityCalculation { get; set; } = default!;
    
        [StorageUnit("percentage")]
        [Newtonsoft.Json.JsonProperty("porosity", Required = Newtonsoft.Json.Required.Always)]
        public double Porosity { get; set; }
    
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("initialDepth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 1000)]
        public double InitialDepth { get; set; }
    
        [Newtonsoft.Json.JsonProperty("perimeterType", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_component_tank_1_0_0PerimeterType PerimeterType { get; set; }
    
        [Newtonsoft.Json.JsonProperty("depthAreaVolumes", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_pond_depthAreaVolume_1_0_0> DepthAreaVolumes { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_pond_depthAreaVolume_1_0_0>();
    
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0 : Autodesk_aec_water_rainfall_baseStormDetail_1_0_0
    {
        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("duration", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, 10080)]
        public double Duration { get; set; }

        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("runTime", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(10, 20160)]
        public double RunTime { get; set; }

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("depth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, 1000)]
        public double Depth { get; set; }
    
        [Newtonsoft.Json.JsonProperty("temporalPatternRef", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_data_reference_2_0_0? TemporalPatternRef { get; set; }
    
        [Newtonsoft.Json.JsonProperty("distribution", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0Distribution? Distribution { get; set; }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0 : Autodesk_aec_water_rainfall_baseStormDetail_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("returnPeriod", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.25, 1000)]
        public double ReturnPeriod { get; set; }
    
        [Newtonsoft.Json.JsonProperty("durationIntensitys", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0> DurationIntensitys { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0>();
    
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0 : Autodesk_aec_water_rainfall_baseStormDetail_1_0_0
    {
        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("runTime", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0, 63072000)]
        public double RunTime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("startDate", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(-2147483648, 2147483647)]
        public int StartDate { get; set; }

        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("startTime", Required = Newtonsoft.Json.Required.Always)]
        public double StartTime { get; set; }
    
        [Newtonsoft.Json.JsonProperty("timeDepths", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_rainfall_knownRainfall_timeDepth_1_0_0> TimeDepths { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_rainfall_knownRainfall_timeDepth_1_0_0>();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_custom_1_0_0
    {
        private System.Collections.Generic.IDictionary<string, object>? _additionalProperties;
    
        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("height", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, 50000)]
        public double Height { get; set; }
    
        [Newtonsoft.Json.JsonProperty("closed", Required = Newtonsoft.Json.Required.Always)]
        public bool Closed { get; set; }
    
        [Newtonsoft.Json.JsonProperty("crossSectionCoords", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<Autodesk_math_point2d_2_0_0> CrossSectionCoords { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_math_point2d_2_0_0>();
    
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_dualWidthEgg_1_0_0
    {
        private System.Collections.Generic.IDictionary<string, object>? _additionalProperties;

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("bottomWidth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, 50000)]
        public double BottomWidth { get; set; }

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("topWidth", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, 50000)]
        public double TopWidth { get; set; }

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("height", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, 50000)]
        public double Height { get; set; }
    
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }    
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_rectangular_1_0_0
    {
        private System.Collections.Generic.IDictionary<string, object>? _additionalProperties;

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("width", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, 50000)]
        public double Width { get; set; }

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("height", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1, 50000)]
        public double Height { get; set; }

        [StorageUnit("1ToRatio")]
        [Newtonsoft.Json.JsonProperty("sideSlope", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(-10000, 10000)]
        public double? SideSlope { get; set; }

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("cornerSplay", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.Range(0, 5000)]
        public double? CornerSplay { get; set; }
    
        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_connectedNode_1_0_0 : Autodesk_aec_water_component_node_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("inletDetails", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_inlet_inletDetails_1_0_0>? InletDetails { get; set; }
    
        [Newtonsoft.Json.JsonProperty("outletDetails", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_outlet_outletDetails_1_0_0>? OutletDetails { get; set; }

        [Newtonsoft.Json.JsonProperty("outfallDetail", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public OutfallDetail_infoObj_base? OutfallDetail { get; set; }
    }
}
