using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

#pragma warning disable // Disable all warnings

namespace Autodesk.Civil.IDDA.Data.Result
{
    /// <summary>
    /// Analysis results for a stormWaterControl
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_resultSummaries_stormWaterControl_1_0_0 : Autodesk_aec_water_component_resultSummaries_connectedNode_1_0_0
    {
        /// <summary>
        /// The maximum downstream depth of the stormwater control.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumDownstreamDepth", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumDownstreamDepth { get; set; }

        /// <summary>
        /// The maximum downstream level of the stormwater control.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumDownstreamLevel", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumDownstreamLevel { get; set; }

        /// <summary>
        /// The collection of average depths in the control over its entire life span.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumAverageDepths", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<double> MaximumAverageDepths { get; set; } = new System.Collections.ObjectModel.Collection<double>();

        /// <summary>
        /// The collection of downstream depths at the control over its entire life span.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumDownstreamDepths", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<double> MaximumDownstreamDepths { get; set; } = new System.Collections.ObjectModel.Collection<double>();

        /// <summary>
        /// The collection of upstream depths at the control over its entire life span.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumUpstreamDepths", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<double> MaximumUpstreamDepths { get; set; } = new System.Collections.ObjectModel.Collection<double>();

        /// <summary>
        /// The maximum upstream depth of the stormwater control.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumUpstreamDepth", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumUpstreamDepth { get; set; }

        /// <summary>
        /// The maximum upstream level of the stormwater control.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("maximumUpstreamLevel", Required = Newtonsoft.Json.Required.Always)]
        public double MaximumUpstreamLevel { get; set; }

        /// <summary>
        /// The percentage of available volume for this control.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("percentageAvailable", Required = Newtonsoft.Json.Required.Always)]
        public double PercentageAvailable { get; set; }

        /// <summary>
        /// The maximum volume of water that the control did not retain or discharge (ft³ or m³).
        /// </summary>
        [Newtonsoft.Json.JsonProperty("totalLostVolume", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0D, 1000000D)]
        public double TotalLostVolume { get; set; }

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

        /// <summary>
        /// Time in hours to below the half-full volume from the peak volume. Only exists if the peak volume is greater than or equal to half-full.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("halfDrainDownTime", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? HalfDrainDownTime { get; set; }
    }
}

#pragma warning restore  // Enable all warnings
