using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

#pragma warning disable // Disable all warnings

namespace Autodesk.Civil.IDDA.Data.Result
{
    /// <summary>
    /// Simulated analysis results for a structure (pipe network tank structure)
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_resultSummaries_structure_1_0_0 : Autodesk_aec_water_component_resultSummaries_connectedNode_1_0_0
    {
        /// <summary>
        /// Gets or sets the hydraulic grade line.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("hydraulicGradeLine", Required = Newtonsoft.Json.Required.Always)]
        public double HydraulicGradeLine { get; set; }

        /// <summary>
        /// Gets or sets the energy grade line.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("energyGradeLine", Required = Newtonsoft.Json.Required.Always)]
        public double EnergyGradeLine { get; set; }
    }
}

#pragma warning restore  // Enable all warnings
