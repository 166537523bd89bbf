namespace Autodesk.Civil.IDDA.Data.Result
{
    using System = global::System;

    // The summary result elements of the connections, structures, inflows and storm water controls of one analysis run,
    // and the bases of the result info objects (InfoObj_base_Converter picks the derived wrapper by "$typeid").

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class Water_resultSummaries_analysisRun_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class Water_resultSummaries_connection_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class Water_resultSummaries_inflow_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class Water_resultSummaries_stormWaterControl_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class Water_resultSummaries_structure_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class Water_results_eventMapping_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    /// <summary>
    /// A summary result element for a connection.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_payload_elementSpec_resultSummaries_connection_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("water.resultSummaries.connection", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_resultSummaries_connection_1_0_0_infoObj WaterResultSummariesConnection { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("aec.alternateIdentifiers", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_aec_component_alternateIdentifiers_1_0_0 AecAlternateIdentifiers { get; set; }
    }

    /// <summary>
    /// A summary result element for a structure.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_payload_elementSpec_resultSummaries_structure_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("water.resultSummaries.structure", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_resultSummaries_structure_1_0_0_infoObj WaterResultSummariesStructure { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("aec.alternateIdentifiers", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_aec_component_alternateIdentifiers_1_0_0 AecAlternateIdentifiers { get; set; }
    }

    /// <summary>
    /// A summary result element for an inflow.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_payload_elementSpec_resultSummaries_inflow_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("water.resultSummaries.inflow", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_resultSummaries_inflow_1_0_0_infoObj WaterResultSummariesInflow { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("aec.alternateIdentifiers", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_aec_component_alternateIdentifiers_1_0_0 AecAlternateIdentifiers { get; set; }
    }

    /// <summary>
    /// A summary result element for a storm water control.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_payload_elementSpec_resultSummaries_stormWaterControl_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("water.resultSummaries.stormWaterControl", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_resultSummaries_stormWaterControl_1_0_0_infoObj WaterResultSummariesStormWaterControl { get; set; }

        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("aec.alternateIdentifiers", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_aec_component_alternateIdentifiers_1_0_0 AecAlternateIdentifiers { get; set; }
    }
}

/// <summary>
/// The status of one event of an analysis run.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
public class Autodesk_aec_water_payload_idda_results_generic_eventStatus_2_0_0
{
}
