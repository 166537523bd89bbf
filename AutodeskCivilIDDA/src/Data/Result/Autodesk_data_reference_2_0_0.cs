using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

#pragma warning disable // Disable all warnings

namespace Autodesk.Civil.IDDA.Data.Result
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_data_reference_2_0_0
    {
        private IDictionary<string, object> _additionalProperties;

        /// <summary>
        /// Id of the referenced object (can be both local or a component)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("objectId", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_data_identifier_1_0_0 ObjectId {get; set; } = new Autodesk_data_identifier_1_0_0();

        /// <summary>
        /// Type of referenced object (can be both local or a component, Autodesk.AEC.LinearElement, Autodesk.Civil.IDDA.Corridor, Autodesk.Civil.IDDA.Alignment, Autodesk.Civil.IDDA.Dynamic.CrossSection etc)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("objectTypeId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ObjectTypeId { get; set; }

        /// <summary>
        /// (optional if reference to a Component): componentId of this reference.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("revisionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string RevisionId { get; set; }

        /// <summary>
        /// (optional, if referenced object is inside the targetComponent)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("targetComponent", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_data_reference_componentTypeTuple_1_0_0 TargetComponent { get; set; }

        [Newtonsoft.Json.JsonExtensionData]
        public IDictionary<string, object> AdditionalProperties
        {
            get { return _additionalProperties ?? (_additionalProperties = new System.Collections.Generic.Dictionary<string, object>()); }
            set { _additionalProperties = value; }
        }
    }
}

#pragma warning restore  // Enable all warnings
