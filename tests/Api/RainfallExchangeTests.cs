/*
 * Round-trips the rainfall library through the export and import factories using a JSON file in
 * the temp folder. It also runs the migration factory on three kinds of stored data: an older
 * stored version with feet units, legacy analysis criteria, and sets already in the current
 * format. Results are read back through the rainfall service's GetRainfallSets request.
 */
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;
using Autodesk.Civil.IDDA.API.Data.Utils;
using Autodesk.Civil.Settings;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Api;

public class RainfallExchangeTests : Drawing
{
    private readonly string file = Path.Combine(Path.GetTempPath(), "library.rain");

    private static IEnumerable<RainfallSetOutput> Sets() => (IEnumerable<RainfallSetOutput>)Rainfall("GetRainfallSets").Data;

    // As the rainfall library's export writes the file.
    private void Export() => File.WriteAllText(file, JsonConvert.SerializeObject(RainfallExportFactory.Create().ExportRainfallSets()));

    /// <summary>
    /// With overwrite false the file is merged into the drawing's library, as the merge test
    /// checks.
    /// </summary>
    private void Import(bool overwrite) => RainfallImportFactory.Create().ImportRainfallSets(File.ReadAllText(file), overwrite);

    [Fact]
    public void Exported_library_is_imported_over_another_drawing()
    {
        // Set A's only event is marked not for analysis, so the checks below also show that this
        // flag survives the file.
        Rainfall("CreateRainfallSets", $"[{KnownSet("A", "Set A", KnownEvent("E1", "S1", useInAnalysis: false))},{IdfSet("B", "SB", 2)}]");
        Rainfall("CreateTemporalPatterns", $"[{Pattern("P1", "Pattern 1")}]");
        Export();

        NewDrawing();
        Import(overwrite: true);

        Assert.Equal(["Set A", "IDF B"], Sets().Select(s => s.rainfallLabel));
        var known = (Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0)Sets().First().rainfallEvents.Single().stormDetail.stormDetail;
        Assert.Equal(("S1", 25.0, false), (known.Guid, known.TimeDepths.Last().Depth, Sets().First().rainfallEvents.Single().stormDetail.useInAnalysis));
        Assert.Equal("Pattern 1", ((IEnumerable<TemporalPattern>)Rainfall("GetAllTemporalPatterns").Data).Single().label);
    }

    [Fact]
    public void Merged_import_keeps_other_sets_updates_same_ids_and_renames_same_labels()
    {
        // Worked example: the file holds Y "Storms" and A "From file" with one event, the drawing
        // holds X "Storms" and A "Old label". The merge keeps X, replaces A with the file's
        // version, and adds Y renamed "Storms (1)" since X already uses that label, in the order
        // X, A, Y.
        Rainfall("CreateRainfallSets", $"[{KnownSet("Y", "Storms")},{KnownSet("A", "From file", KnownEvent("E1", "S1"))}]");
        Export();

        NewDrawing();
        Rainfall("CreateRainfallSets", $"[{KnownSet("X", "Storms")},{KnownSet("A", "Old label")}]");
        Import(overwrite: false);

        Assert.Equal([("X", "Storms", 0), ("A", "From file", 1), ("Y", "Storms (1)", 0)], Sets().Select(s => (s.id, s.rainfallLabel, s.rainfallEvents.Count())));
    }

    [Fact]
    public void Stored_data_of_an_older_version_is_migrated()
    {
        Rainfall("CreateRainfallSets", $"[{IdfSet("B", "SB", 2)}]");
        // Stores 2025.9.3.0 as the data version and sets feet as drawing units; the expected
        // intensity 50.8 is the stored 2 × 25.4, and the stored version then becomes the latest.
        DatabaseUtils.WithTransactionVoid(() => DatabaseUtils.SaveDataToNod("2025.9.3.0", StorageKeys.Instance.GetNodVersionKey()));
        CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits = DrawingUnitType.Feet;

        RainfallMigrationFactory.Create().MigrateRainfallData();

        var idf = (Autodesk_aec_water_rainfall_idf_idfStormDetail_1_0_0)Sets().Single().rainfallEvents.Single().stormDetail.stormDetail;
        Assert.Equal((50.8, "SB"), (idf.DurationIntensitys.Single().Intensity, idf.Guid));
        Assert.Equal(DataVersion.V_2026_01_26_000, DataVersion.GetLatestDataVersionInNod());
    }

    [Fact]
    public void Legacy_analysis_criteria_become_rainfall_sets()
    {
        // Two increase-rainfall entries but one storm detail: the migrated set keeps L1 as its id
        // and gets one event carrying storm guid LS1 and the label "Storm 0".
        var legacy = new KnownRainfall
        {
            guid = "L1", versionGUID = "L1", label = "Legacy",
            increaseRainfalls = [new IncreaseRainfall { guid = "I1", increaseRainfallValue = 0 }, new IncreaseRainfall { guid = "I2", increaseRainfallValue = 10 }],
            stormDetails = [new KnownStormDetail { guid = "LS1", label = "Storm", runTime = 90, timeDepths = [new TimeDepth { time = 15, depth = 3 }] }]
        };
        DatabaseUtils.SaveAnalysisCriteriaToNod(HostApplicationServices.WorkingDatabase, new AnalysisCriteria { rainfalls = [legacy] });

        RainfallMigrationFactory.Create().MigrateRainfallData();

        var set = Sets().Single();
        Assert.Equal(("L1", "Legacy", "Storm 0", "LS1"), (set.id, set.rainfallLabel, set.rainfallEvents.Single().eventLabel, set.rainfallEvents.Single().stormDetail.stormDetail.Guid));
    }

    [Fact]
    public void Sets_written_before_a_migration_survive_it()
    {
        Rainfall("CreateRainfallSets", $"[{KnownSet("A", "Set A", KnownEvent("E1", "S1"))}]");

        RainfallMigrationFactory.Create().MigrateRainfallData();

        Assert.Equal("S1", Sets().Single().rainfallEvents.Single().stormDetail.stormDetail.Guid);
    }
}
