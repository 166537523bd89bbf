#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended." when an extension method extends a class.

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_vNotchWeir_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
    {
        /// <summary>
        /// Degrees
        /// </summary>
        [Newtonsoft.Json.JsonProperty("angleOfV", Required = Newtonsoft.Json.Required.Always)]
        [StorageUnit("fixed")]
        [System.ComponentModel.DataAnnotations.Range(45.0, 135.0)]
        public double AngleOfV { get; set; }

        [Newtonsoft.Json.JsonProperty("coefficientOfDischarge", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(0.3, 0.7)]
        public double CoefficientOfDischarge { get; set; }
    
    
    }
    
}

#pragma warning restore  108
