namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;


    // Schema types that the analysis model names and whose members no caller here reads or writes yet.

    /// <summary>
    /// A node of the drainage network.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_node_1_0_0
    {
    }

    /// <summary>
    /// Base of the structures.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_baseStructure_1_0_0 : Autodesk_aec_water_component_connectedNode_1_0_0
    {
    }

    /// <summary>
    /// A generic structure.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_structure_1_0_0 : Autodesk_aec_water_component_baseStructure_1_0_0
    {
    }

    /// <summary>
    /// Base of the inflows.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_baseInflow_1_0_0
    {
    }

    /// <summary>
    /// Base of the connections.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_baseConnection_1_0_0
    {
    }

    /// <summary>
    /// Base of the outlet flow controls.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_baseFlowControl_1_0_0
    {
    }

    /// <summary>
    /// One depth/flow pair of an outlet.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_depthFlowParam_1_0_0
    {
    }

    /// <summary>
    /// Defines an outlet of a node.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_outletDetails_1_0_0
    {
    }

    /// <summary>
    /// Free discharge outlet.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_freeDischarge_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
    {
    }

    /// <summary>
    /// Harvesting flow outlet.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_harvestingFlow_1_0_0 : Autodesk_aec_water_outlet_baseFlowControl_1_0_0
    {
    }

    /// <summary>
    /// Water Cross Section Arch.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_arch_1_0_0
    {
    }

    /// <summary>
    /// Water Cross Section Circular.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_circular_1_0_0
    {
    }

    /// <summary>
    /// Water Cross Section Egg.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_egg_1_0_0
    {
    }

    /// <summary>
    /// Water Cross Section Elliptical.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_elliptical_1_0_0
    {
    }

    /// <summary>
    /// Water Cross Section Triangular.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_triangular_1_0_0
    {
    }

    /// <summary>
    /// Inlet - Low-High Flow.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_inlet_lowHighFlow_1_0_0
    {
    }

    /// <summary>
    /// Inlet - No Restriction.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_inlet_noRestriction_1_0_0
    {
    }

    /// <summary>
    /// Inlet - Rated By Flow.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_inlet_ratedByFlow_1_0_0
    {
    }

    /// <summary>
    /// Outfall - Fixed Surcharge.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outfall_fixedSurcharge_1_0_0
    {
    }

    /// <summary>
    /// Outfall - Free Discharge.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outfall_freeDischarge_1_0_0
    {
    }

    /// <summary>
    /// Outfall - Variable Surcharge.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outfall_variableSurcharge_1_0_0
    {
    }

    /// <summary>
    /// SWMM SCS curve number infiltration.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_runoffDetails_swmm_scsCn_1_0_0
    {
    }

    /// <summary>
    /// Colebrook-White velocity calculation.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_velocityCalculation_colebrookWhite_1_0_0
    {
    }

    /// <summary>
    /// Manning's roughness velocity calculation.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_velocityCalculation_manningsRoughness_1_0_0
    {
    }

    /// <summary>
    /// A point in 2D.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_math_point2d_2_0_0
    {
    }

    /// <summary>
    /// A point in 3D.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_math_point3d_2_0_0
    {
    }

    /// <summary>
    /// The component of a referenced object.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_data_reference_componentTypeTuple_1_0_0
    {
    }

    /// <summary>
    /// A data identifier.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_data_identifier_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public string Id { get; set; } = "";
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_component_manhole_1_0_0CoverType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_component_pond_1_0_0PerimeterType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_component_pond_1_0_1PerimeterType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_component_tank_1_0_0PerimeterType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_hec22_1_0_0InletDestination
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_hec22_1_0_0InletType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_hec22_1_0_0LocationType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_hec22_1_0_0GrateType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_inletDetails_1_0_0InletDestination
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_outlet_hydrobrake_1_0_0Objective
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_outlet_hydrobrake_1_0_0Application
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_runoffDetails_scs_1_0_0InitAbstractionType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_runoffDetails_scs_1_0_0ShapeType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_runoffDetails_swmm_1_0_0InternalRouting
    {
    }
}
