/*
 * Holds the two static lookup tables that the JSON converter for info objects reads. global_types
 * names the base types the converter takes over. global_typeid2ClassType_dict maps each exact
 * "$typeid" string found in the JSON to the concrete class built for it. Initialize_globals fills
 * both tables once, and CanConvert and ReadJson call it first, so the tables are populated before
 * any lookup. A new schema needs its versioned type id and class added here, plus its base type if
 * that is new.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Autodesk.Civil.IDDA.API.Data;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;

/// <summary>
/// Everything is static, so all converter instances share one pair of tables, filled by the first
/// call to Initialize_globals.
/// </summary>
public class Globals {
  /// <summary>
  /// These are the types whose reading InfoObj_base_Converter claims. Membership is exact type
  /// equality, so a concrete subclass is not matched and takes the serializer's normal path.
  /// </summary>
  public static HashSet<System.Type> global_types = new HashSet<System.Type>();
  /// <summary>
  /// Keys are compared exactly and case-sensitively, so the version suffix is part of the match. A
  /// "$typeid" ending in pond-1.0.2 finds nothing, even though pond-1.0.1 is listed.
  /// </summary>
  public static Dictionary<string, System.Type> global_typeid2ClassType_dict = new Dictionary<string, System.Type>();
  /// <summary>
  /// The first call fills both tables and later calls return at once.
  /// </summary>
  public static void Initialize_globals(){
    // The guard matters because Dictionary.Add throws ArgumentException on a duplicate key, so a
    // second full pass would fail on the first type id. Only global_types is tested, which works
    // because both tables are filled together in this one method.
    if(global_types.Count > 0){
      return;
    }
    // A JSON value declared as one of these base types is read through the map below. A concrete
    // class missing from the map therefore makes reading fail with "Unknown type".
    global_types.Add(typeof(Water_stormWaterControl_infoObj_base));
    global_types.Add(typeof(CrossSection_infoObj_base));
    global_types.Add(typeof(Water_structure_infoObj_base));
    global_types.Add(typeof(FlowControl_infoObj_base));
    global_types.Add(typeof(Water_connection_infoObj_base));
    global_types.Add(typeof(OutfallDetail_infoObj_base));
    global_types.Add(typeof(RunOffDetails_infoObj_base));
    global_types.Add(typeof(VelocityCalculation_infoObj_base));
    global_types.Add(typeof(Water_inflow_infoObj_base));
    global_types.Add(typeof(CapacityDetails_infoObj_base));
    global_types.Add(typeof(InfiltrationMethod_infoObj_base));
    // Each entry ties one versioned type id to one class. The class name spells the id with
    // punctuation turned into underscores, e.g. component.catchment-1.0.1 becomes
    // Autodesk_aec_water_component_catchment_1_0_1_infoObj.
    global_typeid2ClassType_dict.Add("autodesk.aec.water:component.catchment-1.0.1", typeof(Autodesk_aec_water_component_catchment_1_0_1_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:component.connection-1.0.0", typeof(Autodesk_aec_water_component_connection_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:component.endTreatment-1.0.0", typeof(Autodesk_aec_water_component_endTreatment_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:component.hydraulicConnection-1.0.0", typeof(Autodesk_aec_water_component_hydraulicConnection_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:component.manhole-1.0.0", typeof(Autodesk_aec_water_component_manhole_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:component.pond-1.0.1", typeof(Autodesk_aec_water_component_pond_1_0_1_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:component.tank-1.0.0", typeof(Autodesk_aec_water_component_tank_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:component.structure-1.0.0", typeof(Autodesk_aec_water_component_structure_1_0_0_infoObj));
    // The converter picks among the cross-section classes by the id alone, so the shape is never
    // inferred from the object's fields.
    global_typeid2ClassType_dict.Add("autodesk.aec.water:crossSection.circular-1.0.0", typeof(Autodesk_aec_water_crossSection_circular_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:crossSection.custom-1.0.0", typeof(Autodesk_aec_water_crossSection_custom_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:crossSection.rectangular-1.0.0", typeof(Autodesk_aec_water_crossSection_rectangular_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:crossSection.triangular-1.0.0", typeof(Autodesk_aec_water_crossSection_triangular_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:inlet.lowHighFlow-1.0.0", typeof(Autodesk_aec_water_inlet_lowHighFlow_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:inlet.noRestriction-1.0.0", typeof(Autodesk_aec_water_inlet_noRestriction_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:inlet.ratedByFlow-1.0.0", typeof(Autodesk_aec_water_inlet_ratedByFlow_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outfall.fixedSurcharge-1.0.0", typeof(Autodesk_aec_water_outfall_fixedSurcharge_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outfall.freeDischarge-1.0.0", typeof(Autodesk_aec_water_outfall_freeDischarge_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outfall.variableSurcharge-1.0.0", typeof(Autodesk_aec_water_outfall_variableSurcharge_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.depthFlow-1.0.0", typeof(Autodesk_aec_water_outlet_depthFlow_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.filtration-1.0.0", typeof(Autodesk_aec_water_outlet_filtration_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.flapValve-1.0.0", typeof(Autodesk_aec_water_outlet_flapValve_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.freeDischarge-1.0.0", typeof(Autodesk_aec_water_outlet_freeDischarge_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.gate-1.0.0", typeof(Autodesk_aec_water_outlet_gate_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.harvestingFlow-1.0.0", typeof(Autodesk_aec_water_outlet_harvestingFlow_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.hydrobrake-1.0.0", typeof(Autodesk_aec_water_outlet_hydrobrake_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.levelControlledPump-1.0.0", typeof(Autodesk_aec_water_outlet_levelControlledPump_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.orifice-1.0.0", typeof(Autodesk_aec_water_outlet_orifice_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.pump-1.0.0", typeof(Autodesk_aec_water_outlet_pump_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.siphon-1.0.0", typeof(Autodesk_aec_water_outlet_siphon_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.vNotchWeir-1.0.0", typeof(Autodesk_aec_water_outlet_vNotchWeir_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:outlet.weir-1.0.0", typeof(Autodesk_aec_water_outlet_weir_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:rainfall.knownRainfall.rainfall-1.0.0", typeof(Autodesk_aec_water_rainfall_knownRainfall_rainfall_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:distributionBasedRainfall-1.0.0", typeof(Autodesk_aec_water_distributionBasedRainfall_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:rainfall.idf-1.0.0", typeof(Autodesk_aec_water_rainfall_idf_1_0_0_infoObj));
    // runoffDetails.swmm and its three sub-ids are separate keys. A longer id never falls back to
    // a shorter prefix, since the lookup is a single TryGetValue.
    global_typeid2ClassType_dict.Add("autodesk.aec.water:runoffDetails.scs-1.0.0", typeof(Autodesk_aec_water_runoffDetails_scs_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:runoffDetails.swmm-1.0.0", typeof(Autodesk_aec_water_runoffDetails_swmm_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:runoffDetails.swmm.greenAmpt-1.0.0", typeof(Autodesk_aec_water_runoffDetails_swmm_greenAmpt_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:runoffDetails.swmm.horton-1.0.0", typeof(Autodesk_aec_water_runoffDetails_swmm_horton_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:runoffDetails.swmm.scsCn-1.0.0", typeof(Autodesk_aec_water_runoffDetails_swmm_scsCn_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:runoffDetails.timeOfConcentration-1.0.0", typeof(Autodesk_aec_water_runoffDetails_timeOfConcentration_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:velocityCalculation.colebrookWhite-1.0.0", typeof(Autodesk_aec_water_velocityCalculation_colebrookWhite_1_0_0_infoObj));
    global_typeid2ClassType_dict.Add("autodesk.aec.water:velocityCalculation.manningsRoughness-1.0.0", typeof(Autodesk_aec_water_velocityCalculation_manningsRoughness_1_0_0_infoObj));
    // This is the only entry outside the autodesk.aec.water namespace, and it is looked up the
    // same way as the rest.
    global_typeid2ClassType_dict.Add("autodesk.aec:property.guid-1.0.0", typeof(Autodesk_aec_property_guid_1_0_0_infoObj));
  }
}
