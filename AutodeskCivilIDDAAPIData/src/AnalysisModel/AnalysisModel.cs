namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System.ComponentModel.DataAnnotations;
    
    
    /// <summary>
    /// Water Cross Section Rectangular
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_rectangular_1_0_0_infoObj : CrossSection_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Water Cross Section Rectangular
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:crossSection.rectangular-1.0.0";

        /// <summary>
        /// Value to Water Cross Section Rectangular
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_crossSection_rectangular_1_0_0 Value { get; set; } = new Autodesk_aec_water_crossSection_rectangular_1_0_0();

    
    }
    
    /// <summary>
    /// Water Cross Section Triangular
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_triangular_1_0_0_infoObj : CrossSection_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Water Cross Section Triangular
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:crossSection.triangular-1.0.0";

        /// <summary>
        /// Value to Water Cross Section Triangular
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_crossSection_triangular_1_0_0 Value { get; set; } = new Autodesk_aec_water_crossSection_triangular_1_0_0();

    
    }
    
    /// <summary>
    /// Water Distribution Based Rainfall
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_distributionBasedRainfall_1_0_0_infoObj : Autodesk_aec_water_baseRainfall_1_0_0_infoObj
    {
        
        /// <summary>
        /// TypeId for Water Distribution Based Rainfall
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string Typeid { get; } = "autodesk.aec.water:distributionBasedRainfall-1.0.0";

        /// <summary>
        /// Value to Water Distribution Based Rainfall
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_distributionBasedRainfall_1_0_0 Value { get; set; } = new Autodesk_aec_water_distributionBasedRainfall_1_0_0();
    
    }
    
    /// <summary>
    /// Inlet - Low-High Flow
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_inlet_lowHighFlow_1_0_0_infoObj : CapacityDetails_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Inlet - Low-High Flow
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:inlet.lowHighFlow-1.0.0";

        /// <summary>
        /// Value to Inlet - Low-High Flow
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_inlet_lowHighFlow_1_0_0 Value { get; set; } = new Autodesk_aec_water_inlet_lowHighFlow_1_0_0();

    
    }
    
    /// <summary>
    /// Inlet - No Restriction
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_inlet_noRestriction_1_0_0_infoObj : CapacityDetails_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Inlet - No Restriction
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:inlet.noRestriction-1.0.0";

        /// <summary>
        /// Value to Inlet - No Restriction
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_inlet_noRestriction_1_0_0 Value { get; set; } = new Autodesk_aec_water_inlet_noRestriction_1_0_0();

    
    }
    
    /// <summary>
    /// Inlet - Rated by Flow
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_inlet_ratedByFlow_1_0_0_infoObj : CapacityDetails_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Inlet - Rated by Flow
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:inlet.ratedByFlow-1.0.0";

        /// <summary>
        /// Value to Inlet - Rated by Flow
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_inlet_ratedByFlow_1_0_0 Value { get; set; } = new Autodesk_aec_water_inlet_ratedByFlow_1_0_0();

    
    }
    
    /// <summary>
    /// Fixed Surcharge
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outfall_fixedSurcharge_1_0_0_infoObj : OutfallDetail_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Fixed Surcharge
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outfall.fixedSurcharge-1.0.0";

        /// <summary>
        /// Value to Fixed Surcharge
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outfall_fixedSurcharge_1_0_0 Value { get; set; } = new Autodesk_aec_water_outfall_fixedSurcharge_1_0_0();

    
    }
    
    /// <summary>
    /// Free Discharge
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outfall_freeDischarge_1_0_0_infoObj : OutfallDetail_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Free Discharge
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outfall.freeDischarge-1.0.0";

        /// <summary>
        /// Value to Free Discharge
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outfall_freeDischarge_1_0_0 Value { get; set; } = new Autodesk_aec_water_outfall_freeDischarge_1_0_0();

    
    }
    
    /// <summary>
    /// Variable Surcharge
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outfall_variableSurcharge_1_0_0_infoObj : OutfallDetail_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Variable Surcharge
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outfall.variableSurcharge-1.0.0";

        /// <summary>
        /// Value to Variable Surcharge
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outfall_variableSurcharge_1_0_0 Value { get; set; } = new Autodesk_aec_water_outfall_variableSurcharge_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Depth Flow
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_depthFlow_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Depth Flow
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.depthFlow-1.0.0";

        /// <summary>
        /// Value to Outlet - Depth Flow
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_depthFlow_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_depthFlow_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Filtration
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_filtration_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Filtration
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.filtration-1.0.0";

        /// <summary>
        /// Value to Outlet - Filtration
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_filtration_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_filtration_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Flap Valve
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_flapValve_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Flap Valve
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.flapValve-1.0.0";

        /// <summary>
        /// Value to Outlet - Flap Valve
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_flapValve_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_flapValve_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Free Discharge
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_freeDischarge_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Free Discharge
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.freeDischarge-1.0.0";

        /// <summary>
        /// Value to Outlet - Free Discharge
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_freeDischarge_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_freeDischarge_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Gate
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_gate_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Gate
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.gate-1.0.0";

        /// <summary>
        /// Value to Outlet - Gate
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_gate_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_gate_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Harvesting Flow
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_harvestingFlow_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Harvesting Flow
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.harvestingFlow-1.0.0";

        /// <summary>
        /// Value to Outlet - Harvesting Flow
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_harvestingFlow_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_harvestingFlow_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Hydrobrake
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_hydrobrake_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Hydrobrake
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.hydrobrake-1.0.0";

        /// <summary>
        /// Value to Outlet - Hydrobrake
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_hydrobrake_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_hydrobrake_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Level Controlled Pump
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_levelControlledPump_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Level Controlled Pump
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.levelControlledPump-1.0.0";

        /// <summary>
        /// Value to Outlet - Level Controlled Pump
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_levelControlledPump_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_levelControlledPump_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Orifice
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_orifice_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Orifice
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.orifice-1.0.0";

        /// <summary>
        /// Value to Outlet - Orifice
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_orifice_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_orifice_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Pump
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_pump_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Pump
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.pump-1.0.0";

        /// <summary>
        /// Value to Outlet - Pump
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_pump_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_pump_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Siphon
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_siphon_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Siphon
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.siphon-1.0.0";

        /// <summary>
        /// Value to Outlet - Siphon
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_siphon_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_siphon_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - V-Notch Weir
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_vNotchWeir_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - V-Notch Weir
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.vNotchWeir-1.0.0";

        /// <summary>
        /// Value to Outlet - V-Notch Weir
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_vNotchWeir_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_vNotchWeir_1_0_0();

    
    }
    
    /// <summary>
    /// Outlet - Weir
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_weir_1_0_0_infoObj : FlowControl_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Outlet - Weir
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:outlet.weir-1.0.0";

        /// <summary>
        /// Value to Outlet - Weir
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_outlet_weir_1_0_0 Value { get; set; } = new Autodesk_aec_water_outlet_weir_1_0_0();

    
    }
    
    /// <summary>
    /// Water Rainfall IDF
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_idf_1_0_0_infoObj : Autodesk_aec_water_baseRainfall_1_0_0_infoObj
    {
        
        /// <summary>
        /// TypeId for Water Rainfall IDF
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string Typeid { get; } = "autodesk.aec.water:rainfall.idf-1.0.0";

        /// <summary>
        /// Value to Water Rainfall IDF
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_rainfall_idf_1_0_0 Value { get; set; } = new Autodesk_aec_water_rainfall_idf_1_0_0();
    
    }
    
    /// <summary>
    /// Water Known Rainfall
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj : Autodesk_aec_water_baseRainfall_1_0_0_infoObj
    {
        
        /// <summary>
        /// TypeId for Water Known Rainfall
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string Typeid { get; } = "autodesk.aec.water:rainfall.knownRainfall-1.0.0";

        /// <summary>
        /// Value to Water Known Rainfall
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_rainfall_knownRainfall_1_0_0 Value { get; set; } = new Autodesk_aec_water_rainfall_knownRainfall_1_0_0();
    
    }
    
    /// <summary>
    /// Water Known Rainfall
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_rainfall_knownRainfall_rainfall_1_0_0_infoObj : Autodesk_aec_water_baseRainfall_1_0_0_infoObj
    {
        
        /// <summary>
        /// TypeId for Water Known Rainfall
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public string Typeid { get; } = "autodesk.aec.water:rainfall.knownRainfall.rainfall-1.0.0";

        /// <summary>
        /// Value to Water Known Rainfall
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_rainfall_knownRainfall_rainfall_1_0_0 Value { get; set; } = new Autodesk_aec_water_rainfall_knownRainfall_rainfall_1_0_0();
    
    }
    
    /// <summary>
    /// Modified Rational Method
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_runoffDetails_modifiedRationalMethod_1_0_0_infoObj : RunOffDetails_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Modified Rational Method
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:runoffDetails.modifiedRationalMethod-1.0.0";

        /// <summary>
        /// Value to Modified Rational Method
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_runoffDetails_modifiedRationalMethod_1_0_0 Value { get; set; } = new Autodesk_aec_water_runoffDetails_modifiedRationalMethod_1_0_0();

    
    }
    
    /// <summary>
    /// Rational Method
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_runoffDetails_rationalMethod_1_0_0_infoObj : RunOffDetails_infoObj_base
    {
        
        /// <summary>
        /// TypeId for Rational Method
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:runoffDetails.rationalMethod-1.0.0";

        /// <summary>
        /// Value to Rational Method
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_runoffDetails_rationalMethod_1_0_0 Value { get; set; } = new Autodesk_aec_water_runoffDetails_rationalMethod_1_0_0();

    
    }
    
    /// <summary>
    /// SBUH Runoff Method
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_runoffDetails_sbuh_1_0_0_infoObj : RunOffDetails_infoObj_base
    {
        
        /// <summary>
        /// TypeId for SBUH Runoff Method
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:runoffDetails.sbuh-1.0.0";

        /// <summary>
        /// Value to SBUH Runoff Method
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_runoffDetails_sbuh_1_0_0 Value { get; set; } = new Autodesk_aec_water_runoffDetails_sbuh_1_0_0();

    
    }
    
    /// <summary>
    /// SCS Runoff Method
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_runoffDetails_scs_1_0_0_infoObj : RunOffDetails_infoObj_base
    {
        
        /// <summary>
        /// TypeId for SCS Runoff Method
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:runoffDetails.scs-1.0.0";

        /// <summary>
        /// Value to SCS Runoff Method
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_runoffDetails_scs_1_0_0 Value { get; set; } = new Autodesk_aec_water_runoffDetails_scs_1_0_0();

    
    }
    
    /// <summary>
    /// SWMM Runoff Method
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_runoffDetails_swmm_1_0_0_infoObj : RunOffDetails_infoObj_base
    {
        
        /// <summary>
        /// TypeId for SWMM Runoff Method
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$typeid", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings=true)]
        public override string Typeid { get; } = "autodesk.aec.water:runoffDetails.swmm-1.0.0";

        /// <summary>
        /// Value to SWMM Runoff Method
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("$value", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required()]
        public Autodesk_aec_water_runoffDetails_swmm_1_0_0 Value { get; set; } = new Autodesk_aec_water_runoffDetails_swmm_1_0_0();

    
    }
}
