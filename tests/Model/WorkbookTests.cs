/*
 * Checks the Excel output built from analysis results. One test makes a results workbook with one
 * sheet per table. Another makes an event report that holds criteria, input data and results
 * sheets in one workbook, in the order they are exported. Results() supplies the same tables to
 * both, and Row flattens a sheet row so a whole row is compared as one string. The report test
 * reads the network and selects a rainfall before turning the drawing into the service payload
 * that the criteria and input sheets are written from.
 */
using System.IO;
using Autodesk.Civil.IDDA.API;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.IDDA.Data.Result.Exporters;
using ClosedXML.Excel;
using Xunit;
using static Autodesk.Civil.IDDA.Data.DrainageSystem.DrainageSiteUnitMap;

namespace Tests.Model;

public class WorkbookTests : Network
{
    /// <summary>
    /// There is one row per table. maxInflow is switched off in the network table's visibility
    /// model, so it must not appear. The connection's Surcharged status has a translation, and the
    /// network row takes its name cell from the totalNetwork translation.
    /// </summary>
    private static ResultExportData Results() => new ResultExportData
    {
        network = new ResultTable<NetworkResult>
        {
            name = "Network", result = [new NetworkResult { rainfallVolume = 130, maxInflow = 0.4 }],
            settings = { orderedFields = ["name", "rainfallVolume", "maxInflow"], columnVisibilityModel = { ["maxInflow"] = false } },
            columnHeaders = { ["name"] = "Name", ["rainfallVolume"] = "Rainfall volume", ["maxInflow"] = "Max inflow" }
        },
        connections = new ResultTable<ConnectionResult>
        {
            name = "Connections", result = [new ConnectionResult { name = "P-1", status = FloodStatus.Surcharged, upstreamHydraulicGradeLine = 8.21 }],
            settings = { orderedFields = ["name", "status", "upstreamHydraulicGradeLine"] },
            columnHeaders = { ["name"] = "Name", ["status"] = "Status", ["upstreamHydraulicGradeLine"] = "HGL up" }
        },
        statusTranslations = { ["Surcharged"] = "Surcharged!" },
        cellTranslations = { totalNetwork = "Whole network" }
    };

    /// <summary>
    /// Only used cells are joined, so an empty cell leaves no empty field between the bars.
    /// </summary>
    private static string Row(IXLWorksheet sheet, int row) => string.Join("|", sheet.Row(row).CellsUsed().Select(c => c.GetFormattedString()));

    [Fact]
    public void Results_workbook_holds_the_visible_columns_of_each_table()
    {
        // GetTempFileName makes an empty file; adding .xlsx gives a new path beside it for the
        // export to write.
        var file = Path.GetTempFileName() + ".xlsx";
        Results().Export(file);

        using var workbook = new XLWorkbook(file);
        Assert.Equal(["Network", "Connections"], workbook.Worksheets.Select(s => s.Name));
        // Row 1 holds the headers and row 2 the data. Max inflow is missing because it is hidden,
        // and the unnamed network row shows the translated whole-network text.
        Assert.Equal(["Name|Rainfall volume", "Whole network|130"], new[] { 1, 2 }.Select(r => Row(workbook.Worksheet("Network"), r)));
        Assert.Equal("P-1|Surcharged!|8.21", Row(workbook.Worksheet("Connections"), 2));
    }

    [Fact]
    public void Event_report_holds_analysis_criteria_input_data_and_results()
    {
        var reader = Read();
        Rainfall("CreateRainfallSets", $"[{IdfSet("I", "SI", 80)}]");
        // The selection is written before the payload is made, so the criteria carry rainfall set
        // I.
        new DrainageAnalysisAPI().WriteAnalysisSelection(["I"]);
        var input = DrainageSiteMapping.ConvertToAPSJsonPayload(reader.DS).Value;
        var file = Path.GetTempFileName() + ".xlsx";

        using (var report = new XLWorkbook())
        {
            AnalysisCriteriaExport.Export(report, input.AnalysisCriteria, new RainfallEventInfo("IDF I", "10 year", "E-I", "I", "SI"),
                InputTargetDimensionMap.GetAvailableDimensionMap(InputTargetDimensionMap.ObjectCategory.AnalysisCriteria));
            InputDataExport.Export(report, input.DrainageSystems.First().Value);
            new ResultDataExport().Export(report, Results());
            report.SaveAs(file);
        }

        using var workbook = new XLWorkbook(file);
        Assert.Equal(["Analysis Criteria", "Rational Method Runoff", "Input Connections", "Input Structures", "Input Inlets", "Input Storm Water Controls",
            "SWC Outlets", "SWC Storage", "Network", "Connections"], workbook.Worksheets.Select(s => s.Name));
        // Each row is a label and a value, with a third cell for the unit where the value has one,
        // as in the duration row.
        Assert.Equal(["Rainfall Type|IDF", "Rainfall Set|IDF I", "Return Period|10", "Duration|60|min"], new[] { 1, 2, 3, 4 }.Select(r => Row(workbook.Worksheet("Analysis Criteria"), r)));
        Assert.Equal("CA-1|MH-1|5000|0.6|15|1.5", Row(workbook.Worksheet("Rational Method Runoff"), 3));
        Assert.Equal("MH-2|Grate Inlet|On Grade|Default|2|5|600|1|0|0|P-30|50|600|900", Row(workbook.Worksheet("Input Inlets"), 2));
        Assert.Equal("P-1|Pipe|MH-1|MH-2|50|Circular|300|8|7.5|0.013|0.5|1|0", Row(workbook.Worksheet("Input Connections"), 5));
        Assert.Equal("MH-1|Undefined|Manhole|10|0|0|8|0.5|Box|2000|1000|2", Row(workbook.Worksheet("Input Structures"), 5));
        Assert.Equal("Pond-1|Out-1|P-3|Orifice|150|6.5|0.6", Row(workbook.Worksheet("SWC Outlets"), 2));
        Assert.Equal("Whole network|130", Row(workbook.Worksheet("Network"), 2));
    }

    [Fact]
    public void Feet_drawing_storm_water_controls_are_exported_in_inches_per_hour()
    {
        var input = DrainageSiteMapping.ConvertToAPSJsonPayload(Read(feet: true).DS).Value;
        using var report = new XLWorkbook();
        InputDataExport.Export(report, input.DrainageSystems.First().Value);

        var sheet = report.Worksheet("Input Storm Water Controls");
        // Column 7 holds the side infiltration rate in in/h. Both values are rounded to six places
        // so small float error from the metric conversion doesn't fail the compare.
        Assert.Equal(("Side Infiltration Rate (in/h)", 0.5, 0.2), (sheet.Cell(1, 7).GetString(), Math.Round(sheet.Cell(2, 7).GetDouble(), 6), Math.Round(sheet.Cell(2, 8).GetDouble(), 6)));
    }
}
