using Autodesk.Civil.DatabaseServices;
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
        Assert.Equal(["200", "201", "202", "400"], ((JObject)Js("GetAnalysisInput")["retValue"]["$value"]["drainageSystems"]["network1guid"]["connections"]).Properties().Select(p => p.Name).OrderBy(n => n));

        // The page opens a pipe's properties; the host's editor changes its diameter.
        Answer("InnerDiameterOrWidth=0.6", "");
        Assert.Equal(0, (int)Js("OpenObjectProperties", "201")["retCode"]);
        Assert.Single(Events("updateModel"));
    }

    [Fact]
    public void The_picked_network_is_validated_analysed_and_its_levels_applied_to_the_drawing()
    {
        Command("BelretecDrainageAnalysis", "200");
        Rainfall();

        var validation = Js("ValidateSite", "{}");
        Assert.Equal("SUCCEEDED", (string)validation["retValue"]["status"]);
        Assert.Equal(["""{"isDataUploaded":true}"""], Events("validationRequestStatus"));

        var analysis = Js("CreateAnalysis", validation["retValue"]["id"]);
        Assert.Contains("\"SUCCEEDED\"", Events("analysisStatus").Last());
        var run = analysis["retValue"]["results"]["$value"]["results.analysisRuns"][0];
        Assert.Equal(0, (int)Js("ApplyAnalysisResult", run)["retCode"]);

        Assert.Equal((double)run["connectionSummaryResults"]["200"]["water.resultSummaries.connection"]["$value"]["hydraulicGradeLineUpstream"],
            Get<Pipe>("200").HydraulicGradeLineUp);
        Assert.Equal((double)run["structureSummaryResults"]["101"]["water.resultSummaries.structure"]["$value"]["energyGradeLine"],
            Get<Structure>("101").EnergyGradeLine);
        Assert.Contains(AdpWaypoint.Reached, w => w.Name.EndsWith("ApplyResults"));
    }
}
