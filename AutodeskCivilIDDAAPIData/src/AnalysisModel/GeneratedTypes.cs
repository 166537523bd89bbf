namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    using System = global::System;


    // Schema types that the analysis model names: the members that the payload mapping and the exporters use.
    // Where the mapping and the exporters name one enum value differently, the value has both names.

    /// <summary>
    /// A node of the drainage network.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_node_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_math_point3d_2_0_0 Location { get; set; }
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
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_math_point3d_2_0_0 Location { get; set; }

        [Newtonsoft.Json.JsonProperty("destinationReference", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_data_reference_2_0_0 DestinationReference { get; set; } = new Autodesk_data_reference_2_0_0();
    }

    /// <summary>
    /// Base of the connections.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_baseConnection_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
        public string Name { get; set; }
    }

    /// <summary>
    /// Base of the outlet flow controls.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_outlet_baseFlowControl_1_0_0
    {
        [StorageUnit("meters")]
        [Newtonsoft.Json.JsonProperty("invertLevel", Required = Newtonsoft.Json.Required.Always)]
        public double InvertLevel { get; set; }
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
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("attachmentPoint", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_math_point3d_2_0_0 AttachmentPoint { get; set; }

        [Newtonsoft.Json.JsonProperty("connectedItemReference", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_data_reference_2_0_0 ConnectedItemReference { get; set; } = new Autodesk_data_reference_2_0_0();

        [Newtonsoft.Json.JsonProperty("flowControl", Required = Newtonsoft.Json.Required.Always)]
        public FlowControl_infoObj_base FlowControl { get; set; }

        [Newtonsoft.Json.JsonProperty("outletReference", Required = Newtonsoft.Json.Required.Always)]
        public Autodesk_data_reference_2_0_0 OutletReference { get; set; } = new Autodesk_data_reference_2_0_0();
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
        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("height", Required = Newtonsoft.Json.Required.Always)]
        public double Height { get; set; }

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("width", Required = Newtonsoft.Json.Required.Always)]
        public double Width { get; set; }
    }

    /// <summary>
    /// Water Cross Section Circular.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_circular_1_0_0
    {
        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("diameter", Required = Newtonsoft.Json.Required.Always)]
        public double Diameter { get; set; }

        [Newtonsoft.Json.JsonProperty("centerPoint", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Autodesk_math_point2d_2_0_0 CenterPoint { get; set; }
    }

    /// <summary>
    /// Water Cross Section Egg.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_egg_1_0_0
    {
        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("height", Required = Newtonsoft.Json.Required.Always)]
        public double Height { get; set; }
    }

    /// <summary>
    /// Water Cross Section Elliptical.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_elliptical_1_0_0
    {
        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("height", Required = Newtonsoft.Json.Required.Always)]
        public double Height { get; set; }

        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("width", Required = Newtonsoft.Json.Required.Always)]
        public double Width { get; set; }
    }

    /// <summary>
    /// Water Cross Section Triangular.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_crossSection_triangular_1_0_0
    {
        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("height", Required = Newtonsoft.Json.Required.Always)]
        public double Height { get; set; }

        [StorageUnit("1ToRatio")]
        [Newtonsoft.Json.JsonProperty("sideSlope", Required = Newtonsoft.Json.Required.Always)]
        public double SideSlope { get; set; }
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
        [Newtonsoft.Json.JsonProperty("curveNumber", Required = Newtonsoft.Json.Required.Always)]
        public int CurveNumber { get; set; }

        [StorageUnit("minutes")]
        [Newtonsoft.Json.JsonProperty("dryingTime", Required = Newtonsoft.Json.Required.Always)]
        public double DryingTime { get; set; }
    }

    /// <summary>
    /// Colebrook-White velocity calculation.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_velocityCalculation_colebrookWhite_1_0_0
    {
        [StorageUnit("millimeters")]
        [Newtonsoft.Json.JsonProperty("roughness", Required = Newtonsoft.Json.Required.Always)]
        public double Roughness { get; set; }
    }

    /// <summary>
    /// Manning's roughness velocity calculation.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_velocityCalculation_manningsRoughness_1_0_0
    {
        [Newtonsoft.Json.JsonProperty("coefficient", Required = Newtonsoft.Json.Required.Always)]
        public double Coefficient { get; set; }
    }

    /// <summary>
    /// A point in 2D.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_math_point2d_2_0_0
    {
        [Newtonsoft.Json.JsonProperty("x", Required = Newtonsoft.Json.Required.Always)]
        public double X { get; set; }

        [Newtonsoft.Json.JsonProperty("y", Required = Newtonsoft.Json.Required.Always)]
        public double Y { get; set; }
    }

    /// <summary>
    /// A point in 3D.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_math_point3d_2_0_0
    {
        [Newtonsoft.Json.JsonProperty("x", Required = Newtonsoft.Json.Required.Always)]
        public double X { get; set; }

        [Newtonsoft.Json.JsonProperty("y", Required = Newtonsoft.Json.Required.Always)]
        public double Y { get; set; }

        [Newtonsoft.Json.JsonProperty("z", Required = Newtonsoft.Json.Required.Always)]
        public double Z { get; set; }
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
        Cover,
        Grate,
        Sealed,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_component_pond_1_0_0PerimeterType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_component_pond_1_0_1PerimeterType
    {
        Circular,
        Rectangular,
        Irregular,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_component_tank_1_0_0PerimeterType
    {
        Circular,
        Rectangular,
        Irregular,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_hec22_1_0_0InletDestination
    {
        Default,
        PondingArea,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_hec22_1_0_0InletType
    {
        Grate,
        Curb,
        Combination,
        Slotted,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_hec22_1_0_0LocationType
    {
        OnGrade,
        InSag,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_hec22_1_0_0ThroatAngle
    {
        Horizontal,
        Vertical,
        Inclined,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_hec22_1_0_0GrateType
    {
        P50,
        P50x100,
        P30,
        CurvedVane,
        TiltBar4560,
        TiltBar3085,
        Reticuline,
        P50X100 = P50x100,
        Four560TiltBar = TiltBar4560,
        Three085TiltBar = TiltBar3085,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_inlet_inletDetails_1_0_0InletDestination
    {
        Default,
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
        Depth,
        Fraction,
        DEPTH = Depth,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_runoffDetails_scs_1_0_0ShapeType
    {
        Curvilinear,
        Triangular,
        CURVILINEAR = Curvilinear,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public enum Autodesk_aec_water_runoffDetails_swmm_1_0_0InternalRouting
    {
        Direct,
        ToPervious,
        ToImpervious,
        DIRECT = Direct,
        TO_PERVIOUS = ToPervious,
        TO_IMPERVIOUS = ToImpervious,
    }
}
