/*
 * Writes the drainage system's connections to a new worksheet in an Excel workbook, with one
 * header row and one row per exportable connection. Export builds the header, taking unit symbols
 * from the connection dimension map, and then resolves each connection to a drawing object. If the
 * direct lookup fails, it retries through the multi-slope channel table, and connections that
 * still can't be resolved are skipped. The GetConnectionData overloads dispatch on the
 * connection's runtime type and produce seventeen values per row. The cross-section helpers read
 * properties by reflection and convert doubles into target units through the same map that
 * labelled the header.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Data.DrainageSystem;
using static Autodesk.Civil.IDDA.Data.DrainageSystem.DrainageSiteUnitMap;
using Autodesk.Civil.IDDA.Data.Result.Exporters.Formatters;
using Autodesk.Civil.IDDA.Data.Resources;
using ClosedXML.Excel;
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters.ObjectExporters;

public static class ConnectionExporter
{
    /// <summary>
    /// Column width bounds and a check value, handed to WorksheetFormatter.AdjustColumContents
    /// right after the header is written; how they are applied is up to that formatter.
    /// </summary>
    static readonly int MIN_COL_WIDTH = 10;
    static readonly int MAX_COL_WIDTH = 30;
    static readonly int MAX_COL_WIDTH_CHECK = 1;

    /// <summary>
    /// Function to export connection datas to xlsx file
    /// </summary>
    /// <param name="workbook">Workbook to which should be exported</param>
    /// <param name="ds">Drainage system, from which should connection data be exported</param>
    public static void Export(XLWorkbook workbook, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds)
    {
        // The header and every row converter share this one map, so a column's unit label always
        // matches the unit its values are converted to. Each string key lookup below throws
        // KeyNotFoundException if that dimension is absent.
        FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap = InputTargetDimensionMap.GetAvailableDimensionMap(InputTargetDimensionMap.ObjectCategory.Connection);
        IDictionary<string, Autodesk_aec_water_payload_elementSpec_connection_1_0_0> connections = ds.Connections;

        // ClosedXML rejects a second worksheet with the same name, so calling Export twice on one
        // workbook fails here.
        IXLWorksheet ws = workbook.AddWorksheet(Resources.Resources.EXPORT_CONNECTIONS_HEADER);
        ws.Row(1).Style.Font.SetBold();
        // The column order here must match the value order in both GetConnectionData overloads.
        // Height and depth both take the innerHeight unit because one Height property fills one of
        // those two columns.
        List<string> header = [
            Resources.Resources.NAME,
            Resources.Resources.EXPORT_CONNECTION_CONNECTION_TYPE,
            Resources.Resources.EXPORT_CONNECTION_START_STRUCTURE,
            Resources.Resources.EXPORT_CONNECTION_END_STRUCTURE,
            Resources.Resources.EXPORT_CONNECTION_LENGTH + " ("  + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["length"]) + ")",
            Resources.Resources.EXPORT_CONNECTION_CROSS_SECTION_TYPE,
            Resources.Resources.EXPORT_CONNECTION_INNER_DIAMETER + " ("  + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["innerDiameter"]) + ")",
            Resources.Resources.EXPORT_CONNECTION_BOTTOM_WIDTH + " ("  + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["innerWidth"]) + ")",
            Resources.Resources.EXPORT_CONNECTION_HEIGHT + " ("  + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["innerHeight"]) + ")",
            Resources.Resources.EXPORT_CONNECTION_DEPTH + " ("  + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["innerHeight"]) + ")",
            Resources.Resources.EXPORT_CONNECTION_SIDE_SLOPE + " ("  + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["sideSlope"]) + ")",
            Resources.Resources.EXPORT_CONNECTION_START_INVERT + " ("  + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["startInvertElevation"]) + ")",
            Resources.Resources.EXPORT_CONNECTION_END_INVERT + " ("  + DrainageSiteUnitMap.GetUnitSymbol(dimensionsMap["endInvertElevation"]) + ")",
            Resources.Resources.EXPORT_CONNECTION_MANNING_ROUGHNESS,
            Resources.Resources.EXPORT_CONNECTION_ENTRY_LOSS,
            Resources.Resources.EXPORT_CONNECTION_EXIT_LOSS,
            Resources.Resources.EXPORT_CONNECTION_AVERAGE_LOSS];
        // Passing true lays the list out across row 1 rather than down column 1.
        ws.Cell(1, 1).InsertData(header, true);
        // This runs while only the header row exists, so the widths come from header text alone,
        // not from the data inserted later.
        WorksheetFormatter.AdjustColumContents(ws, MAX_COL_WIDTH_CHECK, MIN_COL_WIDTH, MAX_COL_WIDTH);

        // The keys are taken from the same dictionary that is indexed below, so the
        // connections[connectionId] lookup always finds its entry.
        List<string> keys = [.. connections.Keys];

        List<List<object>> rows = [];
        foreach (string connectionId in keys)
        {
            // Resolves the connection's GUID to a drawing object; ObjectId.Null means no direct
            // match.
            ObjectId connectionObjectId = DrainageSystemReader.getObjectFromGuid(connectionId);
            if (connectionObjectId == ObjectId.Null)
            {
                // Fallback for channel segments: find the multi-slope entry whose channel list
                // contains this GUID and use that entry's key as the GUID instead. With no match,
                // FirstOrDefault yields a default pair whose Key is null, which the next check
                // handles.
                string? topLeftStructureGuid = MultiSlopeDictionary.channelGuidToMultiSlope.FirstOrDefault(x => x.Value.Any(channel => channel.guid == connectionId)).Key;
                if (topLeftStructureGuid != null)
                {
                    connectionObjectId = DrainageSystemReader.getObjectFromGuid(topLeftStructureGuid);
                }

                if (connectionObjectId == ObjectId.Null)
                {
                    // A connection with no drawing object by either route gets no row, so the
                    // sheet can have fewer rows than ds.Connections has entries.
                    continue;
                }
            }
            List<object> res = GetConnectionData(connections[connectionId].WaterConnection, ds, dimensionsMap);
            rows.Add(res);
        }


        // Each inner list becomes one row starting in column 1, directly under the header. An
        // empty rows list writes nothing.
        ws.Cell(2, 1).InsertData(rows);

        return;
    }

    /// <summary>
    /// Any connection subtype other than the two handled here throws NotSupportedException. That
    /// exception leaves Export after the header has already been written.
    /// </summary>
    private static List<object> GetConnectionData(Water_connection_infoObj_base baseConnection, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds, FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        // Get xlsx data based on connection type
        return baseConnection switch
            {
                Autodesk_aec_water_component_hydraulicConnection_1_0_0_infoObj conn => GetConnectionData(conn.Value, ds, dimensionsMap),
                Autodesk_aec_water_component_connection_1_0_0_infoObj conn => GetConnectionData(conn.Value, ds, dimensionsMap),
                _ => throw new NotSupportedException()
            };
    }

    /// <summary>
    /// Fills all seventeen columns for a hydraulic connection.
    /// </summary>
    private static List<object> GetConnectionData(Autodesk_aec_water_component_hydraulicConnection_1_0_0 connection, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds, FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        // Read without a unit map so the raw value can be type-checked; a non-double (including
        // "") leaves the side slope column blank.
        object sideSlope = GetCrossSectionProperty(connection.CrossSection, "SideSlope");

        // Height goes into the Height column for closed sections and into the Depth column for
        // channels, never both. The Manning value is a hard cast, so a velocity calculation of any
        // other type throws InvalidCastException.
        return [
            connection.Name,
            GetConnectionType(connection),
            APSDrainageSystemReader.GetNodeNameByGuid(ds, connection.StartStructureReference.ObjectId.Id),
            APSDrainageSystemReader.GetNodeNameByGuid(ds, connection.EndStructureReference.ObjectId.Id),
            DrainageSiteUnitMap.ConvertToTargetUnit(connection.Length, dimensionsMap["length"]),
            GetCrossSectionType(connection.CrossSection),
            GetCrossSectionProperty(connection.CrossSection, "Diameter", dimensionsMap["innerDiameter"]),
            GetCrossSectionProperty(connection.CrossSection, "Width", dimensionsMap["innerWidth"]),
            IsChannel(connection.CrossSection) ? "" : GetCrossSectionProperty(connection.CrossSection, "Height", dimensionsMap["innerHeight"]),
            IsChannel(connection.CrossSection) ? GetCrossSectionProperty(connection.CrossSection, "Height", dimensionsMap["innerHeight"]) : "",
            (sideSlope is double) ? DrainageSiteUnitMap.ConvertToTargetUnit((double)sideSlope, dimensionsMap["sideSlope"]) : "",
            DrainageSiteUnitMap.ConvertToTargetUnit(connection.UpstreamInvertLevel, dimensionsMap["startInvertElevation"]),
            DrainageSiteUnitMap.ConvertToTargetUnit(connection.DownstreamInvertLevel, dimensionsMap["endInvertElevation"]),
            ((Autodesk_aec_water_velocityCalculation_manningsRoughness_1_0_0_infoObj)connection.VelocityCalculation).Value.Coefficient,
            connection.EntryLoss,
            connection.ExitLoss,
            connection.AverageLoss
        ];
    }

    /// <summary>
    /// Plain connections are always labelled as pipes. Only name, end structures and length are
    /// filled; the other twelve columns are empty strings so the row keeps the header's width.
    /// </summary>
    private static List<object> GetConnectionData(Autodesk_aec_water_component_connection_1_0_0 connection, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds, FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        return [
             connection.Name,
            Resources.Resources.EXPORT_CONNECTION_PIPE,
            APSDrainageSystemReader.GetNodeNameByGuid(ds, connection.StartStructureReference.ObjectId.Id),
            APSDrainageSystemReader.GetNodeNameByGuid(ds, connection.EndStructureReference.ObjectId.Id),
            DrainageSiteUnitMap.ConvertToTargetUnit(connection.Length, dimensionsMap["length"]),
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
        ];
    }

    private static string GetConnectionType(Autodesk_aec_water_component_hydraulicConnection_1_0_0 con)
    {
        // A section is a channel exactly when IsChannel says so; every other section is reported
        // as a pipe.
        return IsChannel(con.CrossSection) ? Resources.Resources.EXPORT_CONNECTION_CHANNEL : Resources.Resources.EXPORT_CONNECTION_PIPE;
    }

    private static string GetCrossSectionType(CrossSection_infoObj_base crossSection)
    {
        // Dual-width egg and egg share one label, and a rectangular section with a side slope is
        // reported as trapezoidal. Any unmatched section, including circular or null, falls to the
        // circular label.
        return crossSection switch
        {
            Autodesk_aec_water_crossSection_arch_1_0_0_infoObj => Resources.Resources.EXPORT_CONNECTION_CROSSSECTION_ARCH,
            Autodesk_aec_water_crossSection_custom_1_0_0_infoObj => Resources.Resources.EXPORT_CONNECTION_CROSSSECTION_CUSTOM,
            Autodesk_aec_water_crossSection_dualWidthEgg_1_0_0_infoObj or Autodesk_aec_water_crossSection_egg_1_0_0_infoObj => Resources.Resources.EXPORT_CONNECTION_CROSSSECTION_EGG,
            Autodesk_aec_water_crossSection_elliptical_1_0_0_infoObj => Resources.Resources.EXPORT_CONNECTION_CROSSSECTION_ELLIPTICAL,
            Autodesk_aec_water_crossSection_rectangular_1_0_0_infoObj rect => rect.Value.SideSlope != null ? Resources.Resources.EXPORT_CONNECTION_CROSSSECTION_TRAPEZOIDAL : Resources.Resources.EXPORT_CONNECTION_CROSSSECTION_RECTANGULAR,
            Autodesk_aec_water_crossSection_triangular_1_0_0_infoObj => Resources.Resources.EXPORT_CONNECTION_CROSSSECTION_TRIANGULAR,
            _ => Resources.Resources.EXPORT_CONNECTION_CROSSSECTION_CIRCULAR,
        };
    }

    /// <summary>
    /// Looks up propertyName by reflection on the matched section's value. A property the type
    /// lacks, a null value, or a non-double value all yield "". For example, asking a rectangular
    /// section for "Diameter" gets null from GetProperty and returns "".
    /// </summary>
    private static object GetCrossSectionProperty(CrossSection_infoObj_base crossSection, string propertyName, UnitMapWithPrecision? unitMap = null)
    {
        object? value = null;

        if (crossSection is Autodesk_aec_water_crossSection_arch_1_0_0_infoObj arch)
        {
            value = arch.Value.GetType().GetProperty(propertyName)?.GetValue(arch.Value) ?? null;
        }
        else if (crossSection is Autodesk_aec_water_crossSection_custom_1_0_0_infoObj custom)
        {
            value = custom.Value.GetType().GetProperty(propertyName)?.GetValue(custom.Value) ?? null;
        }
        else if (crossSection is Autodesk_aec_water_crossSection_dualWidthEgg_1_0_0_infoObj dualWidthEgg)
        {
            value = dualWidthEgg.Value.GetType().GetProperty(propertyName)?.GetValue(dualWidthEgg.Value) ?? null;
        }
        else if (crossSection is Autodesk_aec_water_crossSection_egg_1_0_0_infoObj egg)
        {
            value = egg.Value.GetType().GetProperty(propertyName)?.GetValue(egg.Value) ?? null;
        }
        else if (crossSection is Autodesk_aec_water_crossSection_elliptical_1_0_0_infoObj elliptical)
        {
            value = elliptical.Value.GetType().GetProperty(propertyName)?.GetValue(elliptical.Value) ?? null;
        }
        else if (crossSection is Autodesk_aec_water_crossSection_rectangular_1_0_0_infoObj rect)
        {
            value = rect.Value.GetType().GetProperty(propertyName)?.GetValue(rect.Value) ?? null;
        }
        else if (crossSection is Autodesk_aec_water_crossSection_triangular_1_0_0_infoObj triangular)
        {
            value = triangular.Value.GetType().GetProperty(propertyName)?.GetValue(triangular.Value) ?? null;
        }
        else if (crossSection is Autodesk_aec_water_crossSection_circular_1_0_0_infoObj circ)
        {
            value = circ?.Value.GetType().GetProperty(propertyName)?.GetValue(circ.Value) ?? null;
        }

        // With a unit map the double is converted; without one it is returned raw, which is how
        // the side slope is fetched and then converted by the caller.
        if (value != null && value is double hydrDoubleValue)
        {
            if (unitMap != null)
            {
                return DrainageSiteUnitMap.ConvertToTargetUnit(hydrDoubleValue, unitMap);
            }

            return hydrDoubleValue;
        }

        return "";
    }

    /// <summary>
    /// Because &amp;&amp; binds tighter than ||, the side slope and corner splay test applies only
    /// to rectangular sections. A rectangular section with a corner splay and no side slope is not
    /// a channel, so it is typed as a pipe and its height fills the Height column.
    /// </summary>
    private static bool IsChannel(CrossSection_infoObj_base crossSection) => crossSection is Autodesk_aec_water_crossSection_custom_1_0_0_infoObj ||
                                                                                crossSection is Autodesk_aec_water_crossSection_triangular_1_0_0_infoObj ||
                                                                                crossSection is Autodesk_aec_water_crossSection_rectangular_1_0_0_infoObj rect && (rect.Value.SideSlope != null || rect.Value.CornerSplay == null);
}
