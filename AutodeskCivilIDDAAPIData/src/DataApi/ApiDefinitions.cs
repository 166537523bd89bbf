/*
 * Defines the response records the data API returns and a JSON reader for storm details.
 * ApiResponse carries a code plus optional data, message and metadata, and ApiErrorResponse fixes
 * data and metadata to null. StormDetailConverter loads each storm detail into a JObject, renames
 * one field, then picks a concrete storm type by which fields are present. Its checks run in a
 * fixed order, and the first match wins. It also declares ParamsTuple as a global alias for a
 * sequence of name and value pairs.
 */
global using ParamsTuple = System.Collections.Generic.IEnumerable<(string, object)>;
// These definitions are distributed with the Civil SDK so that other API implementations can build against
// Civil, and ensure that they are returning data in a Civil-compatible format.

using Autodesk.Civil.IDDA.API.Data.DataApi.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Civil.IDDA.API.Data.DataApi
{
    /// <summary>
    ///     Common metadata included in API responses
    ///     This metadata is not required to be parsed by clients, so new properties may be added (non-breaking change).
    /// </summary>
    /// <param name="Operation">Operation that was being executed</param>
    /// <param name="IsMutation">Did this operation modify the data in the system</param>
    public record ApiResponseMetadata(string Operation, bool IsMutation);

    /// <summary>
    ///     Basic API response
    /// </summary>
    /// <param name="Code">Response code. Implies whether this request was successful or not.</param>
    /// <param name="Data">Response content</param>
    /// <param name="Message">Optional response message, in addition the code</param>
    /// <param name="Meta">Metadata about this operation. May be superceded by the controller</param>
    public record ApiResponse(IPCCode Code, object? Data, string? Message, ApiResponseMetadata? Meta)
    {
        /// <summary>
        /// Leaves data, message and metadata all null.
        /// </summary>
        public ApiResponse(IPCCode code) : this(code, null, null, null)
        {
        }

        public ApiResponse(IPCCode code, object? data) : this(code, data, null, null)
        {
        }

        /// <summary>
        /// A string argument binds to this overload rather than the object? one, so a text value
        /// becomes Message, not Data.
        /// </summary>
        public ApiResponse(IPCCode code, string? message) : this(code, null, message, null)
        {
        }

        public ApiResponse WithMeta(ApiResponseMetadata meta)
        {
            // The with expression returns a new record, so the original response keeps its old
            // Meta.
            return this with { Meta = meta };
        }
    }

    /// <summary>
    ///     Specialized Error Response that only includes a code and message
    /// </summary>
    /// <param name="Code">Response code. Implies whether this request was successful or not.</param>
    /// <param name="Message">Response  message, in addition the code</param>
    public record ApiErrorResponse(IPCCode Code, string? Message) :
        ApiResponse(Code, Data: null, Message: Message, Meta: null);

    namespace Serialization
    {
        public class StormDetailConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                // this converter is used to help serialize generic storm details
                return objectType == typeof(Autodesk.Civil.IDDA.API.Data.AnalysisModel.Autodesk_aec_water_rainfall_baseStormDetail_1_0_0);
            }

            public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue,
                JsonSerializer serializer)
            {
                // Loads the whole object first so its fields can be inspected before a target type
                // is chosen.
                var jObject = JObject.Load(reader);
                // normalize those props for newer deserializer logic
                if (jObject["durationIntensities"] != null && jObject["durationIntensitys"] == null)
                {
                    // Copies only when durationIntensitys is absent, so an existing
                    // durationIntensitys value is kept and the IDF check below sees the field
                    // under either name.
                    jObject["durationIntensitys"] = jObject["durationIntensities"];
                }


                if (jObject["timeDepths"] != null)
                {
                    // Checked first, so an object holding both timeDepths and distribution becomes
                    // a known storm detail.
                    return jObject.ToObject<Autodesk.Civil.IDDA.API.Data.AnalysisModel.Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0>(serializer);
                }

                if (jObject["distribution"] != null || jObject["temporalPatternRef"] != null)
                {
                    // Either field alone is enough to pick this type.
                    return jObject.ToObject<Autodesk.Civil.IDDA.API.Data.AnalysisModel.Autodesk_aec_water_distributionBasedRainfallStormDetail_1_0_0>(serializer);
                }

                // Covers Atlas_14 storm type
                if (jObject["returnPeriod"] != null && jObject["durationIntensitys"] != null)
                {
                    // Needs both fields; for example, returnPeriod with durationIntensities
                    // (copied above) and none of the earlier fields lands here.
                    return jObject.ToObject<Autodesk.Civil.IDDA.API.Data.AnalysisModel.Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0>(serializer);
                }

                // Any other shape fails here, so the reader never returns null.
                throw new JsonSerializationException("Unknown storm detail type");
            }

            /// <summary>
            /// Always throws, so this converter supports reading only.
            /// </summary>
            public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
            {
                // we should never have to serialize, as this converter is only used to help serialize nested Polymorphic objects
                throw new NotImplementedException("Serialization is not implemented/needed");
            }
        }
    }
}
