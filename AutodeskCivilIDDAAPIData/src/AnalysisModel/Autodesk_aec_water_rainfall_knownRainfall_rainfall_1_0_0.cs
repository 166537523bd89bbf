namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    /// <summary>
    /// Model defining rainfall parameters for a known storm. 
    /// The known duration is the duration of the storm. 
    /// The known duration helps identify which rainfall hyetographs are to be summed. For complex rainfall, all rainfall hyetographs in a list with matching keyed value for knownDuration will be summed. This allows for multiple storm alternatives to be assembled and summed prior to rainfall calculations.
    /// Multiple storm details using the same knownDuration create a cluster of rainfalls for that known duration.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_knownRainfall_rainfall_1_0_0 : Autodesk_aec_water_rainfall_baseRainfall_1_0_0
    {
        /// <summary>
        /// List of storm details defining the storms that are to be used in calculations. 
        /// Multiple storm details using the same knownDuration create a cluster of rainfalls for that known duration.
        /// This collection will be collated at calculation time such that all storm details with the same knownDuration will be summed together.
        /// The summation will occur prior to any additional rainfalls needed to increase the storms to match the toplevel return period. This allows for multiple customizable alternatives to be assembled and summed prior to rainfall calculations. 
        /// e.g. continuous winter rainfall + summer thunderstorm at ARF of 1.0, followed by increase rainfalls for 10-year, 20-year etc. arf
        /// The storm details must all be valid for the current model, with each known duration that is resulting from summation using a duration and increment period (delta) between parents that can be combined together. If the duration and increment period do not match for different knownDurations, those are considered separate sets of rainfalls that will be used to compute results independently<br/>
        /// Units: list of Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0
        /// </summary>
        [Newtonsoft.Json.JsonProperty("stormDetails", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Required to maintain compatibility")]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0> StormDetails { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0>();

        /// <summary>
        /// List of rainfalls to use where the return period does not match the return period of the loaded storms.
        /// These rainfalls will be used to increase/decrease the storms to match the return period.<br/>
        /// Units: list of Autodesk_aec_water_rainfall_increaseRainfall_1_0_0
        /// </summary>
        [Newtonsoft.Json.JsonProperty("increaseRainfalls", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Required to maintain compatibility")]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_rainfall_increaseRainfall_1_0_0> IncreaseRainfalls { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_rainfall_increaseRainfall_1_0_0>();
    }
}
