using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.IDDA.Mgd;
using Newtonsoft.Json.Linq;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests.Plugin;

public class RainfallManagerTests : Plugin
{
    [Fact]
    public void A_rainfall_set_is_exported_to_a_library_file_and_imported_into_another_drawing()
    {
        Rainfall();
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rain");
        AnswerDialog("Save", file);
        Js("RM_ExportRainfallSet", "\"SET-1\"");
        Assert.True((bool)JObject.Parse(WaitFor("RM.Event.OnExportComplete").Single())["success"]);

        Application.DocumentManager.Add(new Database());
        AnswerDialog("Open", file);
        Js("RM_ImportRainfallLibrary", new { overwriteData = true });
        Assert.True((bool)JObject.Parse(WaitFor("RM.Event.OnImportComplete").Single())["success"]);
        Assert.Equal("Design storms", (string)Js("RainfallManagerApi", """{"operationName":"GetRainfallSets","payload":null}""")["retValue"].Single()["rainfallLabel"]);
    }

    [Fact]
    public void A_malformed_library_file_is_reported_to_the_page()
    {
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rain");
        File.WriteAllText(file, "{ not a rainfall library");
        AnswerDialog("Open", file);
        Js("RM_ImportRainfallLibrary", new { overwriteData = false });
        var complete = JObject.Parse(WaitFor("RM.Event.OnImportComplete").Single());
        Assert.Equal((false, 0), ((bool)complete["success"], (int)complete["error"]));
        Assert.Empty(Events("RainfallLibraryUpdated"));
    }

    [Fact]
    public void The_page_opens_the_rainfall_manager_which_keeps_its_preferences()
    {
        Js("OpenRainfallManager");
        Assert.EndsWith("web-ui/rainfall-manager/index.html", new Uri(HtmlDialog.Current.Uri).AbsolutePath);

        Js("RM_SetUIPreferences", """{"columns":["label"]}""");
        var preferences = Js("RM_GetPreferences")["retValue"];
        Assert.Equal(("metric", "dark", "label"), ((string)preferences["unitSystem"], (string)preferences["theme"], (string)preferences["ui"]["columns"][0]));

        Js("RM_CloseWindow");
        Assert.Null(HtmlDialog.Current);
    }

    [Fact]
    public void Time_depth_and_idf_files_are_imported_through_the_host_file_dialog()
    {
        var csv = Path.GetTempFileName();
        File.WriteAllLines(csv, ["time,depth", "0,0", "5,1.2"]);
        Answer(csv);
        Assert.Equal(1.2, (double)Js("RM_ImportRainfallFromCsv")["retValue"]["timeDepths"][1]["depth"]);

        File.WriteAllLines(csv, ["Duration,2,10", "5,3.1,4.2", "60,1.0,1.4"]);
        Answer(csv);
        Assert.Equal([2.0, 10.0], Js("RM_ImportIDF", "\"IDF_FILE\"")["retValue"].Select(e => (double)e["returnPeriod"]));
    }
}
