namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;


    // The analysis input payload: the drainage systems of the drawing and the analysis criteria, each element keyed by its id.

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class InputTopClass
    {
        [Newtonsoft.Json.JsonProperty("$APS.JSON", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public const string APSJSON = "1.0.0";

        [Newtonsoft.Json.JsonProperty("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Typeid { get; } = "autodesk.aec.water.payload:idda.input-1.0.1";

        [Newtonsoft.Json.JsonProperty("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_payload_idda_input_1_0_1 Value { get; set; } = new Autodesk_aec_water_payload_idda_input_1_0_1();
    }

    /// <summary>
    /// The input of a drainage analysis: the drainage systems and the analysis criteria.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_payload_idda_input_1_0_1
    {
        public Autodesk_aec_water_payload_idda_input_1_0_1()
        {
            DrainageSystems = new System.Collections.Generic.Dictionary<string, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0>();
        }

        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Name { get; set; } = "";

        /// <summary>
        /// The drainage systems, using their ids as keys.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("drainageSystems", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.IDictionary<string, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0> DrainageSystems { get; set; }

        [Newtonsoft.Json.JsonProperty("analysisCriteria", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_payload_elementSpec_analysisCriteria_1_0_1 AnalysisCriteria { get; set; }
    }

    /// <summary>
    /// One drainage system: its connections, structures, inflows and storm water controls, using their ids as keys.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_payload_idda_drainageSystem_1_0_0
    {
        public Autodesk_aec_water_payload_idda_drainageSystem_1_0_0()
        {
            Connections = new System.Collections.Generic.Dictionary<string, Autodesk_aec_water_payload_elementSpec_connection_1_0_0>();
            Structures = new System.Collections.Generic.Dictionary<string, Autodesk_aec_water_payload_elementSpec_structure_1_0_0>();
            Inflows = new System.Collections.Generic.Dictionary<string, Autodesk_aec_water_payload_elementSpec_inflow_1_0_0>();
            StormWaterControls = new System.Collections.Generic.Dictionary<string, Autodesk_aec_water_payload_elementSpec_stormWaterControl_1_0_0>();
        }

        [Newtonsoft.Json.JsonProperty("connections", Required = Newtonsoft.Json.Required.Always)]
        public System.Collections.Generic.IDictionary<string, Autodesk_aec_water_payload_elementSpec_connection_1_0_0> Connections { get; set; }

        [Newtonsoft.Json.JsonProperty("structures", Required = Newtonsoft.Json.Required.Always)]
        public System.Collections.Generic.IDictionary<string, Autodesk_aec_water_payload_elementSpec_structure_1_0_0> Structures { get; set; }

        [Newtonsoft.Json.JsonProperty("inflows", Required = Newtonsoft.Json.Required.Always)]
        public System.Collections.Generic.IDictionary<string, Autodesk_aec_water_payload_elementSpec_inflow_1_0_0> Inflows { get; set; }

        [Newtonsoft.Json.JsonProperty("stormWaterControls", Required = Newtonsoft.Json.Required.Always)]
        public System.Collections.Generic.IDictionary<string, Autodesk_aec_water_payload_elementSpec_stormWaterControl_1_0_0> StormWaterControls { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_payload_elementSpec_connection_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; } = "";

        [Newtonsoft.Json.JsonProperty("aec.alternateIdentifiers", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_aec_component_alternateIdentifiers_1_0_0 AecAlternateIdentifiers { get; set; }

        [Newtonsoft.Json.JsonProperty("water.connection", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Water_connection_infoObj_base WaterConnection { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_payload_elementSpec_structure_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; } = "";

        [Newtonsoft.Json.JsonProperty("aec.alternateIdentifiers", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_aec_component_alternateIdentifiers_1_0_0 AecAlternateIdentifiers { get; set; }

        [Newtonsoft.Json.JsonProperty("water.structure", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Water_structure_infoObj_base WaterStructure { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_payload_elementSpec_inflow_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; } = "";

        [Newtonsoft.Json.JsonProperty("water.inflow", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Water_inflow_infoObj_base WaterInflow { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_payload_elementSpec_stormWaterControl_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; } = "";

        [Newtonsoft.Json.JsonProperty("water.stormWaterControl", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Water_stormWaterControl_infoObj_base WaterStormWaterControl { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_payload_elementSpec_analysisCriteria_1_0_1
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; } = "";

        [Newtonsoft.Json.JsonProperty("water.analysisCriteria", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_analysisCriteria_1_0_1 WaterAnalysisCriteria { get; set; } = new Autodesk_aec_water_component_analysisCriteria_1_0_1();
    }

    /// <summary>
    /// The criteria of an analysis run: the rainfalls and temporal patterns, time step and urban creep.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_analysisCriteria_1_0_1
    {
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("junctionFloodRiskMargin", Required = Newtonsoft.Json.Required.Always)]
        public double JunctionFloodRiskMargin { get; set; }

        [Newtonsoft.Json.JsonProperty("prefillManholeSumps", Required = Newtonsoft.Json.Required.Always)]
        public bool PrefillManholeSumps { get; set; }

        [Newtonsoft.Json.JsonProperty("timeStepMode", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_component_analysisCriteria_1_0_1TimeStepMode TimeStepMode { get; set; }

        [StorageUnit("percentage")]
        [Newtonsoft.Json.JsonProperty("urbanCreep", Required = Newtonsoft.Json.Required.Always)]
        public double UrbanCreep { get; set; }

        [Newtonsoft.Json.JsonProperty("urbanCreepOption", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_aec_water_component_analysisCriteria_1_0_1UrbanCreepOption UrbanCreepOption { get; set; }

        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("outputInterval", Required = Newtonsoft.Json.Required.Always)]
        public double OutputInterval { get; set; }

        /// <summary>
        /// The temporal patterns of the distribution based rainfalls, using their ids as keys.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("temporalPatterns", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.IDictionary<string, Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0> TemporalPatterns { get; set; }

        [Newtonsoft.Json.JsonProperty("rainfalls", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.List<Autodesk_aec_water_baseRainfall_1_0_0_infoObj> Rainfalls { get; set; } = new System.Collections.Generic.List<Autodesk_aec_water_baseRainfall_1_0_0_infoObj>();
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_component_analysisCriteria_1_0_1TimeStepMode
    {
        Default,
        Shortest,
        Reduced,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_component_analysisCriteria_1_0_1UrbanCreepOption
    {
        None,
        UseCatchmentValues,
    }

    /// <summary>
    /// Other identifiers of an element, by name.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_component_alternateIdentifiers_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("identifiers", Required = Newtonsoft.Json.Required.Always)]
        public System.Collections.Generic.IDictionary<string, Autodesk_aec_property_guid_1_0_0_infoObj> Identifiers { get; set; } = new System.Collections.Generic.Dictionary<string, Autodesk_aec_property_guid_1_0_0_infoObj>();
    }
}
