using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

#pragma warning disable // Disable all warnings

namespace Autodesk.Civil.IDDA.Data.Result
{
    /// <summary>
    /// Analysis results for an inflow
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_resultSummaries_inflow_1_0_0
    {
        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Reference to an Inflow object on which the analysis results are reported.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("inflowReference", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_data_reference_2_0_0 InflowReference {get; set; } = new Autodesk_data_reference_2_0_0();

        /// <summary>
        /// Reference to the analysisRun the results belong to.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("analysisRunReference", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_data_reference_2_0_0 AnalysisRunReference {get; set; } = new Autodesk_data_reference_2_0_0();

        /// <summary>
        /// The maximum inflow value (in CFS or CMS) for an inflow.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumInflow", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumInflow { get; set; }

        /// <summary>
        /// The total inflow volume (ft³ or m³) that entered into the network.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("totalInflowVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double TotalInflowVolume { get; set; }

        /// <summary>
        /// The total pollutant load for an inflow pollutant load
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TotalPollutantLoad", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<double> TotalPollutantLoad { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}

#pragma warning restore  // Enable all warnings
