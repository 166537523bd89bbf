/*
 * Checks what the page reads and sets about the session: saved table and report settings, the
 * service region, the default unit system and theme, help and link opening, the signed-in state
 * and token, and telemetry sent to waypoints. Each callback is called as the page would call it,
 * through Js. The result is read back through another callback or from what the host records.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.Mgd;
using Autodesk.Civil.Internal;
using System.IO;
using Xunit;

namespace Tests.Plugin;

public class SettingsTests : Plugin
{
    [Fact]
    public void Preferences_hold_the_saved_settings_and_region_and_a_missing_report_folder_falls_back_to_the_drawing_folder()
    {
        Js("SaveTableSettings", """{"columns":["name"]}""");
        // The report folder doesn't exist, so preferences give the drawing's folder in its place.
        Js("SaveReportPanelSettings", """{"exportPaths":{"folderPath":"/no/such/folder","folderName":"R"}}""");
        Assert.Equal(0, (int)Js("SaveIDDAServiceRegion", "\"GBR\"")["retCode"]);

        var preferences = Js("GetPreferences")["retValue"];
        Assert.Equal(("name", Path.GetDirectoryName(Document.Name), "GBR", "metric", "dark"), ((string)preferences["tableSettings"]["columns"][0],
            (string)preferences["reportPanelSettings"]["exportPaths"]["folderPath"], (string)preferences["serverRegion"], (string)preferences["unitSystem"], (string)preferences["theme"]));
    }

    [Fact]
    public void Help_and_links_open_in_the_host_help_and_an_empty_topic_is_refused()
    {
        Js("OpenHelp", new { language = "en-US", contextId = "drainage-analysis_getting-started" });
        // The help address is built from the language and the context id; the language appears
        // both in the path and as a parameter.
        Assert.Equal("https://help.vendor.example/view/CIV3D/2026/en-US/?contextId=drainage-analysis_getting-started&pl=en-US", Application.LastHelpUrl);
        Js("OpenLink", "\"https://example.com/guide\"");
        Assert.Equal("https://example.com/guide", Application.LastHelpUrl);
        // An empty context id is refused with API_INVALID_ID.
        Assert.Equal((int)IPCCode.API_INVALID_ID, (int)Js("OpenHelp", new { language = "en-US", contextId = "" })["retCode"]);
    }

    [Fact]
    public void The_page_sees_whether_the_user_is_signed_in_and_gets_a_token_only_then()
    {
        Assert.True((bool)Js("CheckUserStatus")["retValue"]["isAuthenticated"]);
        Assert.NotEmpty((string)Js("GetAuthToken")["retValue"]["token"]);

        // Clearing the user id signs the session out: analysis is no longer allowed and the token
        // comes back empty.
        ServiceUtils.UserId = null;
        Assert.False((bool)Js("CheckUserStatus")["retValue"]["canAnalyze"]);
        Assert.Empty((string)Js("GetAuthToken")["retValue"]["token"]);
    }

    [Fact]
    public void Telemetry_from_the_page_reaches_its_waypoints()
    {
        Command("BelretecRainfallManager");
        Js("AdpDialogWindowDimensions", new { dialogName = "RainfallManager", maxWidth = 1920, maxHeight = 1080, width = 1090, height = 760 });
        Js("AdpValidationResult", """{"summary":{"errors":1},"results":[{"status":"error","objectType":"connection","errorType":"Out of range","propName":"length","path":"$.length"}]}""");
        // With QAFLAGS at 399, the dev error log prints to the command line.
        Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("QAFLAGS", 399);
        Assert.Contains("Error: Out of range: $.length", CommandLine(() => Js("LogDevErrorsAndWarnings", new { errorType = "Out of range", errorPath = "$.length" })));

        // The dimensions waypoint records the window as not docked, with the page's width of 1090.
        Assert.Equal((false, 1090), ((bool)AdpWaypoint.Reached.Single(w => w.Name == "CIV3D.DA.DialogWindowDimensions").Attributes["IsDocked"],
            (int)AdpWaypoint.Reached.Single(w => w.Name == "CIV3D.DA.DialogWindowDimensions").Attributes["Width"]));
        Assert.Contains(AdpWaypoint.Reached, w => w.Name == "CIV3D.DA.ValidationResults" && (string)w.Attributes.GetValueOrDefault("ErrorType") == "Out of range");
        // Summary counts reach the validation waypoint as flat attributes such as
        // ResultType.errors.
        Assert.Contains(AdpWaypoint.Reached, w => w.Name == "CIV3D.DA.ValidationResults" && w.Attributes.GetValueOrDefault("ResultType.errors") is 1);
    }
}
