/*
 * Checks that an analysis reply saved as JSON is read with a unit map aimed at the drawing's
 * elevation unit, and with labels for the rainfall ids it names. The drawing, its elevation unit
 * and one rainfall set are set up before the reply is read, so the map and labels reflect them.
 */
using System.IO;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.IDDA.Data.Result;
using Autodesk.Civil.Settings;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Model;

public class ResultTests : Network
{
    // As the analysis service's caller reads the results it fetched.
    private static ApsAnalysisResult Deserialize(string json) => JsonConvert.DeserializeObject<ApsAnalysisResult>(json,
        new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, Converters = { new ErrorConverter() } });

    [Fact]
    public void Results_are_read_with_the_drawing_units_and_rainfall_labels()
    {
        Read();
        CivilApplication.ActiveDocument.Settings.PipeSettings.Elevation.Unit.Value = LinearUnitType.Foot;
        Rainfall("CreateRainfallSets", $"[{IdfSet("I", "SI", 80)}]");

        var result = Deserialize(File.ReadAllText(Path.Combine(Here(), "results.json")));

        var run = result.Results.Value.ResultsAnalysisRuns.Single();
        Assert.Equal(8.21, run.ConnectionSummaryResults["200"].WaterResultSummariesConnection.Value.HydraulicGradeLineUpstream);
        Assert.Equal(8.3, run.StructureSummaryResults["100"].WaterResultSummariesStructure.Value.EnergyGradeLine);
        // The numbers keep the reply's values (8.21 stays 8.21). Only the map, keyed by schema
        // component and then by property, records Meter as the original unit and Foot, the
        // elevation unit set above, as the target.
        var map = JObject.FromObject(result)["$targetUnitWithPrecision"]["autodesk.aec.water:component.resultSummaries.connection-1.0.0"]["hydraulicGradeLineUpstream"];
        Assert.Equal(("Foot", "Meter", "Length"), ((string)map["targetUnit"], (string)map["originalUnit"], (string)map["unitDimension"]));
        Assert.Equal(("IDF I", "10 year"), (result.LabelsMap.Rainfalls["I"].RainfallLabel, result.LabelsMap.Rainfalls["I"].RainfallEvents["SI"]));
    }
}
