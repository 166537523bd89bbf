namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;
    using Newtonsoft = global::Newtonsoft;


    /// <summary>
    /// Base of the rainfall models: the identity and label of a rainfall.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_baseRainfall_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("guid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Guid { get; set; } = "";

        [Newtonsoft.Json.JsonProperty("versionGUID", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string VersionGUID { get; set; } = "";

        [Newtonsoft.Json.JsonProperty("label", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Label { get; set; } = "";
    }

    /// <summary>
    /// Base of the storm details: the identity of one storm of a rainfall.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_baseStormDetail_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("guid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Guid { get; set; } = "";
    }

    /// <summary>
    /// Base of the increase rainfalls.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_baseIncreaseRainfall_1_0_0
    {
        private System.Collections.Generic.IDictionary<string, object>? _additionalProperties;

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }

    /// <summary>
    /// A rainfall used to increase/decrease the storms to match a return period.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_increaseRainfall_1_0_0 : Autodesk_aec_water_rainfall_baseIncreaseRainfall_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("guid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Guid { get; set; } = "";

        [Newtonsoft.Json.JsonProperty("increaseRainfallValue", Required = Newtonsoft.Json.Required.Always)]
        public double IncreaseRainfallValue { get; set; }
    }

    /// <summary>
    /// One point of a known storm: the rain depth fallen by a time.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_knownRainfall_timeDepth_1_0_0
    {
        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("time", Required = Newtonsoft.Json.Required.Always)]
        public double Time { get; set; }

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("depth", Required = Newtonsoft.Json.Required.Always)]
        public double Depth { get; set; }
    }

    /// <summary>
    /// One row of an IDF storm: the rain intensity for a duration.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_idf_durationIntensity_1_0_0
    {
        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("duration", Required = Newtonsoft.Json.Required.Always)]
        public double Duration { get; set; }

        [Newtonsoft.Json.JsonProperty("intensity", Required = Newtonsoft.Json.Required.Always)]
        public double Intensity { get; set; }
    }

    /// <summary>
    /// One point of a temporal pattern.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_distributionBasedRainfallTimeRain_1_0_0
    {
        private System.Collections.Generic.IDictionary<string, object>? _additionalProperties;

        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("time", Required = Newtonsoft.Json.Required.Always)]
        public double Time { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }

    /// <summary>
    /// A temporal pattern (custom distribution) of a distribution based rainfall.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("profileType", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0ProfileType ProfileType { get; set; }

        [Newtonsoft.Json.JsonProperty("timeRains", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_distributionBasedRainfallTimeRain_1_0_0> TimeRains { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_distributionBasedRainfallTimeRain_1_0_0>();
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0ProfileType
    {
        SCS_Type_I,
        SCS_Type_IA,
        SCS_Type_II,
        SCS_Type_III,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0Distribution
    {
        SCS_Type_I,
        SCS_Type_IA,
        SCS_Type_II,
        SCS_Type_III,
    }
}
