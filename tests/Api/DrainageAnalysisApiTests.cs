/*
 * Exercises DrainageAnalysisAPI's typed read and write calls for rainfalls, temporal patterns, the
 * analysis selection and the analysis rainfall selection, each test on its own fresh drawing. It
 * also checks that failures come back as unsuccessful results with a message. The last test saves
 * the drawing to a temporary file, switches to a new drawing, reopens the file and reads the
 * stored selection through a new API instance.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.IDDA.API;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;
using Xunit;

namespace Tests.Api;

public class DrainageAnalysisApiTests : Drawing
{
    private readonly DrainageAnalysisAPI api = new DrainageAnalysisAPI();

    /// <summary>
    /// Builds a known-rainfall set whose single event is "E"+id and whose storm guid is "S"+id,
    /// with one time-depth pair of depth 12; Set("B") gives event EB with storm SB.
    /// </summary>
    private static RainfallSetInput Set(string id) => new RainfallSetInput
    {
        id = id, rainfallLabel = "Set " + id, rainfallType = "autodesk.aec.water:rainfall.knownRainfall-1.0.0",
        rainfallEvents =
        [
            new RainfallEventInput
            {
                id = "E" + id, eventLabel = "Event " + id,
                stormDetail = new StormDetail
                {
                    useInAnalysis = true,
                    stormDetail = new Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0 { Guid = "S" + id, RunTime = 60, TimeDepths = [new() { Time = 60, Depth = 12 }] }
                }
            }
        ]
    };

    [Fact]
    public void Rainfalls_are_written_and_read()
    {
        Assert.True(api.WriteRainfalls([Set("A"), Set("B")]).Success);

        // Sets come back in the order they were written, A then B.
        Assert.Equal(["EA", "EB"], api.ReadRainfalls().Data.Select(s => s.rainfallEvents.Single().id));
    }

    [Fact]
    public void Temporal_patterns_are_written_and_read()
    {
        var pattern = new TemporalPattern { id = "P1", label = "Pattern", rainfall = Autodesk.Civil.IDDA.API.Data.RainfallManagement.Rainfall.Depth, profileType = default, timeRains = [new() { Time = 30 }] };

        Assert.True(api.WriteTemporalPatterns([pattern]).Success);

        Assert.Equal("Pattern", api.ReadTemporalPatterns().Data.Single().label);
    }

    [Fact]
    public void Analysis_selection_is_written_and_read()
    {
        api.WriteRainfalls([Set("A"), Set("B")]);

        Assert.True(api.WriteAnalysisSelection(["B"]).Success);

        var selection = api.ReadAnalysisSelection().Data.Single();
        // The selection is written by rainfall id and read back with the storm guid SB as the
        // event id, not the event id EB.
        Assert.Equal(("B", "SB"), (selection.rainfallId, selection.eventOverviews.Single().eventId));
    }

    [Fact]
    public void Analysis_rainfall_selection_is_written_and_read()
    {
        api.WriteRainfalls([Set("A")]);

        // Set A, written through WriteRainfalls, does not show up here: the analysis rainfall
        // selection reads back only what was written to it, Set B.
        Assert.True(api.WriteAnalysisRainfallSelection([Set("B")]).Success);

        Assert.Equal(["Set B"], api.ReadAnalysisRainfallSelection().Data.Select(s => s.rainfallLabel));
    }

    [Fact]
    public void Failures_come_back_as_results()
    {
        // Each call is made twice, once for Success and once for Message; an empty list and a null
        // list both give an unsuccessful result rather than an exception.
        Assert.Equal((false, "No rainfalls to write."), (api.WriteRainfalls([]).Success, api.WriteRainfalls([]).Message));
        Assert.Equal((false, "An unexpected error occurred."), (api.WriteAnalysisSelection(null).Success, api.WriteAnalysisSelection(null).Message));
    }

    [Fact]
    public void Data_written_survives_saving_and_reopening_the_drawing()
    {
        var path = Path.Combine(Path.GetTempPath(), "ApiTest.dwg");
        api.WriteAnalysisRainfallSelection([Set("A"), Set("B")]);
        api.WriteAnalysisSelection(["A"]);
        // The reopened drawing can only hold what SaveAs wrote here, so the read below checks the
        // stored data and not values left in memory.
        HostApplicationServices.WorkingDatabase.SaveAs(path);

        NewDrawing();
        Application.DocumentManager.Open(path);

        var set = new DrainageAnalysisAPI().ReadAnalysisRainfallSelection().Data.Single();
        var storm = (Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0)set.rainfallEvents.Single().stormDetail.stormDetail;
        Assert.Equal(("A", "SA", 12.0), (set.id, storm.Guid, storm.TimeDepths.Single().Depth));
    }
}
