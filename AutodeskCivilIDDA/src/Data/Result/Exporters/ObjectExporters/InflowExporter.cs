/*
 * Writes the inflows of a drainage-system payload into an Excel workbook, with one worksheet per
 * runoff method plus one for TR55 time-of-concentration flow segments. The static Export builds a
 * unit map for the inflow category, wraps the workbook and payload in an exporter and calls each
 * Add method in a fixed order, so the sheets appear in that order. Each Add method filters the
 * payload's inflows by the kind of runoff details they carry. It returns without adding a sheet
 * when nothing matches, otherwise it builds a header row with unit symbols from the shared map,
 * converts values into those units and hands the rows to one shared table writer. Two paths also
 * open read transactions on the working AutoCAD database, to read each catchment's
 * time-of-concentration method and its flow segments.
 */
#pragma warning disable CA1416

using System.Collections.Frozen;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Data.DrainageSystem;
using static Autodesk.Civil.IDDA.Data.DrainageSystem.DrainageSiteUnitMap;
using Autodesk.Civil.IDDA.Data.Result.Exporters.Formatters;
using Autodesk.Civil.IDDA.Data.Resources;
using Autodesk.Civil.IDDA.Data.Utils;

using ClosedXML.Excel;

using static Autodesk.Civil.IDDA.Data.DrainageSystem.DrainageSiteUnitMap.InputTargetDimensionMap;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters.ObjectExporters;

using Resources = global::Autodesk.Civil.IDDA.Data.Resources.Resources;

/// <summary>
/// Holds the target workbook, the payload being exported and the per-dimension unit map; every Add
/// method reads these three and only appends worksheets to the workbook.
/// </summary>
public class InflowExporter
{
  private readonly XLWorkbook _wb;
  private readonly Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 _ds;
  /// <summary>
  /// Maps dimension keys such as "area" or "Length" to a target unit and precision. Every header
  /// symbol and value conversion looks up a key here, and the indexer throws if the key is absent,
  /// so a new dimensioned column needs its key in this map.
  /// </summary>
  private readonly FrozenDictionary<string, UnitMapWithPrecision> _dimensionsMap;

  /// <summary>
  /// Only stores the three references; no sheet is written until an Add method runs.
  /// </summary>
  public InflowExporter(XLWorkbook workbook, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds, FrozenDictionary<string, UnitMapWithPrecision> dimensionsMap)
  {
    _wb = workbook;
    _ds = ds;
    _dimensionsMap = dimensionsMap;
  }

  /// <summary>
  /// Export Inflows consolidated into Single Excel Sheet
  /// </summary>
  public static void Export(XLWorkbook workbook, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds)
  {
    // Built once for the inflow category and shared by all Add methods, so every sheet uses the
    // same units for the same dimension key.
    var dimensionsMap = GetAvailableDimensionMap(ObjectCategory.Inflow);
    var inflowExporter = new InflowExporter(workbook, ds, dimensionsMap);
    // Each call adds at most one sheet, and none when the payload has no matching inflows, so the
    // workbook may end up with anywhere from zero to seven inflow sheets.
    inflowExporter.AddTocFlowSegments();
    inflowExporter.AddSwmmRunoff();
    inflowExporter.AddSBUHRunoff();
    inflowExporter.AddSCSRunoff();
    inflowExporter.AddTimeAreaRunoff();
    inflowExporter.AddRationalRunoff();
    inflowExporter.AddModifiedRationalRunoff();
  }

  /// <summary>
  /// Maps each inflow Id to the label of its drawing catchment's time-of-concentration method. The
  /// TR55 label is used when the catchment uses TR55, the user-defined label for any other method,
  /// and an empty string when the Id does not open a Catchment. The result has an entry for every
  /// inflow passed in, which callers rely on when they index it by inflow Id.
  /// </summary>
  private static Dictionary<string, string> GetTimeOfConcentrationMethods(
    Dictionary<string, Autodesk_aec_water_payload_elementSpec_inflow_1_0_0> inflows)
  {
    var tocMethods = new Dictionary<string, string>();

    // Opens its own transaction on the working database. Objects are only opened for read, so
    // disposing it at the end of the method without a commit loses nothing.
    using var tx = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
    foreach (var inflow in inflows.Values)
    {
      var id = inflow.Id;
      // The inflow's Id is resolved to a drawing object through the reader; anything that is not a
      // Catchment gets the empty label instead of a method name.
      if (tx.GetObject(DrainageSystemReader.getObjectFromGuid(inflow.Id), OpenMode.ForRead) is not Catchment catchment)
      {
        tocMethods[id] = string.Empty;
        continue;
      }

      var tocMethod = catchment.TimeOfConcentrationCalculationMethod == TimeOfConcentrationCalculationMethod.TR55
      ? Resources.TR55
      : Resources.USER_DEFINED;

      // If two inflows share an Id, the later one overwrites the earlier entry.
      tocMethods[id] = tocMethod;
    }

    return tocMethods;
  }

  /// <summary>
  /// Returns, in inflow order, the drawing catchments whose time-of-concentration method is TR55;
  /// Ids that open something other than a Catchment become null from the as-cast and are dropped.
  /// The caller's transaction must stay open while the returned objects are read.
  /// </summary>
  private static List<Catchment> GetCatchmentsUsingTR55(List<Autodesk_aec_water_payload_elementSpec_inflow_1_0_0> inflows, Transaction tx)
  {
    return inflows
      .Select(inflow => tx.GetObject(DrainageSystemReader.getObjectFromGuid(inflow.Id), OpenMode.ForRead) as Catchment)
      .Where(catchment => catchment != null && catchment.TimeOfConcentrationCalculationMethod == TimeOfConcentrationCalculationMethod.TR55)
      .Select(catchment => catchment)
      .ToList();
  }

  /// <summary>
  /// Writes the header list into row 1 in bold and each data list as one row from row 2, column 1
  /// onward. It then sizes the columns with the limits declared at the end of the class; an empty
  /// dataRows list leaves only the header row.
  /// </summary>
  private static void WriteTableToWorksheet(
          IXLWorksheet worksheet,
          List<string> headers,
          List<List<object>> dataRows)
  {
    worksheet.Row(1).Style.Font.SetBold();

    // Wrapping the headers in a one-element outer list makes InsertData write them across row 1,
    // and the data rows then fill downward with no gap.
    worksheet.Cell(1, 1).InsertData(new List<List<string>> { headers });
    worksheet.Cell(2, 1).InsertData(dataRows);

    WorksheetFormatter.AdjustColumContents(worksheet, MAX_COL_WIDTH_CHECK, MIN_COL_WIDTH, MAX_COL_WIDTH);
  }

  /// <summary>
  /// Writes one row per TR55 flow segment of every catchment whose runoff details are
  /// time-of-concentration, SCS or SBUH, matched by type id string. The filter runs in two stages,
  /// first on the payload and then on the drawing catchment's method, and a sheet is added only
  /// when some catchment passes both.
  /// </summary>
  public void AddTocFlowSegments()
  {
    var inflows = _ds.Inflows.Values
        .Where(i => i.WaterInflow is Autodesk_aec_water_component_catchment_1_0_1_infoObj catchment &&
                (catchment.Value.RunOffDetails.Typeid == "autodesk.aec.water:runoffDetails.timeOfConcentration-1.0.0" ||
                 catchment.Value.RunOffDetails.Typeid == "autodesk.aec.water:runoffDetails.scs-1.0.0" ||
                 catchment.Value.RunOffDetails.Typeid == "autodesk.aec.water:runoffDetails.sbuh-1.0.0"))
        .ToList();

    if (inflows.Count == 0)
    {
      return;
    }

    // The transaction stays open through the loop below, because the flow paths are read from the
    // catchment objects it opened.
    using var tx = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
    var catchments = GetCatchmentsUsingTR55(inflows, tx);

    if (catchments.Count == 0)
    {
      return;
    }

    // Created only after both empty checks, so an export with no TR55 catchment leaves no empty
    // sheet behind.
    var worksheet = _wb.AddWorksheet(Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS);

    // Headers carry unit symbols from the map. The last two columns both use the TravelTime unit,
    // because the cumulative value is a sum of segment travel times.
    var headers = new List<string>{
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_NAME,
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SEGMENT,
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_FLOW_TYPE,
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_LENGTH+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["Length"])+")",
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SLOPE+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["Slope"])+")",
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_RAINFALL+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["Rainfall2yr24hr"])+")",
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SURFACE_TYPE,
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_ROUGHNESS,
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CROSS_SECTION_AREA+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["CrossSectionArea"])+")",
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_WETTED_PERIMETER+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["WettedPerimeter"])+")",
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_VELOCITY+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["Velocity"])+")",
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_TIME+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["TravelTime"])+")",
        Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CUMULATIVE_TIME+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["TravelTime"])+")"
    };

    var dataRows = new List<List<object>>();

    foreach (var catchment in catchments)
    {
      if (catchment == null)
      {
        continue;
      }

      // Segments are visited in index order so the running total builds up along the flow path.
      var count = catchment.FlowPath.FlowSegmentCount;
      // Reset for each catchment, so cumulative time restarts at zero on each new flow path.
      double updatedTime = 0;
      for (int index = 0; index < count; index++)
      {
        var flowSegment = catchment.FlowPath.GetFlowSegmentAt(index);
        // Only segments with a calculated travel time add to the total. Travel times 10, not
        // calculated, 5 give cumulative values 10, 10, 15, and the middle row shows blank time
        // cells.
        updatedTime += flowSegment.IsTravelTimeCalculated ? flowSegment.TravelTime : 0;
        var flowSegmentData = GetTOCFlowSegmentsData(flowSegment, catchment.Name, updatedTime);
        dataRows.Add(flowSegmentData);
      }
    }

    WriteTableToWorksheet(worksheet, headers, dataRows);
  }

  /// <summary>
  /// Builds one row in header order. Fields that don't apply to the segment's flow type are written
  /// as empty strings so the cell stays blank, and the others are converted into the map's units.
  /// </summary>
  private List<object> GetTOCFlowSegmentsData(FlowSegment flowSegment, string catchmentName, double cumulativeTime)
  {
    // Sheet segments fill rainfall, shallow segments fill surface type, and channel segments fill
    // area and wetted perimeter. Roughness is filled for every type except shallow, and velocity
    // is filled for shallow and channel segments whose travel time is calculated. A zero slope is
    // written as 0 without conversion. Velocity passes through ConvertValueToMetres before the
    // Velocity unit.
    return
    [
        catchmentName,
        flowSegment.Index,
        FlowType(flowSegment.FlowType),
        DrainageSiteUnitMap.ConvertToTargetUnit(flowSegment.Length, _dimensionsMap["Length"]),
        flowSegment.Slope != 0 ? DrainageSiteUnitMap.ConvertToTargetUnit(flowSegment.Slope, _dimensionsMap["Slope"]) : 0,
        flowSegment.FlowType == TR55FlowSegmentType.Sheet ? DrainageSiteUnitMap.ConvertToTargetUnit(flowSegment.Rainfall2yr24hr, _dimensionsMap["Rainfall2yr24hr"]) : string.Empty,
        flowSegment.FlowType == TR55FlowSegmentType.Shallow ? SurfaceType(flowSegment.SurfaceType) : string.Empty,
        flowSegment.FlowType != TR55FlowSegmentType.Shallow ? flowSegment.ManningRoughness : string.Empty,
        flowSegment.FlowType == TR55FlowSegmentType.Channel ? DrainageSiteUnitMap.ConvertToTargetUnit(flowSegment.CrossSectionArea, _dimensionsMap["CrossSectionArea"]) : string.Empty,
        flowSegment.FlowType == TR55FlowSegmentType.Channel ? DrainageSiteUnitMap.ConvertToTargetUnit(flowSegment.WettedPerimeter, _dimensionsMap["WettedPerimeter"]) : string.Empty,
        flowSegment.FlowType != TR55FlowSegmentType.Sheet && flowSegment.IsTravelTimeCalculated ? DrainageSiteUnitMap.ConvertToTargetUnit(UnitConversion.ConvertValueToMetres(flowSegment.Velocity), _dimensionsMap["Velocity"]) : string.Empty,
        flowSegment.IsTravelTimeCalculated ? DrainageSiteUnitMap.ConvertToTargetUnit(flowSegment.TravelTime, _dimensionsMap["TravelTime"]) : string.Empty,
        flowSegment.IsTravelTimeCalculated ? DrainageSiteUnitMap.ConvertToTargetUnit(cumulativeTime, _dimensionsMap["TravelTime"]) : string.Empty
    ];
  }

  /// <summary>
  /// Turns the flow type into its localized label; a value not listed gives an empty cell.
  /// </summary>
  private static string FlowType(TR55FlowSegmentType flowType_)
  {
    return flowType_ switch
    {
      TR55FlowSegmentType.Sheet => Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SHEET,
      TR55FlowSegmentType.Shallow => Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SHALLOW_CONCENTRATED,
      TR55FlowSegmentType.Channel => Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CHANNEL,
      _ => string.Empty,
    };
  }

  /// <summary>
  /// Turns the shallow-flow surface into its localized label; a value not listed gives an empty
  /// cell.
  /// </summary>
  private static string SurfaceType(ShallowFlowSurfaceType surfaceType_)
  {
    return surfaceType_ switch
    {
      ShallowFlowSurfaceType.Unpaved => Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_UNPAVED,
      ShallowFlowSurfaceType.Paved => Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_PAVED,
      ShallowFlowSurfaceType.ShortGrass => Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_SHORT_GRASS,
      ShallowFlowSurfaceType.CultivatedStraight => Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_CULTIVATED_STRAIGHT,
      ShallowFlowSurfaceType.Woodland => Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_WOODLAND,
      ShallowFlowSurfaceType.NearlyBare => Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_NEARLY_BARE,
      ShallowFlowSurfaceType.GrassedWaterway => Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_GRASSED_WATERWAY,
      ShallowFlowSurfaceType.ForestHeavyLitter => Resources.EXPORT_INFLOWS_TOC_FLOW_SEGMENTS_FOREST_HEAVY_LITTER,
      _ => string.Empty,
    };
  }

  /// <summary>
  /// Writes one row per catchment inflow whose runoff details are time-of-concentration. Each row
  /// shows area, the summer runoff coefficient, the drawing catchment's method label and the stored
  /// time of concentration.
  /// </summary>
  public void AddTimeAreaRunoff()
  {
    var timeAreaInflows = _ds.Inflows
      .Where(kvp => kvp.Value.WaterInflow is Autodesk_aec_water_component_catchment_1_0_1_infoObj catchment &&
              catchment.Value.RunOffDetails is Autodesk_aec_water_runoffDetails_timeOfConcentration_1_0_0_infoObj)
      .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

    if (timeAreaInflows.Count == 0) return;

    var worksheetName = Resources.TIME_AREA_RUNOFF;
    var worksheet = _wb.AddWorksheet(worksheetName);

    // Looked up once for all rows; it holds an entry for every inflow in timeAreaInflows, so
    // indexing by inflow.Id below finds each one.
    var tocMethodList = GetTimeOfConcentrationMethods(timeAreaInflows);

    // The ?? fallbacks put an empty header cell in place of a missing resource string.
    var headers = new List<string>
    {
        Resources.NAME ?? "",
        Resources.REFERENCE_OBJECT ?? "",
        Resources.AREA + " (" + DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["area"]) + ")",
        Resources.RUNOFF_COEFFICIENT ?? "",
        Resources.TIME_OF_CONCENTRATION_METHOD ?? "",
        Resources.TIME_OF_CONCENTRATION + " (" + DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["timeOfConcentration"]) + ")"
    };

    // Collect data rows
    var dataRows = timeAreaInflows.Values.Select(inflow =>
    {
      // These casts repeat the type patterns of the filter above, so they hold for every selected
      // inflow.
      var i = (Autodesk_aec_water_component_catchment_1_0_1_infoObj)inflow.WaterInflow;
      var timeOfConcentrationDetails = (Autodesk_aec_water_runoffDetails_timeOfConcentration_1_0_0_infoObj)i.Value.RunOffDetails;
      // The reference column is the name of the destination node, found in the payload by GUID,
      // and is blank when the lookup returns null.
      return new List<object>
      {
            i.Value.Name,
            APSDrainageSystemReader.GetNodeNameByGuid(_ds, i.Value.DestinationReference.ObjectId.Id) ?? string.Empty,
            DrainageSiteUnitMap.ConvertToTargetUnit(i.Value.Area, _dimensionsMap["area"]),
            timeOfConcentrationDetails.Value.SummerRunoffCoefficient,
            tocMethodList[inflow.Id],
            DrainageSiteUnitMap.ConvertToTargetUnit(timeOfConcentrationDetails.Value.TimeOfConcentration, _dimensionsMap["timeOfConcentration"])
      };
    }).ToList();

    WriteTableToWorksheet(worksheet, headers, dataRows);
  }

  /// <summary>
  /// Writes one row per catchment inflow with SCS runoff details. The first six columns match the
  /// SBUH sheet, and hydrograph shape and initial abstraction settings follow.
  /// </summary>
  public void AddSCSRunoff()
  {
    var scsInflows = _ds.Inflows
        .Where(kvp => kvp.Value.WaterInflow is Autodesk_aec_water_component_catchment_1_0_1_infoObj catchment &&
                catchment.Value.RunOffDetails is Autodesk_aec_water_runoffDetails_scs_1_0_0_infoObj)
        .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

    if (scsInflows.Count == 0)
      return;

    var worksheetName = Resources.SCS_RUNOFF;
    var worksheet = _wb.AddWorksheet(worksheetName);

    // Reads each catchment's method from the drawing before rows are built; every selected inflow
    // gets an entry, even an empty one.
    var tocMethodList = GetTimeOfConcentrationMethods(scsInflows);

    var headers = new List<string>
    {
        Resources.NAME,
        Resources.REFERENCE_OBJECT,
        Resources.AREA+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["area"])+")",
        Resources.CURVE_NUMBER,
        Resources.TIME_OF_CONCENTRATION_METHOD,
        Resources.TIME_OF_CONCENTRATION+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["timeOfConcentration"])+")",
        Resources.SHAPE_TYPE,
        Resources.SHAPE_FACTOR,
        Resources.INITIAL_ABSTRACTION_TYPE,
        Resources.INITIAL_ABSTRACTION_DEPTH+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["initAbstractionDepth"])+")",
        Resources.INITIAL_ABSTRACTION_FRACTION
    };

    // Collect data rows
    var dataRows = scsInflows.Values.Select(inflow =>
    {
      var i = (Autodesk_aec_water_component_catchment_1_0_1_infoObj)inflow.WaterInflow;
      var scsDetails = (Autodesk_aec_water_runoffDetails_scs_1_0_0_infoObj)i.Value.RunOffDetails;

      // The curve number column reads PreviousCurveNumber. Shape type shows the curvilinear label
      // for CURVILINEAR and the triangular label for any other value; abstraction type shows the
      // depth label for DEPTH and the fraction label otherwise. A depth or fraction of exactly 0
      // is left blank, so only nonzero values appear.
      return new List<object>
      {
            i.Value.Name,
            APSDrainageSystemReader.GetNodeNameByGuid(_ds, i.Value.DestinationReference.ObjectId.Id) ?? string.Empty,
            DrainageSiteUnitMap.ConvertToTargetUnit(i.Value.Area, _dimensionsMap["area"]),
            scsDetails.Value.PreviousCurveNumber,
            tocMethodList[inflow.Id],
            DrainageSiteUnitMap.ConvertToTargetUnit(scsDetails.Value.TimeOfConcentration, _dimensionsMap["timeOfConcentration"]),
            scsDetails.Value.ShapeType == Autodesk_aec_water_runoffDetails_scs_1_0_0ShapeType.CURVILINEAR ? Resources.SHAPE_TYPE_CURVILINEAR : Resources.SHAPE_TYPE_TRIANGULAR,
            scsDetails.Value.ShapeFactor,
            scsDetails.Value.InitAbstractionType == Autodesk_aec_water_runoffDetails_scs_1_0_0InitAbstractionType.DEPTH ? Resources.INITIAL_ABSTRACTION_DEPTH_TYPE : Resources.INITIAL_ABSTRACTION_FRACTION_TYPE,
            scsDetails.Value.InitAbstractionDepth == 0 ? string.Empty : DrainageSiteUnitMap.ConvertToTargetUnit(scsDetails.Value.InitAbstractionDepth, _dimensionsMap["initAbstractionDepth"]),
            scsDetails.Value.InitAbstractionFraction == 0 ? string.Empty: scsDetails.Value.InitAbstractionFraction
      };
    }).ToList();

    WriteTableToWorksheet(worksheet, headers, dataRows);
  }

  /// <summary>
  /// Writes one row per catchment inflow with SBUH runoff details, using the same six columns and
  /// lookups as the start of the SCS sheet.
  /// </summary>
  public void AddSBUHRunoff()
  {
    var sbuhInflows = _ds.Inflows
        .Where(kvp => kvp.Value.WaterInflow is Autodesk_aec_water_component_catchment_1_0_1_infoObj catchment &&
                catchment.Value.RunOffDetails is Autodesk_aec_water_runoffDetails_sbuh_1_0_0_infoObj)
        .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

    if (sbuhInflows.Count == 0)
      return;

    var worksheetName = Resources.SBUH_RUNOFF;
    var worksheet = _wb.AddWorksheet(worksheetName);

    var tocMethodList = GetTimeOfConcentrationMethods(sbuhInflows);

    var headers = new List<string>
    {
        Resources.NAME,
        Resources.REFERENCE_OBJECT,
        Resources.AREA+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["area"])+")",
        Resources.CURVE_NUMBER,
        Resources.TIME_OF_CONCENTRATION_METHOD,
        Resources.TIME_OF_CONCENTRATION+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["timeOfConcentration"])+")"
    };

    // Collect data rows
    var dataRows = sbuhInflows.Values.Select(inflow =>
    {
      var i = (Autodesk_aec_water_component_catchment_1_0_1_infoObj)inflow.WaterInflow;
      var sbuhDetails = (Autodesk_aec_water_runoffDetails_sbuh_1_0_0_infoObj)i.Value.RunOffDetails;
      return new List<object>
      {
            i.Value.Name,
            APSDrainageSystemReader.GetNodeNameByGuid(_ds, i.Value.DestinationReference.ObjectId.Id) ?? string.Empty,
            DrainageSiteUnitMap.ConvertToTargetUnit(i.Value.Area, _dimensionsMap["area"]),
            sbuhDetails.Value.PreviousCurveNumber,
            tocMethodList[inflow.Id],
            DrainageSiteUnitMap.ConvertToTargetUnit(sbuhDetails.Value.TimeOfConcentration, _dimensionsMap["timeOfConcentration"]),
      };
    }).ToList();

    WriteTableToWorksheet(worksheet, headers, dataRows);
  }

  /// <summary>
  /// Writes one SWMM row per catchment inflow whose runoff details carry the SWMM type id.
  /// </summary>
  public void AddSwmmRunoff()
  {
    // Keeps the inner catchment value rather than its info wrapper, because GetSwmmInflowData
    // takes that inner type.
    var swmmInflowsRunoffDetails = _ds.Inflows.Values
        .Select(i => i.WaterInflow as Autodesk_aec_water_component_catchment_1_0_1_infoObj)
        .Where(c => c != null && c.Value.RunOffDetails.Typeid == "autodesk.aec.water:runoffDetails.swmm-1.0.0")
        .Select(c => c?.Value)
        .ToList();

    if (swmmInflowsRunoffDetails.Count == 0)
      return;

    // The infiltration-rate header unit is picked from the drawing unit type: meters gives the
    // meter-per-hour label, and any other unit gives the inch-per-hour label.
    var velocityUnits = UnitConversion.GetDrawingUnit() == Settings.DrawingUnitType.Meters
        ? Resources.SPEED_UNIT_METERPERHOUR
        : Resources.SPEED_UNIT_INCHPERHOUR;

    var worksheet = _wb.AddWorksheet(Resources.EXPORT_INFLOWS_SWMM_HEADER);

    // Columns follow the row built by GetSwmmInflowData one for one. The impervious and pervious
    // area columns reuse the "area" unit because those values are derived from the converted area.
    var headers = new List<string>{
      Resources.NAME,
      Resources.REFERENCE_OBJECT,
      Resources.AREA+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["area"])+")",
      Resources.EXPORT_INFLOWS_SWMM_PERCENT_IMPERVIOUS+" (%)",
      Resources.EXPORT_INFLOWS_SWMM_AVERAGE_SLOPE+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["averageSlope"])+")",
      Resources.EXPORT_INFLOWS_SWMM_EQUIVALENT_WIDTH+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["equivalentWidth"])+")",
      Resources.EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING,
      Resources.EXPORT_INFLOWS_SWMM_ROUTING_PERCENTAGE+" (%)",
      Resources.EXPORT_INFLOWS_SWMM_IMPERVIOUS_AREA+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["area"])+")",
      Resources.EXPORT_INFLOWS_SWMM_IMPERVIOUS_DEPRESSION_STORAGE_DEPTH+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["imperviousDepressionDepth"])+")",
      Resources.EXPORT_INFLOWS_SWMM_IMPERVIOUS_MANNING,
      Resources.EXPORT_INFLOWS_SWMM_IMPERVIOUS_NO_DEPRESSION+" (%)",
      Resources.EXPORT_INFLOWS_SWMM_PERVIOUS_AREA+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["area"])+")",
      Resources.EXPORT_INFLOWS_SWMM_PERVIOUS_DEPRESSION_STORAGE_DEPTH+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["perviousDepressionDepth"])+")",
      Resources.EXPORT_INFLOWS_SWMM_PERVIOUS_MANNING,
      Resources.EXPORT_INFLOWS_SWMM_INFILTRATION_METHOD,
      Resources.EXPORT_INFLOWS_SWMM_SUB_METHOD,
      Resources.EXPORT_INFLOWS_SWMM_MAX_INFILTRATION_RATE+" ("+ velocityUnits+ ")",
      Resources.EXPORT_INFLOWS_SWMM_MIN_INFILTRATION_RATE+" ("+ velocityUnits+ ")",
      Resources.EXPORT_INFLOWS_SWMM_MAX_INFILTRATION_VOLUME+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["maxInfiltrationVolume"])+")",
      Resources.EXPORT_INFLOWS_SWMM_DECAY_CONSTANT,
      Resources.EXPORT_INFLOWS_SWMM_HORTON_DRYING_TIME+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["hortonDryingTime"])+")",
      Resources.EXPORT_INFLOWS_SWMM_SUCTION_HEAD+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["suctionHead"])+")",
      Resources.EXPORT_INFLOWS_SWMM_CONDUCTIVITY,
      Resources.EXPORT_INFLOWS_SWMM_INITIAL_DEFICIT,
      Resources.EXPORT_INFLOWS_SWMM_COMPOSITE_CURVE_NUMBER,
      Resources.EXPORT_INFLOWS_SWMM_SCS_DRYING_TIME+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["scsDryingTime"])+")"
    };

    // Collect data rows
    var dataRows = new List<List<object>>();
    // One row per catchment, in payload order.
    foreach (var catchment in swmmInflowsRunoffDetails)
    {
      if (catchment == null)
        continue;

      var swmmInflowsRunoffDetail = GetSwmmInflowData(catchment, _ds);
      dataRows.Add(swmmInflowsRunoffDetail);
    }

    WriteTableToWorksheet(worksheet, headers, dataRows);
  }

  /// <summary>
  /// Writes one row per rational-method catchment. It opens no drawing objects, so it has no method
  /// column, and its time of concentration uses the separate rationalTimeOfConcentration unit key.
  /// </summary>
  public void AddRationalRunoff()
  {
    var rationalInflows = _ds.Inflows
        .Where(kvp => kvp.Value.WaterInflow is Autodesk_aec_water_component_catchment_1_0_1_infoObj catchment &&
                catchment.Value.RunOffDetails is Autodesk_aec_water_runoffDetails_rationalMethod_1_0_0_infoObj)
        .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

    if (rationalInflows.Count == 0)
      return;

    var worksheetName = Resources.RATIONAL_METHOD_RUNOFF;
    var worksheet = _wb.AddWorksheet(worksheetName);

    var headers = new List<string>
    {
        Resources.NAME ?? "",
        Resources.REFERENCE_OBJECT ?? "",
        Resources.AREA+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["area"])+")",
        Resources.RUNOFF_COEFFICIENT ?? "",
        Resources.TIME_OF_CONCENTRATION + " (" + DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["rationalTimeOfConcentration"]) + ")",
        Resources.RECESSION_LIMB_MULTIPLIER ?? ""
    };

    // Collect data rows
    var dataRows = rationalInflows.Values.Select(inflow =>
    {
      var i = (Autodesk_aec_water_component_catchment_1_0_1_infoObj)inflow.WaterInflow;
      var rationalDetails = (Autodesk_aec_water_runoffDetails_rationalMethod_1_0_0_infoObj)i.Value.RunOffDetails;

      return new List<object>
          {
              i.Value.Name,
              APSDrainageSystemReader.GetNodeNameByGuid(_ds, i.Value.DestinationReference.ObjectId.Id) ?? string.Empty,
              DrainageSiteUnitMap.ConvertToTargetUnit(i.Value.Area, _dimensionsMap["area"]),
              rationalDetails.Value.RunoffCoefficient,
              DrainageSiteUnitMap.ConvertToTargetUnit(rationalDetails.Value.TimeOfConcentration, _dimensionsMap["rationalTimeOfConcentration"]),
              rationalDetails.Value.RecessionLimbMultiplier
          };
    }).ToList();

    WriteTableToWorksheet(worksheet, headers, dataRows);
  }

  /// <summary>
  /// Writes one row per modified-rational catchment. It has the rational sheet's columns plus the
  /// duration of peak, which is converted with the durationOfPeak key.
  /// </summary>
  public void AddModifiedRationalRunoff()
  {
    var modifiedRationalInflows = _ds.Inflows
      .Where(kvp => kvp.Value.WaterInflow is Autodesk_aec_water_component_catchment_1_0_1_infoObj catchment &&
              catchment.Value.RunOffDetails is Autodesk_aec_water_runoffDetails_modifiedRationalMethod_1_0_0_infoObj)
      .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

    if (modifiedRationalInflows.Count == 0)
      return;

    var worksheetName = Resources.MODIFIED_RATIONAL_METHOD_RUNOFF;
    var worksheet = _wb.AddWorksheet(worksheetName);

    var headers = new List<string>
    {
        Resources.NAME ?? "",
        Resources.REFERENCE_OBJECT ?? "",
        Resources.AREA+" ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["area"])+")",
        Resources.RUNOFF_COEFFICIENT ?? "",
        Resources.TIME_OF_CONCENTRATION + " (" + DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["rationalTimeOfConcentration"]) + ")",
        Resources.RECESSION_LIMB_MULTIPLIER ?? "",
        Resources.DURATION_OF_PEAK+ " ("+DrainageSiteUnitMap.GetUnitSymbol(_dimensionsMap["durationOfPeak"])+")"
    };

    // Collect data rows
    var dataRows = modifiedRationalInflows.Values.Select(inflow =>
    {
      var i = (Autodesk_aec_water_component_catchment_1_0_1_infoObj)inflow.WaterInflow;
      var modifiedRationalDetails = (Autodesk_aec_water_runoffDetails_modifiedRationalMethod_1_0_0_infoObj)i.Value.RunOffDetails;

      return new List<object>
      {
            i.Value.Name,
            APSDrainageSystemReader.GetNodeNameByGuid(_ds, i.Value.DestinationReference.ObjectId.Id) ?? string.Empty,
            DrainageSiteUnitMap.ConvertToTargetUnit(i.Value.Area, _dimensionsMap["area"]),
            modifiedRationalDetails.Value.RunoffCoefficient,
            DrainageSiteUnitMap.ConvertToTargetUnit(modifiedRationalDetails.Value.TimeOfConcentration,_dimensionsMap["rationalTimeOfConcentration"]),
            modifiedRationalDetails.Value.RecessionLimbMultiplier,
            DrainageSiteUnitMap.ConvertToTargetUnit(modifiedRationalDetails.Value.DurationOfPeak,_dimensionsMap["durationOfPeak"])
      };
    }).ToList();

    WriteTableToWorksheet(worksheet, headers, dataRows);
  }

  /// <summary>
  /// Builds one SWMM row in header order. The impervious area is the converted area times
  /// ImperviousPercentage over 100, and the pervious area is the rest. An area of 10 target units
  /// at 35 percent gives 3.5 impervious and 6.5 pervious. Both are already in the target unit and
  /// are written without further conversion.
  /// </summary>
  private List<object> GetSwmmInflowData(Autodesk_aec_water_component_catchment_1_0_1 inflow, Autodesk_aec_water_payload_idda_drainageSystem_1_0_0 ds)
  {
    var swmm = (inflow.RunOffDetails as Autodesk_aec_water_runoffDetails_swmm_1_0_0_infoObj)?.Value;
    // The caller adds whatever comes back, so this empty list becomes a blank row.
    if (swmm == null) return [];

    // Computed variables
    double impervious = DrainageSiteUnitMap.ConvertToTargetUnit(inflow.Area, _dimensionsMap["area"]) * (swmm.ImperviousPercentage / 100.0);
    double pervious = DrainageSiteUnitMap.ConvertToTargetUnit(inflow.Area, _dimensionsMap["area"]) - impervious;

    // Unpacks the infiltration method into three typed slots, of which at most one is non-null.
    // The explicit null casts give every switch arm the same tuple type, and the row below fills
    // the Horton, Green-Ampt or SCS-CN columns only from the non-null slot.
    var (horton, greenAmpt, scs) = swmm.InfiltrationMethod switch
    {
      Autodesk_aec_water_runoffDetails_swmm_horton_1_0_0_infoObj hortonObj => (hortonObj.Value, (Autodesk_aec_water_runoffDetails_swmm_greenAmpt_1_0_0)null, (Autodesk_aec_water_runoffDetails_swmm_scsCn_1_0_0)null),
      Autodesk_aec_water_runoffDetails_swmm_greenAmpt_1_0_0_infoObj greenAmptObj => ((Autodesk_aec_water_runoffDetails_swmm_horton_1_0_0)null, greenAmptObj.Value, (Autodesk_aec_water_runoffDetails_swmm_scsCn_1_0_0)null),
      Autodesk_aec_water_runoffDetails_swmm_scsCn_1_0_0_infoObj scsCnObj => ((Autodesk_aec_water_runoffDetails_swmm_horton_1_0_0)null, (Autodesk_aec_water_runoffDetails_swmm_greenAmpt_1_0_0)null, scsCnObj.Value),
      _ => ((Autodesk_aec_water_runoffDetails_swmm_horton_1_0_0)null, (Autodesk_aec_water_runoffDetails_swmm_greenAmpt_1_0_0)null, (Autodesk_aec_water_runoffDetails_swmm_scsCn_1_0_0)null)
    };

    // Horton rates go through ConvertValueToInchesPerHour instead of a map entry; every other
    // dimensioned value uses the map key named in its header.
    return
    [
        inflow.Name,
        APSDrainageSystemReader.GetNodeNameByGuid(ds, inflow.DestinationReference.ObjectId.Id),
        DrainageSiteUnitMap.ConvertToTargetUnit(inflow.Area, _dimensionsMap["area"]),
        swmm.ImperviousPercentage,
        DrainageSiteUnitMap.ConvertToTargetUnit(swmm.AverageSlope, _dimensionsMap["averageSlope"]),
        DrainageSiteUnitMap.ConvertToTargetUnit(swmm.EquivalentWidth, _dimensionsMap["equivalentWidth"]),
        InternalRouting(swmm.InternalRouting),
        swmm.RoutingPercentage,
        impervious,
        DrainageSiteUnitMap.ConvertToTargetUnit(swmm.ImperviousDepressionDepth, _dimensionsMap["imperviousDepressionDepth"]),
        swmm.ImperviousManningsRoughness,
        swmm.ImperviousNoDepression,
        pervious,
        DrainageSiteUnitMap.ConvertToTargetUnit(swmm.PerviousDepressionDepth, _dimensionsMap["perviousDepressionDepth"]),
        swmm.PerviousManningsRoughness,
        InfiltrationMethod(swmm.InfiltrationMethod),
        IsModified(swmm.InfiltrationMethod),
        horton is not null ? UnitConversion.ConvertValueToInchesPerHour(horton.MaxInfiltrationRate) : string.Empty,
        horton is not null ? UnitConversion.ConvertValueToInchesPerHour(horton.MinInfiltrationRate) : string.Empty,
        horton is not null ? DrainageSiteUnitMap.ConvertToTargetUnit(horton.MaxInfiltrationVolume, _dimensionsMap["maxInfiltrationVolume"]) : string.Empty,
        horton is not null ? horton.DecayConstant : string.Empty,
        horton is not null ? DrainageSiteUnitMap.ConvertToTargetUnit(horton.DryingTime, _dimensionsMap["hortonDryingTime"]) : string.Empty,
        greenAmpt is not null ? DrainageSiteUnitMap.ConvertToTargetUnit(greenAmpt.SuctionHead, _dimensionsMap["suctionHead"]) : string.Empty,
        greenAmpt is not null ? greenAmpt.Conductivity : string.Empty,
        greenAmpt is not null ? greenAmpt.InitDeficit : string.Empty,
        scs is not null ? scs.CurveNumber : string.Empty,
        scs is not null ? DrainageSiteUnitMap.ConvertToTargetUnit(scs.DryingTime, _dimensionsMap["scsDryingTime"]): string.Empty
    ];
  }

  /// <summary>
  /// Turns the routing option into its localized label; a value not listed gives an empty cell.
  /// </summary>
  private static string InternalRouting(Autodesk_aec_water_runoffDetails_swmm_1_0_0InternalRouting internalRouting_)
  {
    return internalRouting_ switch
    {
      Autodesk_aec_water_runoffDetails_swmm_1_0_0InternalRouting.DIRECT => Resources.EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING_DIRECT,
      Autodesk_aec_water_runoffDetails_swmm_1_0_0InternalRouting.TO_PERVIOUS => Resources.EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING_TO_PERVIOUS,
      Autodesk_aec_water_runoffDetails_swmm_1_0_0InternalRouting.TO_IMPERVIOUS => Resources.EXPORT_INFLOWS_SWMM_INTERNAL_ROUTING_TO_IMPERVIOUS,
      _ => string.Empty,
    };
  }

  /// <summary>
  /// Labels the infiltration method by its runtime type; null or any other type matches no pattern
  /// and gives an empty string.
  /// </summary>
  private static string InfiltrationMethod(InfiltrationMethod_infoObj_base infiltrationMethod_)
  {
    return infiltrationMethod_ switch
    {
      Autodesk_aec_water_runoffDetails_swmm_horton_1_0_0_infoObj => Resources.EXPORT_INFLOWS_SWMM_INFILTRATION_HORTON,
      Autodesk_aec_water_runoffDetails_swmm_greenAmpt_1_0_0_infoObj => Resources.EXPORT_INFLOWS_SWMM_INFILTRATION_GREEN_AMPT,
      Autodesk_aec_water_runoffDetails_swmm_scsCn_1_0_0_infoObj => Resources.EXPORT_INFLOWS_SWMM_INFILTRATION_SCS_CN,
      _ => string.Empty,
    };
  }

  /// <summary>
  /// The modified label goes only to a Horton or Green-Ampt method with IsModified set. SCS-CN,
  /// unmodified methods and any other value, including null, get the standard label.
  /// </summary>
  private static string IsModified(InfiltrationMethod_infoObj_base infiltrationMethod)
  {
    return infiltrationMethod switch
    {
      Autodesk_aec_water_runoffDetails_swmm_horton_1_0_0_infoObj horton when horton.Value.IsModified => Resources.EXPORT_INFLOWS_SWMM_INFILTRATION_MODIFIED,
      Autodesk_aec_water_runoffDetails_swmm_greenAmpt_1_0_0_infoObj greenAmpt when greenAmpt.Value.IsModified => Resources.EXPORT_INFLOWS_SWMM_INFILTRATION_MODIFIED,
      _ => Resources.EXPORT_INFLOWS_SWMM_INFILTRATION_STANDARD,
    };
  }

  /// <summary>
  /// Column-width limits that WriteTableToWorksheet passes to the formatter for every sheet this
  /// class writes.
  /// </summary>
  private static readonly int MIN_COL_WIDTH = 20;
  private static readonly int MAX_COL_WIDTH = 40;
  private static readonly int MAX_COL_WIDTH_CHECK = 1;
}
