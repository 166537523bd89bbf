#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended." when an extension method extends a class.

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_siphon_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
    {
        /// <summary>
        /// Meters
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cutInHeight", Required = Newtonsoft.Json.Required.Always)]
        [StorageUnit("meters")]
        [System.ComponentModel.DataAnnotations.Range(0.001, 10.0)]
        public double CutInHeight { get; set; }

        /// <summary>
        /// Meters
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cutOutHeight", Required = Newtonsoft.Json.Required.Always)]
        [StorageUnit("meters")]
        [System.ComponentModel.DataAnnotations.Range(0.0, 10.0)]
        public double CutOutHeight { get; set; }

        [Newtonsoft.Json.JsonProperty("depthFlows", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<Autodesk_aec_water_outlet_depthFlowParam_1_0_0> DepthFlows { get; set; } = new System.Collections.ObjectModel.Collection<Autodesk_aec_water_outlet_depthFlowParam_1_0_0>();
    
    
    }
    
}

#pragma warning restore  108
