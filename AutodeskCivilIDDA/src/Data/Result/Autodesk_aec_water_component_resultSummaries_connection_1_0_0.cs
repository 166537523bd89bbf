using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

#pragma warning disable // Disable all warnings

namespace Autodesk.Civil.IDDA.Data.Result
{
    /// <summary>
    /// Analysis summary results for a connection
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_resultSummaries_connection_1_0_0
    {
        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Reference to a Connection on which the results are reported.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("connectionReference", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_data_reference_2_0_0 ConnectionReference {get; set; } = new Autodesk_data_reference_2_0_0();

        /// <summary>
        /// Reference to the analysisRun the results belong to.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("analysisRunReference", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_data_reference_2_0_0 AnalysisRunReference {get; set; } = new Autodesk_data_reference_2_0_0();

        /// <summary>
        /// The maximum simulated flow (in CFS or CMS) passing through the connection.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumFlow", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumFlow { get; set; }

        /// <summary>
        /// The maximum simulated velocity (in fps or mps) passing through the connection.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumVelocity", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumVelocity { get; set; }

        /// <summary>
        /// The maximum simulated flow depth (in feet or meters) passing through the connection.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumDepth", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumDepth { get; set; }

        /// <summary>
        /// The total simulated discharge volume (in ft³ or m³) going into the connection.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("totalDischargeVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double TotalDischargeVolume { get; set; }

        /// <summary>
        /// Normal flow description (e.g. partially full, full, surcharged, over capacity etc)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("capacity", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Capacity { get; set; }

        /// <summary>
        /// Normal Flow limited by upstream or downstream (e.g. upstream control, downstream control, etc)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("flowCapacity", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string FlowCapacity { get; set; }

        /// <summary>
        /// Status reported on the simulated results on the connection (e.g. Normal, Surcharged, Flooded, Dead End, Negative Offset, etc)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Status { get; set; }

        /// <summary>
        /// Upstream simulated hydraulic grade line (HGL) maximum elevation in feet or meters
        /// </summary>
        [Newtonsoft.Json.JsonProperty("hydraulicGradeLineUpstream", Required = Newtonsoft.Json.Required.Always)]
        public double HydraulicGradeLineUpstream { get; set; }

        /// <summary>
        /// Downstream simulated hydraulic grade line (HGL) maximum elevation in feet or meters
        /// </summary>
        [Newtonsoft.Json.JsonProperty("hydraulicGradeLineDownstream", Required = Newtonsoft.Json.Required.Always)]
        public double HydraulicGradeLineDownstream { get; set; }

        /// <summary>
        /// Upstream simulated energy grade line (EGL) maximum elevation in feet or meters
        /// </summary>
        [Newtonsoft.Json.JsonProperty("energyGradeLineUpstream", Required = Newtonsoft.Json.Required.Always)]
        public double EnergyGradeLineUpstream { get; set; }

        /// <summary>
        /// Downstream simulated energy grade line (EGL) maximum elevation in feet or meters
        /// </summary>
        [Newtonsoft.Json.JsonProperty("energyGradeLineDownstream", Required = Newtonsoft.Json.Required.Always)]
        public double EnergyGradeLineDownstream { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}

#pragma warning restore  // Enable all warnings
