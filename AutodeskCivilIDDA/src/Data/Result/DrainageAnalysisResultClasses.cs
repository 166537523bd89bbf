/*
 * Wraps drainage analysis results in JSON envelopes that pair a fixed "$typeid" string with a
 * "$value" payload, and picks the concrete envelope class during reading from that typeid. Globals
 * holds two registries: the abstract base types that the converter claims, and a map from each
 * typeid string to its concrete envelope class. On read, InfoObj_base_Converter buffers the JSON
 * object, looks up its "$typeid" and deserializes into the mapped class. On write, it reflects
 * over the runtime object's readable properties and emits them under their JSON names. Both
 * CanConvert and ReadJson fill the registries first, so no separate setup call is needed.
 */
namespace Autodesk.Civil.IDDA.Data.Result
{
    using global::System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using global::System;
    #pragma warning disable // Disable all warnings

    /// <summary>
    /// Envelope for an analysis run summary; its Typeid overrides the base property with the key
    /// registered for it in Globals, and Value starts as a new empty payload rather than null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_resultSummaries_analysisRun_1_0_0_infoObj : Water_resultSummaries_analysisRun_infoObj_base
    {
        /// <summary>
        /// The property has no setter, so reading keeps the initializer value; Required.Always
        /// still makes a missing "$typeid" key in the input an error.
        /// </summary>
        [JsonProperty("$typeid", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public override string Typeid { get; } = @"autodesk.aec.water:component.resultSummaries.analysisRun-1.0.0";

        /// <summary>
        /// Required.Always rejects input where "$value" is absent or null.
        /// </summary>
        [JsonProperty("$value", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_resultSummaries_analysisRun_1_0_0 Value { get; set; } = new Autodesk_aec_water_component_resultSummaries_analysisRun_1_0_0();

        
    }

    /// <summary>
    /// Envelope for a connection summary, built the same way as the analysis run envelope with its
    /// own typeid.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_resultSummaries_connection_1_0_0_infoObj : Water_resultSummaries_connection_infoObj_base
    {
        [JsonProperty("$typeid", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public override string Typeid { get; } = @"autodesk.aec.water:component.resultSummaries.connection-1.0.0";

        [JsonProperty("$value", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_resultSummaries_connection_1_0_0 Value { get; set; } = new Autodesk_aec_water_component_resultSummaries_connection_1_0_0();

        
    }

    /// <summary>
    /// Envelope for an inflow summary; its Typeid must equal the matching key in Globals or lookup
    /// will miss it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_resultSummaries_inflow_1_0_0_infoObj : Water_resultSummaries_inflow_infoObj_base
    {
        [JsonProperty("$typeid", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public override string Typeid { get; } = @"autodesk.aec.water:component.resultSummaries.inflow-1.0.0";

        [JsonProperty("$value", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_resultSummaries_inflow_1_0_0 Value { get; set; } = new Autodesk_aec_water_component_resultSummaries_inflow_1_0_0();

        
    }

    /// <summary>
    /// Envelope for a storm water control summary, with the same fixed-typeid and required-value
    /// pattern.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_resultSummaries_stormWaterControl_1_0_0_infoObj : Water_resultSummaries_stormWaterControl_infoObj_base
    {
        [JsonProperty("$typeid", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public override string Typeid { get; } = @"autodesk.aec.water:component.resultSummaries.stormWaterControl-1.0.0";

        [JsonProperty("$value", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_resultSummaries_stormWaterControl_1_0_0 Value { get; set; } = new Autodesk_aec_water_component_resultSummaries_stormWaterControl_1_0_0();

        
    }

    /// <summary>
    /// Envelope for a structure summary, with the same fixed-typeid and required-value pattern.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_resultSummaries_structure_1_0_0_infoObj : Water_resultSummaries_structure_infoObj_base
    {
        [JsonProperty("$typeid", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public override string Typeid { get; } = @"autodesk.aec.water:component.resultSummaries.structure-1.0.0";

        [JsonProperty("$value", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_resultSummaries_structure_1_0_0 Value { get; set; } = new Autodesk_aec_water_component_resultSummaries_structure_1_0_0();

        
    }

    /// <summary>
    /// Envelope for an event mapping; it is the only one here whose typeid is under "results"
    /// rather than "resultSummaries".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_results_eventMapping_1_0_0_infoObj : Water_results_eventMapping_infoObj_base
    {
        [JsonProperty("$typeid", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public override string Typeid { get; } = @"autodesk.aec.water:component.results.eventMapping-1.0.0";

        [JsonProperty("$value", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_results_eventMapping_1_0_0 Value { get; set; } = new Autodesk_aec_water_component_results_eventMapping_1_0_0();

        
    }

    /// <summary>
    /// Envelope for a guid property; it has no base class, so its Typeid is an ordinary property
    /// and its type is not among those CanConvert accepts.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_property_guid_1_0_0_infoObj 
    {
        [JsonProperty("$typeid", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Typeid { get; } = @"autodesk.aec:property.guid-1.0.0";

        /// <summary>
        /// Defaults to an empty string, which the annotation explicitly accepts.
        /// </summary>
        [JsonProperty("$value", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Value { get; set; } = @"";

        
    }

    /// <summary>
    /// Root envelope for a full results payload; its typeid is not among the registry keys.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class ResultTopClass 
    {
        /// <summary>
        /// As a const, this value is fixed at compile time and belongs to the type, not to any
        /// instance.
        /// </summary>
        [JsonProperty("$APS.JSON", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public const string APSJSON = @"1.0.0";

        [JsonProperty("$typeid", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Typeid { get; } = @"autodesk.aec.water.payload:idda.results-1.0.0";

        [JsonProperty("$value", Required = Required.Always)]
        [global::System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_payload_idda_results_1_0_0 Value { get; set; } = new Autodesk_aec_water_payload_idda_results_1_0_0();

        
    }

    /// <summary>
    /// Process-wide static state shared by every converter instance.
    /// </summary>
    public class Globals
    {
        /// <summary>
        /// Abstract base types that CanConvert matches exactly.
        /// </summary>
        public static HashSet<Type> global_types = new HashSet<Type>();
        /// <summary>
        /// Maps a "$typeid" string to the concrete class that ReadJson deserializes into.
        /// </summary>
        public static Dictionary<string, Type> global_typeid2ClassType_dict = new Dictionary<string, Type>();

        public static void Initialize_globals()
        {
            // A non-empty set means the registries are already filled; repeating the Adds would
            // throw on the duplicate dictionary keys.
            if (global_types.Count > 0)
            {
                return;
            }

            // Only base types are listed, so the ToObject call in ReadJson deserializes a concrete
            // class normally instead of reentering this converter.
            global_types.Add(typeof(Water_resultSummaries_analysisRun_infoObj_base));
            global_types.Add(typeof(Water_resultSummaries_structure_infoObj_base));
            global_types.Add(typeof(Water_results_eventMapping_infoObj_base));
            global_types.Add(typeof(Water_resultSummaries_connection_infoObj_base));
            global_types.Add(typeof(Water_resultSummaries_inflow_infoObj_base));
            global_types.Add(typeof(Water_resultSummaries_stormWaterControl_infoObj_base));

            // Each key must equal the Typeid initializer of the class it maps to; adding the same
            // key twice throws.
            global_typeid2ClassType_dict.Add(@"autodesk.aec.water:component.resultSummaries.analysisRun-1.0.0", typeof(Autodesk_aec_water_component_resultSummaries_analysisRun_1_0_0_infoObj));
            global_typeid2ClassType_dict.Add(@"autodesk.aec.water:component.resultSummaries.connection-1.0.0", typeof(Autodesk_aec_water_component_resultSummaries_connection_1_0_0_infoObj));
            global_typeid2ClassType_dict.Add(@"autodesk.aec.water:component.resultSummaries.inflow-1.0.0", typeof(Autodesk_aec_water_component_resultSummaries_inflow_1_0_0_infoObj));
            global_typeid2ClassType_dict.Add(@"autodesk.aec.water:component.resultSummaries.stormWaterControl-1.0.0", typeof(Autodesk_aec_water_component_resultSummaries_stormWaterControl_1_0_0_infoObj));
            global_typeid2ClassType_dict.Add(@"autodesk.aec.water:component.resultSummaries.structure-1.0.0", typeof(Autodesk_aec_water_component_resultSummaries_structure_1_0_0_infoObj));
            global_typeid2ClassType_dict.Add(@"autodesk.aec.water:component.results.eventMapping-1.0.0", typeof(Autodesk_aec_water_component_results_eventMapping_1_0_0_infoObj));
            // This key maps to a class whose type is not among the base types in the set above.
            global_typeid2ClassType_dict.Add(@"autodesk.aec:property.guid-1.0.0", typeof(Autodesk_aec_property_guid_1_0_0_infoObj));
            
        }
    }

    public class InfoObj_base_Converter : JsonConverter
    {
        // This converter is used to convert objects of type InfoObj_base to its derived types.
        public override bool CanConvert(Type objectType)
        {
            // Fills the registries on demand, so a serializer can use this converter without a
            // setup call.
            Globals.Initialize_globals();
            // Exact type match: a concrete envelope returns false here.
            return Globals.global_types.Contains(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            Globals.Initialize_globals();
            // A JSON null becomes a null object before any object loading is attempted.
            if (reader.TokenType == JsonToken.Null) return null;
            // Loading the whole object lets "$typeid" be read wherever it appears among the keys,
            // before the payload is deserialized.
            JObject jsonObject = global::Newtonsoft.Json.Linq.JObject.Load(reader);
            {
                Type? actualType = null;
                // A missing "$typeid" becomes "", which has no entry. For example,
                // "autodesk.aec.water:component.results.eventMapping-1.0.0" selects the event
                // mapping envelope.
                if (Globals.global_typeid2ClassType_dict.TryGetValue(jsonObject["$typeid"]?.Value<string>() ?? "", out actualType))
                {
                    // Passing the same serializer keeps its settings and other converters for
                    // nested values.
                    return jsonObject.ToObject(actualType, serializer);
                }
            }

            // Reached for a missing or unregistered typeid.
            throw new Exception("Unknown type");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            JObject jObject = new JObject();
            // Uses the runtime type, so a value declared as a base type is written with its
            // concrete class's properties.
            Type type = value.GetType();

            foreach (var prop in type.GetProperties())
            {
                if (prop.CanRead)
                {
                    // For example, Typeid is written as "$typeid" and Value as "$value";
                    // properties without the attribute keep their C# name.
                    var jsonProp = (JsonPropertyAttribute)Attribute.GetCustomAttribute(prop, typeof(JsonPropertyAttribute));
                    // A null property is written as JSON null; other values go through the
                    // serializer so its converters apply to nested objects.
                    jObject.Add(jsonProp?.PropertyName ?? prop.Name, prop.GetValue(value) is object propValue ? JToken.FromObject(propValue, serializer) : JValue.CreateNull());
                }
            }

            // The object is built in full first, then written to the output in one step.
            jObject.WriteTo(writer);
        }

    }

    /// <summary>
    /// The analysis id defaults to an empty string rather than null when the response omits it.
    /// </summary>
    public class CreateAnalysisResponse
    {
        public string analysisId { get; set; } = string.Empty;
    }

    /// <summary>
    /// The validation run id defaults to an empty string rather than null when the response omits
    /// it.
    /// </summary>
    public class StartValidationResponse
    {
        public string validationRunId { get; set; } = string.Empty;
    }
}
