using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

#pragma warning disable // Disable all warnings

namespace Autodesk.Civil.IDDA.Data.Result
{
    /// <summary>
    /// Mapping of a rainfall event for a simulation
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_results_eventMapping_1_0_0
    {
        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// An Identifier for an event or other data used in a simulation
        /// </summary>
        [Newtonsoft.Json.JsonProperty("eventId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string EventId { get; set; }

        /// <summary>
        /// The id of the rainfall event used in the simulation
        /// </summary>
        [Newtonsoft.Json.JsonProperty("rainfallId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string RainfallId { get; set; }

        [Newtonsoft.Json.JsonProperty("rainfallType", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string RainfallType { get; set; }

        [Newtonsoft.Json.JsonProperty("stormId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string StormId { get; set; }

        [Newtonsoft.Json.JsonProperty("increaseStormId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string IncreaseStormId { get; set; }

        /// <summary>
        /// An Identifier for an event or other data used in a simulation
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ariEventId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AriEventId { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}

#pragma warning restore  // Enable all warnings
