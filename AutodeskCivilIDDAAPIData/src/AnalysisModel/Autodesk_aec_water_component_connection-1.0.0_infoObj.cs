#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended." when an extension method extends a class.

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_connection_1_0_0_infoObj : Water_connection_infoObj_base
    {
        [Newtonsoft.Json.JsonProperty("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
    	public override string Typeid { get; } = "autodesk.aec.water:component.connection-1.0.0";

        [Newtonsoft.Json.JsonProperty("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public Autodesk_aec_water_component_connection_1_0_0 Value { get; set; } = new Autodesk_aec_water_component_connection_1_0_0();
    }
}

#pragma warning restore  108
