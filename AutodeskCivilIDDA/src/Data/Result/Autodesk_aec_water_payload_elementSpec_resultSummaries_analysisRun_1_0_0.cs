namespace Autodesk.Civil.IDDA.Data.Result;

using System = global::System;

/// <summary>
/// A summary result element for an AnalysisRun asset.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
public partial class Autodesk_aec_water_payload_elementSpec_resultSummaries_analysisRun_1_0_0
{
    /// <summary>
    /// Metadata containing IDs of available results and the event map.
    /// This metadata information can be leveraged to populate visualizations.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("water.resultSummaries.analysisRun", Required = Newtonsoft.Json.Required.Always)]
    [System.ComponentModel.DataAnnotations.Required]
    public Autodesk_aec_water_component_resultSummaries_analysisRun_1_0_0_infoObj WaterResultSummariesAnalysisRun { get; set; }

    /// <summary>
    /// Mapping information for all events that are part of results collection across elements.
    ///                 For a given unique event ID, you may view results by traversing any relevant sub-hierarchy
    ///                 keyed by result value index (for time step and unit agnosticism) and explicit timestep/time stamp (for time sensitivity).
    /// </summary>
    [Newtonsoft.Json.JsonProperty("water.results.eventMapping", Required = Newtonsoft.Json.Required.Always)]
    [System.ComponentModel.DataAnnotations.Required]
    public Autodesk_aec_water_component_results_eventMapping_1_0_0_infoObj WaterResultsEventMapping { get; set; }

    /// <summary>
    /// Unique identifier for this asset's parent AnalysisRun element, as defined in the AnalysisRun asset's `analysisRun.json` file.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
    [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
    public string Id { get; set; }

    /// <summary>
    /// An object that stores alternative unique identifiers for this element as keys and their values.
    /// The key is informative and does not need to be unique for this element.
    /// Alternate IDs are particularly useful when elements are replaced or converted, for example in case of bi-directionality in network conflation.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("aec.alternateIdentifiers", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public Autodesk_aec_component_alternateIdentifiers_1_0_0 AecAlternateIdentifiers { get; set; }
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
