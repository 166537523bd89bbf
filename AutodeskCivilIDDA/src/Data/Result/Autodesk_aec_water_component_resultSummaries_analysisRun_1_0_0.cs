using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

#pragma warning disable // Disable all warnings

namespace Autodesk.Civil.IDDA.Data.Result
{
    /// <summary>
    /// Analysis summary results for an analysisRun
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_resultSummaries_analysisRun_1_0_0
    {
        private IDictionary<string, object> _additionalProperties;

        [Newtonsoft.Json.JsonProperty("analysisCriteriaReference", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_data_reference_2_0_0 AnalysisCriteriaReference {get; set; } = new Autodesk_data_reference_2_0_0();

        [Newtonsoft.Json.JsonProperty("eventId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string EventId { get; set; }

        [Newtonsoft.Json.JsonProperty("maximumInflow", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumInflow { get; set; }

        [Newtonsoft.Json.JsonProperty("totalInflowVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double TotalInflowVolume { get; set; }

        [Newtonsoft.Json.JsonProperty("totalDischargeVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double TotalDischargeVolume { get; set; }

        [Newtonsoft.Json.JsonProperty("rainfallVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double RainfallVolume { get; set; }

        [Newtonsoft.Json.JsonProperty("totalLostVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double TotalLostVolume { get; set; }

        [Newtonsoft.Json.JsonProperty("maximumOutflow", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumOutflow { get; set; }

        [Newtonsoft.Json.JsonProperty("maximumVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double MaximumVolume { get; set; }

        [Newtonsoft.Json.JsonProperty("maximumFloodedVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double MaximumFloodedVolume { get; set; }

        [Newtonsoft.Json.JsonProperty("runoffReductionRate", Required = Newtonsoft.Json.Required.Always)]
        public double RunoffReductionRate { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}

#pragma warning restore  // Enable all warnings
