namespace Autodesk.Civil.IDDA.Data.Result;

using System = global::System;

/// <summary>
/// This schema represents AnalysisRun result objects with connectionSummaryResults, structureSummaryResults, inflowSummaryResults and stormWaterControlSummaryResults.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
public partial class Autodesk_aec_water_payload_idda_results_analysisRun_1_0_0
{
    /// <summary>
    /// Connection level summary results for all connection elements represented by a dictionary, using connectionResultIds as keys.
    /// Each connection's summary result is stored in separate file in the `results` folder in the original payload.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("connectionSummaryResults", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public System.Collections.Generic.IDictionary<string, Autodesk_aec_water_payload_elementSpec_resultSummaries_connection_1_0_0> ConnectionSummaryResults { get; set; }

    /// <summary>
    /// Structure level summary results for all structure elements represented by a dictionary, using structureResultIds as keys.
    /// Each structure's summary result is stored in separate file in the `results` folder in the original payload.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("structureSummaryResults", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public System.Collections.Generic.IDictionary<string, Autodesk_aec_water_payload_elementSpec_resultSummaries_structure_1_0_0> StructureSummaryResults { get; set; }

    /// <summary>
    /// Inflow level summary results for all inflow elements represented by a dictionary, using inflowResultIds as keys.
    ///                     Each inflow's summary result is stored in separate file in the `results` folder in the original payload.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("inflowSummaryResults", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public System.Collections.Generic.IDictionary<string, Autodesk_aec_water_payload_elementSpec_resultSummaries_inflow_1_0_0> InflowSummaryResults { get; set; }

    /// <summary>
    /// All stormWaterControl level summary results represented by a dictionary, using stormWaterControlResultIds as keys. Each stormWaterControl's summary result is stored in separate file in the `results` folder in the original payload.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("stormWaterControlSummaryResults", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public System.Collections.Generic.IDictionary<string, Autodesk_aec_water_payload_elementSpec_resultSummaries_stormWaterControl_1_0_0> StormWaterControlSummaryResults { get; set; }

    /// <summary>
    /// Analysis run level summary result.
    /// It is stored in the hydraulic_model payload at path `results/water.resultSummaries.analysisRun-1.0.0.json}`.
    /// </summary>
    [Newtonsoft.Json.JsonProperty("resultSummaries.analysisRun", Required = Newtonsoft.Json.Required.Always)]
    [System.ComponentModel.DataAnnotations.Required]
    public Autodesk_aec_water_payload_elementSpec_resultSummaries_analysisRun_1_0_0 ResultSummariesAnalysisRun { get; set; } = new Autodesk_aec_water_payload_elementSpec_resultSummaries_analysisRun_1_0_0();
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
