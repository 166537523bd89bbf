namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    /// <summary>
    /// Model defining rainfall parameters for storms using a known duration and increment interval storm. 
    /// For backwards compatibility of V&A dimensions, the lowest return period of these storms is necessary to specify 
    /// the application defaults for return period values.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_knownRainfall_1_0_0 : Autodesk_aec_water_rainfall_baseRainfall_1_0_0
    {
        /// <summary>
        /// List of storm details defining the storms that are to be used in calculations.
        /// The storm details must all use the same duration and increment period.<br/>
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
