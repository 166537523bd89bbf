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
}
