namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    /// <summary>
    /// Model defining a rainfall IDF table.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_idf_1_0_0 : Autodesk_aec_water_rainfall_baseRainfall_1_0_0
    {
        /// <summary>
        /// List of storm details defining the rainfall that is to be used in calculations.<br/>
        /// The storm details must all be valid for the current model.<br/>
        /// Multiple storm details using the same return period create a cluster of rainfalls for that IDF table.<br/>
        /// Units: list of Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0
        /// </summary>
        [Newtonsoft.Json.JsonProperty("stormDetails", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Required to maintain compatibility")]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0> StormDetails { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0>();
    }
}
