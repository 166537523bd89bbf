/*
 * Resolves the display name of a drainage-system payload component from its GUID key. It checks
 * the connections, structures, inflows and storm-water-control dictionaries in that order and
 * returns the first name it finds, or null. The lookup is static and takes the payload as an
 * argument, so it does not read the instance DS property.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;

namespace Autodesk.Civil.IDDA.Data.DrainageSystem
{
    public  class APSDrainageSystemReader
    {
        /// <summary>
        /// Starts as an empty payload rather than null.
        /// </summary>
        public Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 DS { get; set; } = new Autodesk_aec_water_payload_idda_drainageSystem_1_0_0();

        /// <summary>
        /// When a key exists in several dictionaries, the earliest one checked wins. A connection,
        /// structure or storm-water control with an unrecognized subtype returns null at once, and
        /// the later dictionaries are not checked.
        /// </summary>
        public static string GetNodeNameByGuid(Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds, string guid)
        {
            // Check Connections
            if (ds.Connections != null && ds.Connections.TryGetValue(guid, out var connection))
            {
                return connection.WaterConnection switch
                {
                    Autodesk_aec_water_component_connection_1_0_0_infoObj conn => conn.Value.Name,
                    Autodesk_aec_water_component_hydraulicConnection_1_0_0_infoObj hydConn => hydConn.Value.Name,
                    _ => null
                };
            }

            // Check Structures
            if (ds.Structures != null && ds.Structures.TryGetValue(guid, out var structure))
            {
                return structure.WaterStructure switch
                {
                    Autodesk_aec_water_component_structure_1_0_0_infoObj st => st.Value.Name,
                    Autodesk_aec_water_component_manhole_1_0_0_infoObj mh => mh.Value.Name,
                    Autodesk_aec_water_component_endTreatment_1_0_0_infoObj et => et.Value.Name,
                    _ => null
                };
            }

            // Check Inflows
            if (ds.Inflows != null && ds.Inflows.TryGetValue(guid, out var inflow))
            {
                // Unlike the other branches, an inflow that is not a catchment falls through to
                // the storm-water-control check instead of returning null.
                if (inflow.WaterInflow is Autodesk_aec_water_component_catchment_1_0_1_infoObj catchment)
                {
                    return catchment.Value.Name;
                }
            }

            // Check StormWaterControls
            if (ds.StormWaterControls != null && ds.StormWaterControls.TryGetValue(guid, out var swc))
            {
                return swc.WaterStormWaterControl switch
                {
                    Autodesk_aec_water_component_pond_1_0_1_infoObj pond => pond.Value.Name,
                    Autodesk_aec_water_component_tank_1_0_0_infoObj tank => tank.Value.Name,
                    _ => null
                };
            }

            return null; // Return null if not found
        }
    }
}
