namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;


    // The bases of the info objects: a property of one of these types holds any of its derived wrappers, which
    // InfoObj_base_Converter picks by "$typeid" (Globals).

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class Water_stormWaterControl_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class CrossSection_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class Water_structure_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class FlowControl_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class Water_connection_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class OutfallDetail_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class RunOffDetails_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class VelocityCalculation_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class Water_inflow_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class CapacityDetails_infoObj_base
    {
        public abstract string Typeid { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public abstract class InfiltrationMethod_infoObj_base
    {
        public abstract string Typeid { get; }
    }
}
