namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    /// <summary>
    /// Model defining a catchment which acts as an inflow supply to a node or structure in the network.
    /// A hydrologic parameter is derived from the zoned conveyance of the site (e.g. imperviousness) which ultimately equals a Runoff Coefficient (C-factor)
    /// A catchment is a node and as such has a network location and is considered a supplier of inflows.
    /// When used as part of a hydrology analysis, the area must be a finite value greater than zero.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_catchment_1_0_0 : Autodesk_aec_water_component_baseInflow_1_0_0
    {
        /// <summary>
        /// the area of the catchment polygon in km2.<br/>
        /// Schema note: Increased from minimum 0.1, to allow for 100m2 areas of interest in latest urban setting.<br/>
        /// Increased further for use as a sample Index for testing purposes to 0.00001, now that V&amp;A dimensions are aware and area can be processed.<br/>
        /// Storage Unit: squareKiloMeters<br/>
        /// Units: squareKilometers<br/>
        /// Range: 1.0E-05 - 1000.0
        /// </summary>
        [StorageUnit("squareKilometers")]
        [Newtonsoft.Json.JsonProperty("area", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1.0E-05, 1000.0)]
        public double Area { get; set; }

        /// <summary>
        /// Run off details for the catchment area.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("runOffDetails", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public RunOffDetails_infoObj_base RunOffDetails { get; set; }
    }

    /// <summary>
    /// Model defining a catchment which acts as an inflow supply to a node or structure in the network.
    /// A hydrologic parameter is derived from the zoned conveyance of the site (e.g. imperviousness) which ultimately equals a Runoff Coefficient (C-factor)
    /// A catchment is a node and as such has a network location and is considered a supplier of inflows.
    /// When used as part of a hydrology analysis, the area must be a finite value greater than zero.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "11.0.1.0 (Newtonsoft.Json v13.0.0.0)")]
    public class Autodesk_aec_water_component_catchment_1_0_1 : Autodesk_aec_water_component_baseInflow_1_0_0
    {
        /// <summary>
        /// the area of the catchment polygon in km2.<br/>
        /// Schema note: Increased from minimum 0.1, to allow for 100m2 areas of interest in latest urban setting.<br/>
        /// Increased further for use as a sample Index for testing purposes to 0.00001, now that V&amp;A dimensions are aware and area can be processed.<br/>
        /// Storage Unit: squareKiloMeters<br/>
        /// Units: squareKilometers<br/>
        /// Range: 1.0E-05 - 1000.0
        /// </summary>
        [StorageUnit("squareKilometers")]
        [Newtonsoft.Json.JsonProperty("area", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Range(1.0E-05, 1000.0)]
        public double Area { get; set; }

        /// <summary>
        /// Run off details for the catchment area.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("runOffDetails", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public RunOffDetails_infoObj_base RunOffDetails { get; set; }
    }
}
