/*
 * Checks the debug commands and the help menu item. The debug commands depend on the QAFLAGS
 * system variable, which the base class resets to 0 for each test, so tests that use them set it
 * to 399 first. Their output is captured from the command line. A network is dumped to a file,
 * that file is sent for analysis, and the returned id is used to query status and results.
 */
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Windows;
using Newtonsoft.Json.Linq;
using System.Globalization;
using Autodesk.Civil.IDDA.Service;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests.Plugin;

public class CommandTests : Plugin
{
    [Fact]
    public void Debug_commands_run_only_with_logging_on_and_dump_send_and_query_a_network()
    {
        Command("BelretecDrainageDumpModel", "200");
        // With QAFLAGS at 0 the command doesn't run, so the answer it would have taken is still
        // queued.
        Assert.Equal("200", Editor.Answers.Dequeue());

        Application.SetSystemVariable("QAFLAGS", 399);
        var model = Path.GetTempFileName();
        Command("BelretecDrainageDumpModel", "200", model);
        Assert.Equal("network1guid", (string)JObject.Parse(File.ReadAllText(model))["input"]["drainageNetworks"][0]["guid"]);

        var started = CommandLine(() => Command("BelretecDrainageAnalyzeFile", model));
        // The printed reply ends with a JSON object; everything from its last '{' is parsed to get
        // the analysis id.
        var id = (string)JObject.Parse(started.Substring(started.LastIndexOf('{')))["analysisId"];
        Assert.Contains(id, CommandLine(() => Command("BelretecDrainageGetAnalysisStatus", id)));
        Assert.Contains("analysisId", CommandLine(() => Command("BelretecDrainageAnalyzeNetworkNoUI", "200")));
    }

    [Fact]
    public void Debug_commands_print_and_dump_the_results_of_a_finished_analysis()
    {
        Application.SetSystemVariable("QAFLAGS", 399);
        var id = StartAnalysis();
        // Status is polled every 100 ms until the analysis reports SUCCEEDED.
        while (!CommandLine(() => Command("BelretecDrainageGetAnalysisStatus", id)).Contains("SUCCEEDED"))
            Thread.Sleep(100);

        Assert.Contains("results.analysisRuns", CommandLine(() => Command("BelretecDrainageGetAnalysisResult", id)));
        var result = Path.GetTempFileName();
        Command("BelretecDrainageDumpAnalysisResult", id, result);
        Assert.Equal(2, JObject.Parse(File.ReadAllText(result))["results"]["$value"]["results.analysisRuns"].Count());
    }

    [Fact]
    public void Debug_commands_set_the_language_and_the_notifications_mode()
    {
        Application.SetSystemVariable("QAFLAGS", 399);
        var language = CultureInfo.CurrentUICulture.Name;
        // The UI language is restored in finally, so later tests don't run in French even if an
        // assert fails.
        try
        {
            Assert.Contains("Locale Updated: fr-FR", CommandLine(() => Command("BelretecOverrideLanguage", "fr-FR")));
            Assert.Equal("fr-FR", Js("GetPreferences")["retValue"]["language"]);
        }
        finally
        {
            Command("BelretecOverrideLanguage", language);
        }
        Assert.Contains("Unknown locale: no-such-locale", CommandLine(() => Command("BelretecOverrideLanguage", "no-such-locale")));

        Command("BelretecSetNotificationsMode", "2", "1");
        Assert.Equal("True", RegistryInteractor.LoadItem(RegistryInteractorEntry.RealtimeNotifications));
        // The mode is set back to 0 so the registry change doesn't carry into other tests.
        Command("BelretecSetNotificationsMode", "0");
    }

    [Fact]
    public void The_plugin_start_puts_the_about_box_in_the_help_menu_and_the_item_runs_its_command()
    {
        var item = ComponentManager.HelpButton.Items.Single(i => i.Id == "BelretecDrainageAnalysisAboutBox");
        string ended = null;
        // Records the global name of the command that ends, which shows which command the menu
        // item ran.
        Document.CommandEnded += (sender, e) => ended = e.GlobalCommandName;

        item.CommandHandler.Execute(item);
        Assert.Equal("BelretecOpenDrainageAnalysisAboutBox", ended);
    }
}
