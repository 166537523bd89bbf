namespace Autodesk.Civil.IDDA.Data.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Autodesk.Civil.IDDA.Data.Resources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        internal static string AREA {
            get {
                return ResourceManager.GetString("AREA", resourceCulture);
            }
        }
        internal static string AREA_UNIT_ACRE {
            get {
                return ResourceManager.GetString("AREA_UNIT_ACRE", resourceCulture);
            }
        }
        internal static string AREA_UNIT_HECTARE {
            get {
                return ResourceManager.GetString("AREA_UNIT_HECTARE", resourceCulture);
            }
        }
        internal static string AREA_UNIT_SQUAREFOOT {
            get {
                return ResourceManager.GetString("AREA_UNIT_SQUAREFOOT", resourceCulture);
            }
        }
        internal static string AREA_UNIT_SQUAREKILOMETER {
            get {
                return ResourceManager.GetString("AREA_UNIT_SQUAREKILOMETER", resourceCulture);
            }
        }
        internal static string AREA_UNIT_SQUAREMETER {
            get {
                return ResourceManager.GetString("AREA_UNIT_SQUAREMETER", resourceCulture);
            }
        }
        internal static string AREA_UNIT_SQUAREMILESTATUTE {
            get {
                return ResourceManager.GetString("AREA_UNIT_SQUAREMILESTATUTE", resourceCulture);
            }
        }
        internal static string AREA_UNIT_SQUAREYARD {
            get {
                return ResourceManager.GetString("AREA_UNIT_SQUAREYARD", resourceCulture);
            }
        }
        internal static string CURVE_NUMBER {
            get {
                return ResourceManager.GetString("CURVE_NUMBER", resourceCulture);
            }
        }
        internal static string DURATION_OF_PEAK {
            get {
                return ResourceManager.GetString("DURATION_OF_PEAK", resourceCulture);
            }
        }
        internal static string EXPORT_AC_DEPTH {
            get {
                return ResourceManager.GetString("EXPORT_AC_DEPTH", resourceCulture);
            }
        }
        internal static string EXPORT_AC_DISTRIBUTION_NAME {
            get {
                return ResourceManager.GetString("EXPORT_AC_DISTRIBUTION_NAME", resourceCulture);
            }
        }
        internal static string EXPORT_AC_DURATION {
            get {
                return ResourceManager.GetString("EXPORT_AC_DURATION", resourceCulture);
            }
        }
        internal static string EXPORT_AC_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_AC_HEADER", resourceCulture);
            }
        }
        internal static string EXPORT_AC_IDF_RETURN_PERIOD {
            get {
                return ResourceManager.GetString("EXPORT_AC_IDF_RETURN_PERIOD", resourceCulture);
            }
        }
        internal static string EXPORT_AC_RAINFALL_EVENT_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_AC_RAINFALL_EVENT_HEADER", resourceCulture);
            }
        }
        internal static string EXPORT_AC_RAINFALL_SET_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_AC_RAINFALL_SET_HEADER", resourceCulture);
            }
        }
        internal static string EXPORT_AC_RAINFALL_TYPE_DISTRIBUTION {
            get {
                return ResourceManager.GetString("EXPORT_AC_RAINFALL_TYPE_DISTRIBUTION", resourceCulture);
            }
        }
        internal static string EXPORT_AC_RAINFALL_TYPE_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_AC_RAINFALL_TYPE_HEADER", resourceCulture);
            }
        }
        internal static string EXPORT_AC_RAINFALL_TYPE_IDF {
            get {
                return ResourceManager.GetString("EXPORT_AC_RAINFALL_TYPE_IDF", resourceCulture);
            }
        }
        internal static string EXPORT_AC_RAINFALL_TYPE_KNOWN {
            get {
                return ResourceManager.GetString("EXPORT_AC_RAINFALL_TYPE_KNOWN", resourceCulture);
            }
        }
        internal static string EXPORT_AC_RUNTIME {
            get {
                return ResourceManager.GetString("EXPORT_AC_RUNTIME", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_AVERAGE_LOSS {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_AVERAGE_LOSS", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_BOTTOM_WIDTH {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_BOTTOM_WIDTH", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_CHANNEL {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_CHANNEL", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_CONNECTION_TYPE {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_CONNECTION_TYPE", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_CROSS_SECTION_TYPE {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_CROSS_SECTION_TYPE", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_CROSSSECTION_ARCH {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_CROSSSECTION_ARCH", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_CROSSSECTION_CIRCULAR {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_CROSSSECTION_CIRCULAR", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_CROSSSECTION_CUSTOM {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_CROSSSECTION_CUSTOM", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_CROSSSECTION_EGG {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_CROSSSECTION_EGG", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_CROSSSECTION_ELLIPTICAL {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_CROSSSECTION_ELLIPTICAL", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_CROSSSECTION_RECTANGULAR {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_CROSSSECTION_RECTANGULAR", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_CROSSSECTION_TRAPEZOIDAL {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_CROSSSECTION_TRAPEZOIDAL", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_CROSSSECTION_TRIANGULAR {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_CROSSSECTION_TRIANGULAR", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_DEPTH {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_DEPTH", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_END_INVERT {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_END_INVERT", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_END_STRUCTURE {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_END_STRUCTURE", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_ENTRY_LOSS {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_ENTRY_LOSS", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_EXIT_LOSS {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_EXIT_LOSS", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_HEIGHT {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_HEIGHT", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_INNER_DIAMETER {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_INNER_DIAMETER", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_LENGTH {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_LENGTH", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_MANNING_ROUGHNESS {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_MANNING_ROUGHNESS", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_PIPE {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_PIPE", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_SIDE_SLOPE {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_SIDE_SLOPE", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_SLOPE {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_SLOPE", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_START_INVERT {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_START_INVERT", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTION_START_STRUCTURE {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTION_START_STRUCTURE", resourceCulture);
            }
        }
        internal static string EXPORT_CONNECTIONS_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_CONNECTIONS_HEADER", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_AVERAGE_SLOPE {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_AVERAGE_SLOPE", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_COMPOSITE_CURVE_NUMBER {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_COMPOSITE_CURVE_NUMBER", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_CONDUCTIVITY {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_CONDUCTIVITY", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_DECAY_CONSTANT {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_DECAY_CONSTANT", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_EQUIVALENT_WIDTH {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_EQUIVALENT_WIDTH", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_HEADER", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_HORTON_DRYING_TIME {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_HORTON_DRYING_TIME", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_IMPERVIOUS_AREA {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_IMPERVIOUS_AREA", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_IMPERVIOUS_DEPRESSION_STORAGE_DEPTH {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_IMPERVIOUS_DEPRESSION_STORAGE_DEPTH", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_IMPERVIOUS_MANNING {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_IMPERVIOUS_MANNING", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_IMPERVIOUS_NO_DEPRESSION {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_IMPERVIOUS_NO_DEPRESSION", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_INFILTRATION_GREEN_AMPT {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_INFILTRATION_GREEN_AMPT", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_INFILTRATION_HORTON {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_INFILTRATION_HORTON", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_INFILTRATION_METHOD {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_INFILTRATION_METHOD", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_INFILTRATION_MODIFIED {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_INFILTRATION_MODIFIED", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_INFILTRATION_SCS_CN {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_INFILTRATION_SCS_CN", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_INFILTRATION_STANDARD {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_INFILTRATION_STANDARD", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_INITIAL_DEFICIT {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_INITIAL_DEFICIT", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING_DIRECT {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING_DIRECT", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING_TO_IMPERVIOUS {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING_TO_IMPERVIOUS", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING_TO_PERVIOUS {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING_TO_PERVIOUS", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_MAX_INFILTRATION_RATE {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_MAX_INFILTRATION_RATE", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_MAX_INFILTRATION_VOLUME {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_MAX_INFILTRATION_VOLUME", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_MIN_INFILTRATION_RATE {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_MIN_INFILTRATION_RATE", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_PERCENT_IMPERVIOUS {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_PERCENT_IMPERVIOUS", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_PERVIOUS_AREA {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_PERVIOUS_AREA", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_PERVIOUS_DEPRESSION_STORAGE_DEPTH {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_PERVIOUS_DEPRESSION_STORAGE_DEPTH", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_PERVIOUS_MANNING {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_PERVIOUS_MANNING", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_ROUTING_PERCENTAGE {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_ROUTING_PERCENTAGE", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_SCS_DRYING_TIME {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_SCS_DRYING_TIME", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_SUB_METHOD {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_SUB_METHOD", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_SWMM_SUCTION_HEAD {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_SWMM_SUCTION_HEAD", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CHANNEL {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CHANNEL", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CROSS_SECTION_AREA {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CROSS_SECTION_AREA", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CULTIVATED_STRAIGHT {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CULTIVATED_STRAIGHT", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CUMULATIVE_TIME {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CUMULATIVE_TIME", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_FLOW_TYPE {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_FLOW_TYPE", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_FOREST_HEAVY_LITTER {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_FOREST_HEAVY_LITTER", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_GRASSED_WATERWAY {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_GRASSED_WATERWAY", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_LENGTH {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_LENGTH", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_NAME {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_NAME", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_NEARLY_BARE {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_NEARLY_BARE", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_PAVED {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_PAVED", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_RAINFALL {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_RAINFALL", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_ROUGHNESS {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_ROUGHNESS", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SEGMENT {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SEGMENT", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SHALLOW_CONCENTRATED {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SHALLOW_CONCENTRATED", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SHEET {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SHEET", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SHORT_GRASS {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SHORT_GRASS", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SLOPE {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SLOPE", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SURFACE_TYPE {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SURFACE_TYPE", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_TIME {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_TIME", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_UNPAVED {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_UNPAVED", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_VELOCITY {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_VELOCITY", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_WETTED_PERIMETER {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_WETTED_PERIMETER", resourceCulture);
            }
        }
        internal static string EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_WOODLAND {
            get {
                return ResourceManager.GetString("EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_WOODLAND", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_BYPASS_DEFAULT {
            get {
                return ResourceManager.GetString("EXPORT_INLET_BYPASS_DEFAULT", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_CURVED_VANE {
            get {
                return ResourceManager.GetString("EXPORT_INLET_CURVED_VANE", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_FOUR560_TILT_BAR {
            get {
                return ResourceManager.GetString("EXPORT_INLET_FOUR560_TILT_BAR", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_GRATE_TYPE_P30 {
            get {
                return ResourceManager.GetString("EXPORT_INLET_GRATE_TYPE_P30", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_GRATE_TYPE_P50 {
            get {
                return ResourceManager.GetString("EXPORT_INLET_GRATE_TYPE_P50", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_GRATE_TYPE_P50X100 {
            get {
                return ResourceManager.GetString("EXPORT_INLET_GRATE_TYPE_P50X100", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_LOCATION_IN_SAG {
            get {
                return ResourceManager.GetString("EXPORT_INLET_LOCATION_IN_SAG", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_LOCATION_ON_GRADE {
            get {
                return ResourceManager.GetString("EXPORT_INLET_LOCATION_ON_GRADE", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_RETICULINE {
            get {
                return ResourceManager.GetString("EXPORT_INLET_RETICULINE", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_THREE085_TILT_BAR {
            get {
                return ResourceManager.GetString("EXPORT_INLET_THREE085_TILT_BAR", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_THROAT_ANGLE_HORIZONTAL {
            get {
                return ResourceManager.GetString("EXPORT_INLET_THROAT_ANGLE_HORIZONTAL", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_THROAT_ANGLE_INCLINED {
            get {
                return ResourceManager.GetString("EXPORT_INLET_THROAT_ANGLE_INCLINED", resourceCulture);
            }
        }
        internal static string EXPORT_INLET_THROAT_ANGLE_VERTICAL {
            get {
                return ResourceManager.GetString("EXPORT_INLET_THROAT_ANGLE_VERTICAL", resourceCulture);
            }
        }
        internal static string EXPORT_INPUT_STRUCTURES_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_INPUT_STRUCTURES_HEADER", resourceCulture);
            }
        }
        internal static string EXPORT_INPUT_STRUCTURES_INLET_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_INPUT_STRUCTURES_INLET_HEADER", resourceCulture);
            }
        }
        internal static string EXPORT_INPUT_SWC_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_INPUT_SWC_HEADER", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_CHAMBER_DEPTH {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_CHAMBER_DEPTH", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_EASTING {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_EASTING", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_BYPASS_TARGET {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_BYPASS_TARGET", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_CLOGGING {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_CLOGGING", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_CURB_OPENING_HEIGHT {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_CURB_OPENING_HEIGHT", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_CURB_OPENING_LENGHT {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_CURB_OPENING_LENGHT", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_GRATE_LENGTH {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_GRATE_LENGTH", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_GRATE_OPEN_AREA {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_GRATE_OPEN_AREA", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_GRATE_TYPE {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_GRATE_TYPE", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_GRATE_WIDTH {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_GRATE_WIDTH", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_GUTTER_N_VALUE {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_GUTTER_N_VALUE", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_GUTTER_SW {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_GUTTER_SW", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_GUTTER_WIDTH {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_GUTTER_WIDTH", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_LOCAL_DEPRESSION {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_LOCAL_DEPRESSION", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_LOCATION {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_LOCATION", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_LONGITUDINAL_SLOPE {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_LONGITUDINAL_SLOPE", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_ROAD_SX {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_ROAD_SX", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INLET_THROAT_ANGLE {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INLET_THROAT_ANGLE", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INNER_DIAMETER {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INNER_DIAMETER", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INNER_LENGTH {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INNER_LENGTH", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_INNER_WIDTH {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_INNER_WIDTH", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_NAME {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_NAME", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_NORTHING {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_NORTHING", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_PART_SHAPE_BOX {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_PART_SHAPE_BOX", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_PART_SHAPE_CYLINDER {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_PART_SHAPE_CYLINDER", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_PART_SHAPE_SPHERE {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_PART_SHAPE_SPHERE", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_PART_TYPE {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_PART_TYPE", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_PART_TYPE_INLET_OUTLET {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_PART_TYPE_INLET_OUTLET", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_PART_TYPE_JUNCTION {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_PART_TYPE_JUNCTION", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_PART_TYPE_NULL {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_PART_TYPE_NULL", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_RIM_ELEVATION {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_RIM_ELEVATION", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_SHAPE {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_SHAPE", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_STRUCTURE_TYPE {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_STRUCTURE_TYPE", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_SUMP_DEPTH {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_SUMP_DEPTH", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_SUMP_ELEVATION {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_SUMP_ELEVATION", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_TYPE_COMBINATION_INLET {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_TYPE_COMBINATION_INLET", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_TYPE_CURB_INLET {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_TYPE_CURB_INLET", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_TYPE_GRATE_INLET {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_TYPE_GRATE_INLET", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_TYPE_MANHOLE {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_TYPE_MANHOLE", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_TYPE_OUTFALL {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_TYPE_OUTFALL", resourceCulture);
            }
        }
        internal static string EXPORT_STRUCTURE_UNDEFINED {
            get {
                return ResourceManager.GetString("EXPORT_STRUCTURE_UNDEFINED", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_BOTTOM_ELEVATION {
            get {
                return ResourceManager.GetString("EXPORT_SWC_BOTTOM_ELEVATION", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_FREEBOARD {
            get {
                return ResourceManager.GetString("EXPORT_SWC_FREEBOARD", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_INFILTRATION_BOTTOM_RATE {
            get {
                return ResourceManager.GetString("EXPORT_SWC_INFILTRATION_BOTTOM_RATE", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_INFILTRATION_SIDE_RATE {
            get {
                return ResourceManager.GetString("EXPORT_SWC_INFILTRATION_SIDE_RATE", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_DIAMETER_WIDTH {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_DIAMETER_WIDTH", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_DISCHARGE_COEFF {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_DISCHARGE_COEFF", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_ELEVATION {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_ELEVATION", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_HEADER", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_NAME {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_NAME", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_OUTGOING_CONNECTION {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_OUTGOING_CONNECTION", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_DEPTH_FLOW {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_DEPTH_FLOW", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_FILTRATION {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_FILTRATION", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_FLAP_VALVE {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_FLAP_VALVE", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_FREE_DISCHARGE {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_FREE_DISCHARGE", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_GATE {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_GATE", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_HARVESTING_FLOW {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_HARVESTING_FLOW", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_HYDROBREAK {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_HYDROBREAK", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_LEVEL_PUMP {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_LEVEL_PUMP", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_ORIFICE {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_ORIFICE", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_PUMP {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_PUMP", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_SIPHON {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_SIPHON", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_VNOTCH_WEIR {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_VNOTCH_WEIR", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_OUTLET_TYPE_WEIR {
            get {
                return ResourceManager.GetString("EXPORT_SWC_OUTLET_TYPE_WEIR", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_SAFETY_FACTOR {
            get {
                return ResourceManager.GetString("EXPORT_SWC_SAFETY_FACTOR", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_STORAGE_AREA {
            get {
                return ResourceManager.GetString("EXPORT_SWC_STORAGE_AREA", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_STORAGE_DEPTH {
            get {
                return ResourceManager.GetString("EXPORT_SWC_STORAGE_DEPTH", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_STORAGE_HEADER {
            get {
                return ResourceManager.GetString("EXPORT_SWC_STORAGE_HEADER", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_STORAGE_VOLUME {
            get {
                return ResourceManager.GetString("EXPORT_SWC_STORAGE_VOLUME", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_TOP_ELEVATION {
            get {
                return ResourceManager.GetString("EXPORT_SWC_TOP_ELEVATION", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_TOTAL_VOLUME {
            get {
                return ResourceManager.GetString("EXPORT_SWC_TOTAL_VOLUME", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_TYPE {
            get {
                return ResourceManager.GetString("EXPORT_SWC_TYPE", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_TYPE_POND {
            get {
                return ResourceManager.GetString("EXPORT_SWC_TYPE_POND", resourceCulture);
            }
        }
        internal static string EXPORT_SWC_TYPE_UNDERGROUND_STORAGE {
            get {
                return ResourceManager.GetString("EXPORT_SWC_TYPE_UNDERGROUND_STORAGE", resourceCulture);
            }
        }
        internal static string GRADESLOPE_UNIT_DECIMAL {
            get {
                return ResourceManager.GetString("GRADESLOPE_UNIT_DECIMAL", resourceCulture);
            }
        }
        internal static string GRADESLOPE_UNIT_MM_M {
            get {
                return ResourceManager.GetString("GRADESLOPE_UNIT_MM_M", resourceCulture);
            }
        }
        internal static string GRADESLOPE_UNIT_PERCENT {
            get {
                return ResourceManager.GetString("GRADESLOPE_UNIT_PERCENT", resourceCulture);
            }
        }
        internal static string GRADESLOPE_UNIT_PERMILLE {
            get {
                return ResourceManager.GetString("GRADESLOPE_UNIT_PERMILLE", resourceCulture);
            }
        }
        internal static string GRADESLOPE_UNIT_RISERUN {
            get {
                return ResourceManager.GetString("GRADESLOPE_UNIT_RISERUN", resourceCulture);
            }
        }
        internal static string GRADESLOPE_UNIT_RUN {
            get {
                return ResourceManager.GetString("GRADESLOPE_UNIT_RUN", resourceCulture);
            }
        }
        internal static string GRADESLOPE_UNIT_RUNRISE {
            get {
                return ResourceManager.GetString("GRADESLOPE_UNIT_RUNRISE", resourceCulture);
            }
        }
        internal static string INITIAL_ABSTRACTION_DEPTH {
            get {
                return ResourceManager.GetString("INITIAL_ABSTRACTION_DEPTH", resourceCulture);
            }
        }
        internal static string INITIAL_ABSTRACTION_DEPTH_TYPE {
            get {
                return ResourceManager.GetString("INITIAL_ABSTRACTION_DEPTH_TYPE", resourceCulture);
            }
        }
        internal static string INITIAL_ABSTRACTION_FRACTION {
            get {
                return ResourceManager.GetString("INITIAL_ABSTRACTION_FRACTION", resourceCulture);
            }
        }
        internal static string INITIAL_ABSTRACTION_FRACTION_TYPE {
            get {
                return ResourceManager.GetString("INITIAL_ABSTRACTION_FRACTION_TYPE", resourceCulture);
            }
        }
        internal static string INITIAL_ABSTRACTION_TYPE {
            get {
                return ResourceManager.GetString("INITIAL_ABSTRACTION_TYPE", resourceCulture);
            }
        }
        internal static string INVALID_ENTRY_ROW {
            get {
                return ResourceManager.GetString("INVALID_ENTRY_ROW", resourceCulture);
            }
        }
        internal static string LENGTH_UNIT_CENTIMETER {
            get {
                return ResourceManager.GetString("LENGTH_UNIT_CENTIMETER", resourceCulture);
            }
        }
        internal static string LENGTH_UNIT_DECIMETER {
            get {
                return ResourceManager.GetString("LENGTH_UNIT_DECIMETER", resourceCulture);
            }
        }
        internal static string LENGTH_UNIT_FOOT {
            get {
                return ResourceManager.GetString("LENGTH_UNIT_FOOT", resourceCulture);
            }
        }
        internal static string LENGTH_UNIT_FOOTUS {
            get {
                return ResourceManager.GetString("LENGTH_UNIT_FOOTUS", resourceCulture);
            }
        }
        internal static string LENGTH_UNIT_INCH {
            get {
                return ResourceManager.GetString("LENGTH_UNIT_INCH", resourceCulture);
            }
        }
        internal static string LENGTH_UNIT_KILOMETER {
            get {
                return ResourceManager.GetString("LENGTH_UNIT_KILOMETER", resourceCulture);
            }
        }
        internal static string LENGTH_UNIT_METER {
            get {
                return ResourceManager.GetString("LENGTH_UNIT_METER", resourceCulture);
            }
        }
        internal static string LENGTH_UNIT_MILE {
            get {
                return ResourceManager.GetString("LENGTH_UNIT_MILE", resourceCulture);
            }
        }
        internal static string LENGTH_UNIT_MILLIMETER {
            get {
                return ResourceManager.GetString("LENGTH_UNIT_MILLIMETER", resourceCulture);
            }
        }
        internal static string LENGTH_UNIT_YARD {
            get {
                return ResourceManager.GetString("LENGTH_UNIT_YARD", resourceCulture);
            }
        }
        internal static string MODIFIED_RATIONAL_METHOD_RUNOFF {
            get {
                return ResourceManager.GetString("MODIFIED_RATIONAL_METHOD_RUNOFF", resourceCulture);
            }
        }
        internal static string NAME {
            get {
                return ResourceManager.GetString("NAME", resourceCulture);
            }
        }
        internal static string NO_ROWS {
            get {
                return ResourceManager.GetString("NO_ROWS", resourceCulture);
            }
        }
        internal static string RATIONAL_METHOD_RUNOFF {
            get {
                return ResourceManager.GetString("RATIONAL_METHOD_RUNOFF", resourceCulture);
            }
        }
        internal static string RECESSION_LIMB_MULTIPLIER {
            get {
                return ResourceManager.GetString("RECESSION_LIMB_MULTIPLIER", resourceCulture);
            }
        }
        internal static string REFERENCE_OBJECT {
            get {
                return ResourceManager.GetString("REFERENCE_OBJECT", resourceCulture);
            }
        }
        internal static string RUNOFF_COEFFICIENT {
            get {
                return ResourceManager.GetString("RUNOFF_COEFFICIENT", resourceCulture);
            }
        }
        internal static string SBUH_RUNOFF {
            get {
                return ResourceManager.GetString("SBUH_RUNOFF", resourceCulture);
            }
        }
        internal static string SCS_RUNOFF {
            get {
                return ResourceManager.GetString("SCS_RUNOFF", resourceCulture);
            }
        }
        internal static string SHAPE_FACTOR {
            get {
                return ResourceManager.GetString("SHAPE_FACTOR", resourceCulture);
            }
        }
        internal static string SHAPE_TYPE {
            get {
                return ResourceManager.GetString("SHAPE_TYPE", resourceCulture);
            }
        }
        internal static string SHAPE_TYPE_CURVILINEAR {
            get {
                return ResourceManager.GetString("SHAPE_TYPE_CURVILINEAR", resourceCulture);
            }
        }
        internal static string SHAPE_TYPE_TRIANGULAR {
            get {
                return ResourceManager.GetString("SHAPE_TYPE_TRIANGULAR", resourceCulture);
            }
        }
        internal static string SPEED_UNIT_FOOTPERSECOND {
            get {
                return ResourceManager.GetString("SPEED_UNIT_FOOTPERSECOND", resourceCulture);
            }
        }
        internal static string SPEED_UNIT_INCHPERHOUR {
            get {
                return ResourceManager.GetString("SPEED_UNIT_INCHPERHOUR", resourceCulture);
            }
        }
        internal static string SPEED_UNIT_KILOMETERPERHOUR {
            get {
                return ResourceManager.GetString("SPEED_UNIT_KILOMETERPERHOUR", resourceCulture);
            }
        }
        internal static string SPEED_UNIT_METERPERHOUR {
            get {
                return ResourceManager.GetString("SPEED_UNIT_METERPERHOUR", resourceCulture);
            }
        }
        internal static string SPEED_UNIT_METERPERSECOND {
            get {
                return ResourceManager.GetString("SPEED_UNIT_METERPERSECOND", resourceCulture);
            }
        }
        internal static string SPEED_UNIT_MILEPERHOUR {
            get {
                return ResourceManager.GetString("SPEED_UNIT_MILEPERHOUR", resourceCulture);
            }
        }
        internal static string TIME_AREA_RUNOFF {
            get {
                return ResourceManager.GetString("TIME_AREA_RUNOFF", resourceCulture);
            }
        }
        internal static string TIME_OF_CONCENTRATION {
            get {
                return ResourceManager.GetString("TIME_OF_CONCENTRATION", resourceCulture);
            }
        }
        internal static string TIME_OF_CONCENTRATION_METHOD {
            get {
                return ResourceManager.GetString("TIME_OF_CONCENTRATION_METHOD", resourceCulture);
            }
        }
        internal static string TIME_UNIT_DAY {
            get {
                return ResourceManager.GetString("TIME_UNIT_DAY", resourceCulture);
            }
        }
        internal static string TIME_UNIT_HOUR {
            get {
                return ResourceManager.GetString("TIME_UNIT_HOUR", resourceCulture);
            }
        }
        internal static string TIME_UNIT_MINUTE {
            get {
                return ResourceManager.GetString("TIME_UNIT_MINUTE", resourceCulture);
            }
        }
        internal static string TIME_UNIT_SECOND {
            get {
                return ResourceManager.GetString("TIME_UNIT_SECOND", resourceCulture);
            }
        }
        internal static string TIME_UNIT_YEAR {
            get {
                return ResourceManager.GetString("TIME_UNIT_YEAR", resourceCulture);
            }
        }
        internal static string TOO_MANY_ERRORS {
            get {
                return ResourceManager.GetString("TOO_MANY_ERRORS", resourceCulture);
            }
        }
        internal static string TOO_MANY_ROWS {
            get {
                return ResourceManager.GetString("TOO_MANY_ROWS", resourceCulture);
            }
        }
        internal static string TR55 {
            get {
                return ResourceManager.GetString("TR55", resourceCulture);
            }
        }
        internal static string USER_DEFINED {
            get {
                return ResourceManager.GetString("USER_DEFINED", resourceCulture);
            }
        }
        internal static string VOLUME_UNIT_CUBICFOOT {
            get {
                return ResourceManager.GetString("VOLUME_UNIT_CUBICFOOT", resourceCulture);
            }
        }
        internal static string VOLUME_UNIT_CUBICMETER {
            get {
                return ResourceManager.GetString("VOLUME_UNIT_CUBICMETER", resourceCulture);
            }
        }
        internal static string VOLUME_UNIT_CUBICYARD {
            get {
                return ResourceManager.GetString("VOLUME_UNIT_CUBICYARD", resourceCulture);
            }
        }
    }
}
