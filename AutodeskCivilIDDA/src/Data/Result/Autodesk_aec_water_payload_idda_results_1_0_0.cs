namespace Autodesk.Civil.IDDA.Data.Result;

using System = global::System;

/// <summary>
/// Contains the sections of result summaries for each analysis run associated with an asset.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
public partial class Autodesk_aec_water_payload_idda_results_1_0_0
{
    /// <summary>
    /// An array containing the resulut for each analysis run.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("results.analysisRuns", Required = Newtonsoft.Json.Required.Always)]
    [System.ComponentModel.DataAnnotations.Required]
    public System.Collections.Generic.ICollection<Autodesk_aec_water_payload_idda_results_analysisRun_1_0_0> ResultsAnalysisRuns { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_payload_idda_results_analysisRun_1_0_0>();

    /// <summary>
    /// The name of the JSON document in the ZIP package
    /// </summary>
    [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
    [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
    public string Name { get; set; }
    private System.Collections.Generic.IDictionary<string, object> _additionalProperties;

    /// <summary>
    /// Gets or sets additional properties
    /// </summary>
    [Newtonsoft.Json.JsonExtensionData]
    public System.Collections.Generic.IDictionary<string, object> AdditionalProperties
    {
        get => _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>());
        set => _additionalProperties = value;
    }
}
