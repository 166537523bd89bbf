using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

#pragma warning disable // Disable all warnings

namespace Autodesk.Civil.IDDA.Data.Result
{
    /// <summary>
    /// Analysis summary results for a connectedNode
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_resultSummaries_connectedNode_1_0_0
    {
        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Reference to a ConnectedNode on which the results are reported.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("connectedNodeReference", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_data_reference_2_0_0 ConnectedNodeReference {get; set; } = new Autodesk_data_reference_2_0_0();

        /// <summary>
        /// Reference to the analysisRun the results belong to.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("analysisRunReference", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_data_reference_2_0_0 AnalysisRunReference {get; set; } = new Autodesk_data_reference_2_0_0();

        /// <summary>
        /// The collection of maximum simulated outflows (in CFS or CMS)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumOutflows", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<double> MaximumOutflows { get; set; } = new System.Collections.ObjectModel.Collection<double>();
 
        /// <summary>
        /// The networkwide maximum simulated inflow (in CFS or CMS)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("overallMaximumInflow", Required = Newtonsoft.Json.Required.Always)]
        public double OverallMaximumInflow { get; set; }

        /// <summary>
        /// The total inflow volume (ft³ or m³) that entered into the node.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("totalInflowVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double TotalInflowVolume { get; set; }

        /// <summary>
        /// The maximum simulated outflow (in CFS or CMS) going downstream through the node.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumOutflow", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumOutflow { get; set; }

        /// <summary>
        /// The maximum simulated outflow (in CFS or CMS) going downstream through the outfall nodes.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumOutfallOutflow", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumOutfallOutflow { get; set; }

        /// <summary>
        /// The total simulated discharge volume (in ft³ or m³) going downstream through the node.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("totalDischargeVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double TotalDischargeVolume { get; set; }

        /// <summary>
        /// The collection of simulated total discharge volumes (in ft³ or m³) through the node.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("totalDischargeVolumes", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<double> TotalDischargeVolumes { get; set; } = new System.Collections.ObjectModel.Collection<double>();
 
        /// <summary>
        /// The maximum water level height (in feet or meters) for the connected node. This value is the highest water surface elevation in outfall nodes.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumDepth", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumDepth { get; set; }

        /// <summary>
        /// The maximum water surface elevation in feet or meters above sea level for the connected node. This property is not relevant to storm units.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumLevel", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumLevel { get; set; }

        /// <summary>
        /// The maximum water volume (ft³ or m³) present in or on the node during the simulation time period. This value is only relevant to storm water units.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double MaximumVolume { get; set; }

        /// <summary>
        /// The maximum flooded volume (ft³ or m³) of an on-grade inlet collection for the node during the simulation time period. This value is only relevant to storm water units.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumFloodedVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double MaximumFloodedVolume { get; set; }

        /// <summary>
        /// Status reported on the simulated results on the connected node (e.g. Normal, Surcharged, Flooded, Dead-End, etc)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("status", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Status { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}

#pragma warning restore  // Enable all warnings
