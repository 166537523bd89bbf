/*
 * Writes one worksheet to a ClosedXML workbook that lists the outlets of every storm-water
 * control, one row per outlet. Export writes a bold header row whose size columns carry unit
 * symbols from the SWC dimension map. It then sends each control through GetSwcOutletData, which
 * routes ponds and tanks to the GetOutletDetails overloads; other control kinds add no rows.
 * GetFlowControlData reduces each outlet's flow-control variant to one SwcOutletExportData record,
 * and any numeric field left NaN is written as a blank cell. The same dimension map is passed
 * down, so the header units and the converted cell values come from the same entries.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Data.DrainageSystem;
using Autodesk.Civil.IDDA.Data.Result.Exporters.Formatters;
using ClosedXML.Excel;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters.ObjectExporters;

public static class SwcOutletExporter
{
    /// <summary>
    /// Column width bounds and a check value, passed unchanged to AdjustColumContents in Export;
    /// how they are used is decided by that method.
    /// </summary>
    private static readonly int MIN_COL_WIDTH = 10;
    private static readonly int MAX_COL_WIDTH = 30;
    private static readonly int MAX_COL_WIDTH_CHECK = 1;
    public static void Export(XLWorkbook workbook, IDictionary<string, Autodesk_aec_water_payload_elementSpec_stormWaterControl_1_0_0> swcs, IDictionary<string, Autodesk_aec_water_payload_elementSpec_connection_1_0_0> connections)
    {
        // With no controls, no worksheet is added at all, so the workbook never gets an empty
        // outlet sheet.
        if (swcs.Count == 0)
        {
            return;
        }

        // The map is later indexed by "diameter", "width" and "invertLevel"; the frozen dictionary
        // indexer throws KeyNotFoundException if the SWC category lacks any of these keys.
        var dimensionsMap = DrainageSiteUnitMap.InputTargetDimensionMap.GetAvailableDimensionMap(DrainageSiteUnitMap.InputTargetDimensionMap.ObjectCategory.SWC);
        var worksheet = workbook.AddWorksheet(Resources.Resources.EXPORT_SWC_OUTLET_HEADER);
        // Bolding row 1 ahead of time styles the header cells that are inserted there next.
        worksheet.Row(1).Style.Font.SetBold();

        // The seven headers match the seven values each row gets in GetOutletDetails. Diameter and
        // width share one column, labelled with the diameter unit symbol, or the width symbol when
        // GetUnitSymbol returns null for diameter. Concatenating a null resource string gives
        // empty text, which is why those two entries need no ?? fallback.
        var swcOutletHeaders = new List<string>(7)
        {
            Resources.Resources.NAME ?? "",
            Resources.Resources.EXPORT_SWC_OUTLET_NAME ?? "",
            Resources.Resources.EXPORT_SWC_OUTLET_OUTGOING_CONNECTION ?? "",
            Resources.Resources.EXPORT_SWC_OUTLET_TYPE ?? "",
            Resources.Resources.EXPORT_SWC_OUTLET_DIAMETER_WIDTH + " (" + (DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["diameter"]) ?? DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["width"])) + ")",
            Resources.Resources.EXPORT_SWC_OUTLET_ELEVATION + " (" + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["invertLevel"]) + ")",
            Resources.Resources.EXPORT_SWC_OUTLET_DISCHARGE_COEFF ?? ""
        };

        // With transpose set to true, InsertData lays the header list across row 1 (A1 to G1)
        // instead of down column A.
        worksheet.Cell(1, 1).InsertData(swcOutletHeaders, true);
        // This runs before any data rows are inserted, so only the header row is in the sheet when
        // it is called.
        worksheet.AdjustColumContents(MAX_COL_WIDTH_CHECK, MIN_COL_WIDTH, MAX_COL_WIDTH);

        var swcOutletDataList = new List<List<object?>>();
        // Rows follow the dictionary's enumeration order, and each control's outlets stay together
        // in the order they appear in its outlet collection.
        foreach (var swc in swcs.Values.ToList())
        {
            swcOutletDataList.AddRange(GetSwcOutletData(swc.WaterStormWaterControl, connections, dimensionsMap));
        }

        // Each inner list becomes one row starting in column A at row 2. An empty list writes
        // nothing below the headers.
        worksheet.Cell(2, 1).InsertData(swcOutletDataList);
    }

    private static List<List<object?>> GetOutletDetails(Autodesk_aec_water_component_pond_1_0_1 pond, IDictionary<string, Autodesk_aec_water_payload_elementSpec_connection_1_0_0> connections, System.Collections.Frozen.FrozenDictionary<string, DrainageSiteUnitMap.UnitMapWithPrecision> dimensionsMap)
    {
        // A null outlet collection is treated as empty, so a pond without outlets contributes no
        // rows.
        return GetOutletDetails(pond.Name!, pond.OutletDetails ?? [], connections, dimensionsMap);
    }

    private static List<List<object?>> GetOutletDetails(Autodesk_aec_water_component_tank_1_0_0 tanks, IDictionary<string, Autodesk_aec_water_payload_elementSpec_connection_1_0_0> connections, System.Collections.Frozen.FrozenDictionary<string, DrainageSiteUnitMap.UnitMapWithPrecision> dimensionsMap)
    {
        // Same as the pond overload: a tank with a null outlet collection adds no rows.
        return GetOutletDetails(tanks.Name!, tanks.OutletDetails ?? [], connections, dimensionsMap);
    }

    /// <summary>
    /// Builds one seven-value row per outlet in header order. Missing values become empty strings
    /// rather than nulls, so the cell is left blank.
    /// </summary>
    private static List<List<object?>> GetOutletDetails(string swcName, ICollection<Autodesk_aec_water_outlet_outletDetails_1_0_0> outletDetails, IDictionary<string, Autodesk_aec_water_payload_elementSpec_connection_1_0_0> connections, System.Collections.Frozen.FrozenDictionary<string, DrainageSiteUnitMap.UnitMapWithPrecision> dimensionsMap)
    {
        List<List<object?>> outletDetailList = [];

        foreach (var outletDetail in outletDetails)
        {
            var flowControlGeneralData = GetFlowControlData(outletDetail.FlowControl);

            // Diameter falls back to null, not to an empty string, because the row uses `diameter
            // ?? width`, and ?? only falls through on null. For example, an orifice with a
            // diameter gives its converted diameter. A gate has only a width, so its diameter is
            // NaN and the cell shows the converted width. A depth-flow outlet has neither value,
            // so the cell gets the empty string from width.
            object? diameter = !double.IsNaN(flowControlGeneralData.Diameter) ? DrainageSiteUnitMap.ConvertToTargetUnit(flowControlGeneralData.Diameter, dimensionsMap["diameter"]) : null;
            object? width = !double.IsNaN(flowControlGeneralData.Width) ? DrainageSiteUnitMap.ConvertToTargetUnit(flowControlGeneralData.Width, dimensionsMap["width"]) : string.Empty;
            // The connection name is looked up by the outlet's connected object id; an id that is
            // not in the connections dictionary leaves the cell blank. The discharge coefficient
            // is written as is, with no unit conversion.
            outletDetailList.Add([
                swcName,
                outletDetail.Name ?? string.Empty,
                connections.TryGetValue(outletDetail.ConnectedItemReference.ObjectId.Id, out var connection) ? GetConnectionName(connection.WaterConnection) : string.Empty,
                flowControlGeneralData.Type ?? string.Empty,
                diameter ?? width,
                !double.IsNaN(flowControlGeneralData.InvertLevel) ? DrainageSiteUnitMap.ConvertToTargetUnit(flowControlGeneralData.InvertLevel, dimensionsMap["invertLevel"]) : string.Empty,
                !double.IsNaN(flowControlGeneralData.CoefficientOfDischarge) ? flowControlGeneralData.CoefficientOfDischarge : string.Empty]
            );
        }

        return outletDetailList;
    }

    /// <summary>
    /// Only the hydraulic-connection and plain-connection variants have a name here; any other
    /// variant gives an empty string.
    /// </summary>
    private static string GetConnectionName(Water_connection_infoObj_base baseConnection)
    {
        return baseConnection switch
        {
            Autodesk_aec_water_component_hydraulicConnection_1_0_0_infoObj connection => connection.Value.Name,
            Autodesk_aec_water_component_connection_1_0_0_infoObj connection1 => connection1.Value.Name,
            _ => string.Empty,
        };
    }

    /// <summary>
    /// Each case sets Type and only the numeric fields that variant has, so unset fields fall
    /// through to the NaN checks in GetOutletDetails. Free discharge sets Type alone. A flow
    /// control that matches no case returns the record with Type unset, which GetOutletDetails
    /// writes as an empty string.
    /// </summary>
    private static SwcOutletExportData GetFlowControlData(FlowControl_infoObj_base flowControl)
    {
        var swcOutletExportData = new SwcOutletExportData();
        switch (flowControl)
        {
            case Autodesk_aec_water_outlet_depthFlow_1_0_0_infoObj depthFlow:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_DEPTH_FLOW;
                swcOutletExportData.InvertLevel = depthFlow.Value.InvertLevel;
                break;

            case Autodesk_aec_water_outlet_filtration_1_0_0_infoObj filtration:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_FILTRATION;
                swcOutletExportData.InvertLevel = filtration.Value.InvertLevel;
                break;

            case Autodesk_aec_water_outlet_flapValve_1_0_0_infoObj flapValve:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_FLAP_VALVE;
                swcOutletExportData.InvertLevel = flapValve.Value.InvertLevel;
                swcOutletExportData.Diameter = flapValve.Value.Diameter;
                swcOutletExportData.CoefficientOfDischarge = flapValve.Value.CoefficientOfDischarge;
                break;

            case Autodesk_aec_water_outlet_gate_1_0_0_infoObj gate:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_GATE;
                swcOutletExportData.InvertLevel = gate.Value.InvertLevel;
                swcOutletExportData.Width = gate.Value.Width;
                break;

            case Autodesk_aec_water_outlet_harvestingFlow_1_0_0_infoObj harvestingFlow:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_HARVESTING_FLOW;
                swcOutletExportData.InvertLevel = harvestingFlow.Value.InvertLevel;
                break;

            case Autodesk_aec_water_outlet_hydrobrake_1_0_0_infoObj hydroBrake:
                // The resource name differs in spelling from the case type, but it is the label
                // used for hydrobrake outlets.
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_HYDROBREAK;
                swcOutletExportData.InvertLevel = hydroBrake.Value.InvertLevel;
                break;

            case Autodesk_aec_water_outlet_levelControlledPump_1_0_0_infoObj levelControlledPump:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_LEVEL_PUMP;
                swcOutletExportData.InvertLevel = levelControlledPump.Value.InvertLevel;
                break;

            case Autodesk_aec_water_outlet_orifice_1_0_0_infoObj orifice:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_ORIFICE;
                swcOutletExportData.InvertLevel = orifice.Value.InvertLevel;
                swcOutletExportData.Diameter = orifice.Value.Diameter;
                swcOutletExportData.CoefficientOfDischarge = orifice.Value.CoefficientOfDischarge;
                break;

            case Autodesk_aec_water_outlet_pump_1_0_0_infoObj pump:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_PUMP;
                swcOutletExportData.InvertLevel = pump.Value.InvertLevel;
                break;

            // Only the type label and invert level are copied for siphons; the variable name does
            // not change which type is matched.
            case Autodesk_aec_water_outlet_siphon_1_0_0_infoObj siphonBrake:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_SIPHON;
                swcOutletExportData.InvertLevel = siphonBrake.Value.InvertLevel;
                break;

            case Autodesk_aec_water_outlet_vNotchWeir_1_0_0_infoObj vNotchWeir:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_VNOTCH_WEIR;
                swcOutletExportData.InvertLevel = vNotchWeir.Value.InvertLevel;
                swcOutletExportData.CoefficientOfDischarge = vNotchWeir.Value.CoefficientOfDischarge;
                break;

            case Autodesk_aec_water_outlet_weir_1_0_0_infoObj weir:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_WEIR;
                swcOutletExportData.InvertLevel = weir.Value.InvertLevel;
                swcOutletExportData.Width = weir.Value.Width;
                swcOutletExportData.CoefficientOfDischarge = weir.Value.CoefficientOfDischarge;
                break;

            case Autodesk_aec_water_outlet_freeDischarge_1_0_0_infoObj:
                swcOutletExportData.Type = Resources.Resources.EXPORT_SWC_OUTLET_TYPE_FREE_DISCHARGE;
                break;
        }

        return swcOutletExportData;
    }

    /// <summary>
    /// Only ponds and tanks have outlets read here; every other control kind returns an empty list,
    /// so Export adds no rows for it.
    /// </summary>
    private static List<List<object?>> GetSwcOutletData(Water_stormWaterControl_infoObj_base waterStormWaterControl, IDictionary<string, Autodesk_aec_water_payload_elementSpec_connection_1_0_0> connections, System.Collections.Frozen.FrozenDictionary<string, DrainageSiteUnitMap.UnitMapWithPrecision> dimensionsMap)
    {
        return waterStormWaterControl switch
        {
            Autodesk_aec_water_component_pond_1_0_1_infoObj pond => GetOutletDetails(pond.Value, connections, dimensionsMap),
            Autodesk_aec_water_component_tank_1_0_0_infoObj tanks => GetOutletDetails(tanks.Value, connections, dimensionsMap),
            _ => []
        };
    }
}
