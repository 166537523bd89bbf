/*
 * Builds the structures worksheet of an Excel export: a bold header row of 13 columns, with unit
 * symbols taken from the structure dimension map, then one data row per structure in the drainage
 * payload. Names and localized type and shape labels are read from the drawing database in a
 * single read transaction before any rows are built. Numeric values come from the payload, except
 * for outfall structures, whose elevations and dimensions are reread from the drawing object. Each
 * row builder fills exactly 13 slots in header order, so a column added here must be added to all
 * three builders. The raw-data dictionary is then passed to StructureInletExporter.Export with the
 * same workbook.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Data.DrainageSystem;
using static Autodesk.Civil.IDDA.Data.DrainageSystem.DrainageSiteUnitMap;
using Autodesk.Civil.IDDA.Data.Resources;
using Autodesk.Civil.IDDA.Data.Result.Exporters.Formatters;
using Autodesk.Civil.IDDA.Data.Utils;
using ClosedXML.Excel;
using BoundingShapeType = Autodesk.Civil.DatabaseServices.BoundingShapeType;
using PipeNetworkStructureType = Autodesk.Civil.DatabaseServices.PipeNetworkStructureType;
using PartType = Autodesk.Civil.DatabaseServices.PartType;
using Structure = Autodesk.Civil.DatabaseServices.Structure;
using InletLocationType = Autodesk.Civil.DatabaseServices.InletLocationType;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters.ObjectExporters;
using Resources = global::Autodesk.Civil.IDDA.Data.Resources.Resources;

public static class StructureExporter
{
    /// <summary>
    /// Width bounds handed to WorksheetFormatter.AdjustColumContents together with
    /// MAX_COL_WIDTH_CHECK; that call runs after only the header row has been written, before any
    /// data rows exist.
    /// </summary>
    private const int MIN_COL_WIDTH = 10;
    private const int MAX_COL_WIDTH = 30;
    private const int MAX_COL_WIDTH_CHECK = 1;

    public static void Export(XLWorkbook workbook, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds)
    {
        // Every header and row builder indexes this map by fixed keys such as "coverLevel" and
        // "northing"; a key missing from the map makes the indexer throw and stops the export.
        var inputUnitsMap = InputTargetDimensionMap.GetAvailableDimensionMap(InputTargetDimensionMap.ObjectCategory.Structure);

        var ws = workbook.AddWorksheet(Resources.EXPORT_INPUT_STRUCTURES_HEADER);
        ws.Row(1).Style.Font.SetBold();

        // SetCount fills the list with 13 null entries so the span below can be written by index;
        // writing a fourteenth header would throw, and writing fewer would leave null header
        // cells.
        var headers = new List<string>(13);
        CollectionsMarshal.SetCount(headers, 13);
        var headersSpan = CollectionsMarshal.AsSpan(headers);

        int i = 0;
        headersSpan[i++] = Resources.NAME ?? "";
        headersSpan[i++] = Resources.EXPORT_STRUCTURE_PART_TYPE ?? "";
        headersSpan[i++] = Resources.EXPORT_STRUCTURE_STRUCTURE_TYPE ?? "";
        headersSpan[i++] = $"{Resources.EXPORT_STRUCTURE_RIM_ELEVATION} ({DrainageSiteUnitMap.GetUnitSymbol(inputUnitsMap["coverLevel"])})";
        headersSpan[i++] = $"{Resources.EXPORT_STRUCTURE_NORTHING} ({DrainageSiteUnitMap.GetUnitSymbol(inputUnitsMap["northing"])})";
        headersSpan[i++] = $"{Resources.EXPORT_STRUCTURE_EASTING} ({DrainageSiteUnitMap.GetUnitSymbol(inputUnitsMap["easting"])})";
        headersSpan[i++] = $"{Resources.EXPORT_STRUCTURE_SUMP_ELEVATION} ({DrainageSiteUnitMap.GetUnitSymbol(inputUnitsMap["invertLevel"])})";
        headersSpan[i++] = $"{Resources.EXPORT_STRUCTURE_SUMP_DEPTH} ({DrainageSiteUnitMap.GetUnitSymbol(inputUnitsMap["sumpDepth"])})";
        headersSpan[i++] = Resources.EXPORT_STRUCTURE_SHAPE ?? "";
        // Inner diameter and inner length share the "innerDiameterLength" unit, matching the row
        // builders, which fill both columns from the same source value.
        headersSpan[i++] = $"{Resources.EXPORT_STRUCTURE_INNER_DIAMETER} ({DrainageSiteUnitMap.GetUnitSymbol(inputUnitsMap["innerDiameterLength"])})";
        headersSpan[i++] = $"{Resources.EXPORT_STRUCTURE_INNER_LENGTH} ({DrainageSiteUnitMap.GetUnitSymbol(inputUnitsMap["innerDiameterLength"])})";
        headersSpan[i++] = $"{Resources.EXPORT_STRUCTURE_INNER_WIDTH} ({DrainageSiteUnitMap.GetUnitSymbol(inputUnitsMap["innerWidth"])})";
        headersSpan[i++] = $"{Resources.EXPORT_STRUCTURE_CHAMBER_DEPTH} ({DrainageSiteUnitMap.GetUnitSymbol(inputUnitsMap["chamberDepth"])})";
        var headerRow = headers;

        // With transpose set to true, the list is written across row 1 rather than down column A.
        ws.Cell(1, 1).InsertData(headerRow, true);

        WorksheetFormatter.AdjustColumContents(ws, MAX_COL_WIDTH_CHECK, MIN_COL_WIDTH, MAX_COL_WIDTH);

        // The key order here fixes both the row order on the sheet and the order of lookups in
        // GetRawStructureData.
        var structuresIds = ds.Structures.Keys.ToList();
        var rawStructuresData = GetRawStructureData(structuresIds);

        var data = new List<List<object>>();

        foreach (var key in structuresIds)
        {
            // Same skip rule as in GetRawStructureData: a structure whose id resolves to no
            // drawing object produces no row, so the rawStructuresData lookup below is not reached
            // for it.
            if (DrainageSystemReader.getObjectFromGuid(key) == ObjectId.Null)
                continue;
            var structure = ds.Structures[key];

            var rawData = rawStructuresData[key];

            var structureData = GetStructureData(structure.WaterStructure, rawData, inputUnitsMap);
            data.Add(structureData);
        }

        // Each inner list becomes one row, starting at row 2 directly under the headers.
        ws.Cell(2, 1).InsertData(data);

        // The inlet export receives the already collected names and labels, so it does not reopen
        // those drawing objects for them.
        StructureInletExporter.Export(workbook, ds, rawStructuresData);
    }

    /// <summary>
    /// Chooses the row builder by payload type: manhole payloads and generic structure payloads
    /// each have their own overload, and any other type throws NotSupportedException, which aborts
    /// the whole export.
    /// </summary>
    private static List<object> GetStructureData(Water_structure_infoObj_base baseStructure, StructureExportRawData rawData,
        FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        return baseStructure switch
        {
            Autodesk_aec_water_component_manhole_1_0_0_infoObj manholeInfo => GetStructureData(manholeInfo.Value, rawData, dimensionsMap),
            Autodesk_aec_water_component_structure_1_0_0_infoObj structureInfo => GetStructureData(structureInfo.Value, rawData, dimensionsMap),
            _ => throw new NotSupportedException()
        };
    }

    /// <summary>
    /// Reads name, part type, structure type, bounding shape and bypass target name for each id,
    /// all inside one transaction. Ids with no drawing object, or whose object is not a Civil
    /// structure, get no entry. The transaction is never committed, so disposing it aborts it,
    /// which is enough for read-only access.
    /// </summary>
    private static Dictionary<string, StructureExportRawData> GetRawStructureData(List<string> structuresIds)
    {
        var rawDataList = new Dictionary<string, StructureExportRawData>();
        using (Transaction Tx = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
        {
            foreach (var id in structuresIds)
            {
                var objectId = DrainageSystemReader.getObjectFromGuid(id);
                if (objectId == ObjectId.Null)
                    continue;
                if (Tx.GetObject(objectId, OpenMode.ForRead) is not Structure structure)
                    continue;

                // Enum values not listed in these switches map to the localized "undefined" label;
                // a missing resource string becomes an empty string rather than null.
                var partType = structure.PartType switch
                {
                    PartType.Null => Resources.EXPORT_STRUCTURE_PART_TYPE_NULL ?? "",
                    PartType.Junction => Resources.EXPORT_STRUCTURE_PART_TYPE_JUNCTION ?? "",
                    PartType.InletOutlet => Resources.EXPORT_STRUCTURE_PART_TYPE_INLET_OUTLET ?? "",
                    _ => Resources.EXPORT_STRUCTURE_UNDEFINED ?? ""
                };
                var structureType = structure.StructureType switch
                {
                    PipeNetworkStructureType.JunctionInletGrate => Resources.EXPORT_STRUCTURE_TYPE_GRATE_INLET ?? "",
                    PipeNetworkStructureType.JunctionInletCurb => Resources.EXPORT_STRUCTURE_TYPE_CURB_INLET ?? "",
                    PipeNetworkStructureType.JunctionInletCombination => Resources.EXPORT_STRUCTURE_TYPE_COMBINATION_INLET ?? "",
                    PipeNetworkStructureType.Outfall => Resources.EXPORT_STRUCTURE_TYPE_OUTFALL ?? "",
                    PipeNetworkStructureType.StormManhole => Resources.EXPORT_STRUCTURE_TYPE_MANHOLE ?? "",
                    _ => Resources.EXPORT_STRUCTURE_UNDEFINED ?? ""
                };
                var structureShape = structure.BoundingShape switch
                {
                    BoundingShapeType.Cylindrical => Resources.EXPORT_STRUCTURE_PART_SHAPE_CYLINDER ?? "",
                    BoundingShapeType.Rectangular => Resources.EXPORT_STRUCTURE_PART_SHAPE_BOX ?? "",
                    _ => Resources.EXPORT_STRUCTURE_UNDEFINED ?? ""
                };
                // A bypass name is filled only for grate, curb or combination inlets placed Online
                // that have a bypass target set. For example, an Online curb inlet bypassing to a
                // structure named S-4 gets "S-4", while the same inlet placed elsewhere gets null.
                // A target that is not a Structure also yields null.
                string bypassTargetName =
                    (structure.StructureType == PipeNetworkStructureType.JunctionInletGrate
                    || structure.StructureType == PipeNetworkStructureType.JunctionInletCurb
                    || structure.StructureType == PipeNetworkStructureType.JunctionInletCombination)
                    && structure.InletLocation == InletLocationType.Online
                    && structure.BypassTarget != ObjectId.Null
                    ? (Tx.GetObject(structure.BypassTarget, OpenMode.ForRead) as Structure)?.Name
                    : null;

                // Ids come from dictionary keys and are unique, so each id is written once.
                rawDataList[id] = new StructureExportRawData(
                    id,
                    structure.Name ?? string.Empty,
                    partType,
                    structureType,
                    structureShape,
                    bypassTargetName
                );
            }
        }

        return rawDataList;
    }

    /// <summary>
    /// Reads outfall dimensions straight from the drawing object in a transaction of its own, so
    /// each outfall row opens a separate transaction. Each drawing value is converted to metres and
    /// then to the target unit of its column. A null structure or a null value gives an empty
    /// string, which leaves that cell blank.
    /// </summary>
    private static OutfallExportRawData GetRawOutfallData(string structureId, FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        using (Transaction Tx = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
        {
            var objectId = DrainageSystemReader.getObjectFromGuid(structureId);
            var structure = Tx.GetObject(objectId, OpenMode.ForRead) as Structure;

            object rimElevation = structure?.RimElevation is not null
                ? DrainageSiteUnitMap.ConvertToTargetUnit(UnitConversion.ConvertValueToMetres(structure.RimElevation), dimensionsMap["coverLevel"])
                : string.Empty;
            object sumpElevation = structure?.SumpElevation is not null
                ? DrainageSiteUnitMap.ConvertToTargetUnit(UnitConversion.ConvertValueToMetres(structure.SumpElevation), dimensionsMap["invertLevel"])
                : string.Empty;
            object sumpDepth = structure?.SumpDepth is not null
                ? DrainageSiteUnitMap.ConvertToTargetUnit(UnitConversion.ConvertValueToMetres(structure.SumpDepth), dimensionsMap["sumpDepth"])
                : string.Empty;
            // InnerDiameterOrWidth serves two columns: for a non-rectangular shape it is reported
            // as the diameter, and for a rectangular shape it is reported as the width in the
            // innerWidth unit.
            object innerDiameter = structure?.BoundingShape != BoundingShapeType.Rectangular && structure?.InnerDiameterOrWidth is not null
                ? DrainageSiteUnitMap.ConvertToTargetUnit(UnitConversion.ConvertValueToMetres(structure.InnerDiameterOrWidth),
                    dimensionsMap["innerDiameterLength"])
                : string.Empty;
            object innerLength = structure?.BoundingShape == BoundingShapeType.Rectangular && structure?.InnerLength is not null
                ? DrainageSiteUnitMap.ConvertToTargetUnit(UnitConversion.ConvertValueToMetres(structure.InnerLength), dimensionsMap["innerDiameterLength"])
                : string.Empty;
            object innerWidth = structure?.BoundingShape == BoundingShapeType.Rectangular && structure?.InnerDiameterOrWidth is not null
                ? DrainageSiteUnitMap.ConvertToTargetUnit(UnitConversion.ConvertValueToMetres(structure.InnerDiameterOrWidth), dimensionsMap["innerWidth"])
                : string.Empty;
            // Chamber depth is left blank for InletOutlet and Null part types; otherwise it is the
            // rim-to-sump height.
            object chamberDepth = structure?.PartType == PartType.InletOutlet || structure?.PartType == PartType.Null || structure?.RimToSumpHeight is null
                ? string.Empty
                : DrainageSiteUnitMap.ConvertToTargetUnit(UnitConversion.ConvertValueToMetres(structure.RimToSumpHeight), dimensionsMap["chamberDepth"]);

            return new OutfallExportRawData(rimElevation, sumpElevation, sumpDepth, innerDiameter, innerLength, innerWidth, chamberDepth);
        }
    }

    // Get data from the node structure
    private static List<object> GetStructureData(Autodesk_aec_water_component_manhole_1_0_0 structure, StructureExportRawData rawData,
        FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        // Manhole shape is inferred from InnerWidth. When InnerWidth is null the manhole is
        // treated as round, so InnerDiameterLength fills the diameter column and length and width
        // stay blank. When InnerWidth has a value, InnerDiameterLength fills the length column,
        // InnerWidth fills the width column, and the diameter is blank.
        object innerDiameter = structure.InnerWidth is null
            ? DrainageSiteUnitMap.ConvertToTargetUnit(structure.InnerDiameterLength, dimensionsMap["innerDiameterLength"])
            : string.Empty;
        object innerWidth = structure.InnerWidth is null
            ? string.Empty
            : DrainageSiteUnitMap.ConvertToTargetUnit(structure.InnerWidth.Value, dimensionsMap["innerWidth"]);
        object innerLength = structure.InnerWidth is not null
            ? DrainageSiteUnitMap.ConvertToTargetUnit(structure.InnerDiameterLength, dimensionsMap["innerDiameterLength"])
            : string.Empty;

        // Same fixed 13-slot layout as the header row; the slot order below must follow the header
        // order.
        var data = new List<object>(13);
        CollectionsMarshal.SetCount(data, 13);
        var dataSpan = CollectionsMarshal.AsSpan(data);

        int i = 0;
        dataSpan[i++] = rawData.StructureName;
        dataSpan[i++] = rawData.PartTypeDescription;
        dataSpan[i++] = rawData.StructureTypeDescription;
        dataSpan[i++] = DrainageSiteUnitMap.ConvertToTargetUnit(structure.CoverLevel, dimensionsMap["coverLevel"]);
        // Northing is taken from the Y coordinate and easting from X, matching the order of the
        // header columns.
        dataSpan[i++] = DrainageSiteUnitMap.ConvertToTargetUnit(structure.Location.Y, dimensionsMap["northing"]);
        dataSpan[i++] = DrainageSiteUnitMap.ConvertToTargetUnit(structure.Location.X, dimensionsMap["easting"]);
        dataSpan[i++] = DrainageSiteUnitMap.ConvertToTargetUnit(structure.InvertLevel, dimensionsMap["invertLevel"]);
        dataSpan[i++] = DrainageSiteUnitMap.ConvertToTargetUnit(structure.SumpDepth, dimensionsMap["sumpDepth"]);
        dataSpan[i++] = rawData.StructureShape;
        dataSpan[i++] = innerDiameter;
        dataSpan[i++] = innerLength;
        dataSpan[i++] = innerWidth;
        dataSpan[i++] = DrainageSiteUnitMap.ConvertToTargetUnit(structure.ChamberDepth, dimensionsMap["chamberDepth"]);

        return data;
    }

    // Get data from the regular structure
    private static List<object> GetStructureData(Autodesk_aec_water_component_structure_1_0_0 structure, StructureExportRawData rawData,
        FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        // A structure payload that has outfall details takes the outfall path, which fills its
        // elevation and dimension columns from the drawing.
        if (structure.OutfallDetail is not null)
        {
            return GetOutfallStructureData(structure, rawData, dimensionsMap);
        }

        // For a plain structure, only name, type labels, location and shape are exported; the
        // elevation, depth and dimension columns are written as empty strings, which leaves them
        // blank.
        var data = new List<object>(13);
        CollectionsMarshal.SetCount(data, 13);
        var dataSpan = CollectionsMarshal.AsSpan(data);

        int i = 0;
        dataSpan[i++] = rawData.StructureName;
        dataSpan[i++] = rawData.PartTypeDescription;
        dataSpan[i++] = rawData.StructureTypeDescription;
        dataSpan[i++] = string.Empty;
        dataSpan[i++] = DrainageSiteUnitMap.ConvertToTargetUnit(structure.Location.Y, dimensionsMap["northing"]);
        dataSpan[i++] = DrainageSiteUnitMap.ConvertToTargetUnit(structure.Location.X, dimensionsMap["easting"]);
        dataSpan[i++] = string.Empty;
        dataSpan[i++] = string.Empty;
        dataSpan[i++] = rawData.StructureShape;
        dataSpan[i++] = string.Empty;
        dataSpan[i++] = string.Empty;
        dataSpan[i++] = string.Empty;
        // The last slot is written without incrementing the index, because no slot follows it.
        dataSpan[i] = string.Empty;

        return data;
    }

    /// <summary>
    /// Builds an outfall row by mixing three sources: name and labels from the raw data collected
    /// earlier, northing and easting from the payload location, and elevations and dimensions from
    /// GetRawOutfallData. Those drawing values are already converted and may be empty strings.
    /// </summary>
    private static List<object> GetOutfallStructureData(Autodesk_aec_water_component_structure_1_0_0 structure, StructureExportRawData rawData,
        FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
    {
        // Always load data from AcadDB directly
        var outfallRawData = GetRawOutfallData(rawData.StructureId, dimensionsMap);

        var data = new List<object>(13);
        CollectionsMarshal.SetCount(data, 13);
        var dataSpan = CollectionsMarshal.AsSpan(data);

        int i = 0;
        dataSpan[i++] = rawData.StructureName;
        dataSpan[i++] = rawData.PartTypeDescription;
        dataSpan[i++] = rawData.StructureTypeDescription;
        dataSpan[i++] = outfallRawData.RimElevation;
        dataSpan[i++] = DrainageSiteUnitMap.ConvertToTargetUnit(structure.Location.Y, dimensionsMap["northing"]);
        dataSpan[i++] = DrainageSiteUnitMap.ConvertToTargetUnit(structure.Location.X, dimensionsMap["easting"]);
        dataSpan[i++] = outfallRawData.SumpElevation;
        dataSpan[i++] = outfallRawData.SumpDepth;
        dataSpan[i++] = rawData.StructureShape;
        dataSpan[i++] = outfallRawData.InnerDiameter;
        dataSpan[i++] = outfallRawData.InnerLength;
        dataSpan[i++] = outfallRawData.InnerWidth;
        // The record's RimToSumpHeight member carries the chamber-depth value built by
        // GetRawOutfallData, so it fills the chamber depth column.
        dataSpan[i] = outfallRawData.RimToSumpHeight;

        return data;
    }
}
