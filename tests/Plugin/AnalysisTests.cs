/*
 * Drives the drainage analysis command and the callbacks its web page makes, through a base class
 * that loads the plug-in and opens a fresh network drawing for each test. A command picks pipe 200
 * and opens the palette. Js then plays the page's calls: reading input, validating, creating and
 * cancelling an analysis, applying a run to the drawing, and exporting results and reports to
 * workbooks. Events pushed to the page and waypoints reached are read afterwards to check what
 * happened.
 */
using Autodesk.Civil.DatabaseServices;
using System.IO;
using ClosedXML.Excel;
using Newtonsoft.Json;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.Mgd;
using Autodesk.Civil.Internal;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Plugin;

public class AnalysisTests : Plugin
{
    [Fact]
    public void The_command_reads_the_picked_network_into_the_palette_and_an_edit_is_pushed()
    {
        Command("BelretecDrainageAnalysis", "200");

        var palette = Assert.Single(HtmlPaletteSet.Instances);
        Assert.True(palette.Visible);
        Assert.EndsWith("web-ui/drainage-analysis/index.html", palette.Uri.AbsolutePath);
        Assert.True(Get<Pipe>("200").IsHighlighted);
        // Names are sorted because the check is on which connections the picked network holds, not
        // on their order.
        Assert.Equal(["200", "201", "202", "400"], ((JObject)Js("GetAnalysisInput")["retValue"]["$value"]["drainageSystems"]["network1guid"]["connections"]).Properties().Select(p => p.Name).OrderBy(n => n));

        // The page opens a pipe's properties; the host's editor changes its diameter.
        Answer("InnerDiameterOrWidth=0.6", "");
        Assert.Equal(0, (int)Js("OpenObjectProperties", "\"201\"")["retCode"]);
        // Exactly one model update reaches the page after the edit.
        Assert.Single(Events("updateModel"));

        Js("CloseWindow");
        Assert.Empty(HtmlPaletteSet.Instances);
        Assert.False(Get<Pipe>("200").IsHighlighted);
    }

    [Fact]
    public void A_channel_whose_slopes_are_invalid_and_the_runoff_methods_are_given_to_the_page()
    {
        var drawing = JObject.Parse(File.ReadAllText(Path.Combine(Here(), "../Model/network.json")));
        var channel = drawing["objects"].Single(o => (string)o["type"] == "Channel");
        // The copy marks the channel's slopes invalid and repeats its first longitudinal slope. It
        // is then written to a temp file and opened in place of the usual drawing.
        channel["IsLongitudinalSlopesValid"] = false;
        ((JArray)channel["LongitudinalSlopes"]).Add(channel["LongitudinalSlopes"][0]);
        var file = Path.GetTempFileName();
        File.WriteAllText(file, drawing.ToString());
        Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(file);
        Command("BelretecDrainageAnalysis", "200");

        // Channel 400 (C-1) comes back as invalid; the result is compared as compact JSON.
        Assert.Equal("""[{"id":"400","name":"C-1"}]""", Js("GetInvalidChannels")["retValue"].ToString(Formatting.None));
        Assert.All(Js("GetRunoffMethodology")["retValue"]["inflows"], inflow => Assert.EndsWith("rationalMethod-1.0.0", (string)inflow["runoffMethod"]));
    }

    [Fact]
    public void The_picked_network_is_validated_analysed_and_its_levels_applied_to_the_drawing()
    {
        Command("BelretecDrainageAnalysis", "200");
        Rainfall();

        var validation = Js("ValidateSite", "{}");
        Assert.Equal("SUCCEEDED", (string)validation["retValue"]["status"]);
        Assert.Equal(["""{"isDataUploaded":true}"""], Events("validationRequestStatus"));

        // The validation's id is what CreateAnalysis takes.
        var analysis = Js("CreateAnalysis", validation["retValue"]["id"]);
        Assert.Contains("\"SUCCEEDED\"", Events("analysisStatus").Last());
        // The first run is handed back as the page would hand it. Applying it writes its upstream
        // HGL to pipe 200 and its energy grade line to structure 101.
        var run = analysis["retValue"]["results"]["$value"]["results.analysisRuns"][0];
        Assert.Equal(0, (int)Js("ApplyAnalysisResult", run)["retCode"]);

        Assert.Equal((double)run["connectionSummaryResults"]["200"]["water.resultSummaries.connection"]["$value"]["hydraulicGradeLineUpstream"],
            Get<Pipe>("200").HydraulicGradeLineUp);
        Assert.Equal((double)run["structureSummaryResults"]["101"]["water.resultSummaries.structure"]["$value"]["energyGradeLine"],
            Get<Structure>("101").EnergyGradeLine);
        Assert.Contains(AdpWaypoint.Reached, w => w.Name.EndsWith("ApplyResults"));
    }

    [Fact]
    public void A_cancelled_analysis_reports_cancellation()
    {
        Command("BelretecDrainageAnalysis", "200");
        Rainfall();
        var validationId = Js("ValidateSite", "{}")["retValue"]["id"];

        // Soon fires on a Windows Forms timer on this thread, so the cancel runs only while
        // CreateAnalysis keeps the message loop turning.
        Soon(() => Js("CancelAnalysis"));
        Assert.Equal((int)IPCCode.ANALYSIS_CANCELLED, (int)Js("CreateAnalysis", validationId)["retCode"]);

        // The page reads the rainfall library while the analysis runs: a cancel still reaches it.
        Soon(() => { Js("RainfallManagerApi", """{"operationName":"GetRainfallSets","payload":null}"""); Js("CancelAnalysis"); });
        Assert.Equal((int)IPCCode.ANALYSIS_CANCELLED, (int)Js("CreateAnalysis", validationId)["retCode"]);
    }

    [Fact]
    public void An_unreachable_service_fails_the_validation_and_its_log_is_saved()
    {
        Command("BelretecDrainageAnalysis", "200");
        // The service host is pointed at a port where no service answers, so validation fails with
        // NETWORK_OFFLINE.
        SetHost("http://127.0.0.1:1");

        Assert.Equal((int)IPCCode.NETWORK_OFFLINE, (int)Js("ValidateSite", "{}")["retCode"]);

        var log = Path.GetTempFileName();
        // The temp file is deleted so the log can exist only if the save writes it; its path
        // answers the save prompt.
        File.Delete(log);
        Answer(log);
        Assert.True((bool)Js("SaveFailedAnalysis")["retValue"]);
        Assert.Equal((int)IPCCode.NETWORK_OFFLINE, (int)JObject.Parse(File.ReadAllText(log))["errorCode"]);
    }

    /// <summary>
    /// One event's export data, holding only a connections table, shared by both export tests.
    /// </summary>
    private const string Results = """
        {"rainfallEventInfo":{"rainfallLabel":"Design storms","eventLabel":"10 year","rainfallEventId":"EV-1","rainfallId":"SET-1","eventId":"EV-1"},
         "connections":{"name":"Connections","result":[{"name":"P-1","upstreamHydraulicGradeLine":8.1}],
          "settings":{"orderedFields":["name","upstreamHydraulicGradeLine"]},"columnHeaders":{"name":"Name","upstreamHydraulicGradeLine":"HGL up"}}}
        """;

    [Fact]
    public void Results_are_exported_to_the_workbook_the_user_names()
    {
        // A fresh GUID name means no workbook is there before the export.
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
        Answer(file);
        Js("ExportResults", Results);

        using var workbook = new XLWorkbook(file);
        Assert.Equal("P-1|8.1", string.Join("|", workbook.Worksheet("Connections").Row(2).CellsUsed().Select(c => c.GetFormattedString())));
    }

    [Fact]
    public void The_report_holds_a_workbook_for_each_event_with_criteria_input_and_results()
    {
        Command("BelretecDrainageAnalysis", "200");
        Rainfall();
        var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        // JsonConvert.ToString quotes and escapes the folder path so the request stays valid JSON.
        var export = Js("ExportReport", $$"""{"exportPaths":{"folderPath":{{JsonConvert.ToString(folder)}},"folderName":"Report"},"resultExportData":[{{Results}}]}""");

        Assert.True((bool)export["retValue"]["success"]);
        // The workbook name joins a network part with the rainfall and event labels of the Results
        // event.
        using var workbook = new XLWorkbook(Path.Combine(folder, "Report", "network_Design storms_10 year.xlsx"));
        Assert.Equal(["Analysis Criteria", "Rational Method Runoff", "Input Connections"], workbook.Worksheets.Take(3).Select(s => s.Name));
    }
}
