using System.IO;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.IDDA.Mgd;
using Autodesk.Civil.Internal;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tests.Client;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Tests.Plugin;

// The plug-in loaded once as the host loads it, a fresh copy of the stand-in drawing network.json per test, the stand-in
// service set; commands and page callbacks called as the example calls them. Events pushed to the page go to a file.
public abstract class Plugin : Service, IDisposable
{
    private static readonly string events = Path.GetTempFileName();

    static Plugin()
    {
        Environment.SetEnvironmentVariable("ACJS_EVENTS", events);
        Application.DocumentManager.Add(new Database());
        ExtensionLoader.Load(typeof(Autodesk.Civil.IDDA.Main).Assembly);
    }

    protected Plugin()
    {
        Editor.Answers.Clear();
        AdpWaypoint.Reached.Clear();
        File.WriteAllText(events, "");
        Application.SetSystemVariable("QAFLAGS", 0);
        Application.DocumentManager.Open(Path.Combine(Here(), "../Model/network.json"));
    }

    protected static string Here([CallerFilePath] string path = "") => Path.GetDirectoryName(path);

    // One IDF rainfall set with one event, selected for the analysis, as the pages make it.
    protected static void Rainfall()
    {
        Js("RainfallManagerApi", """
            {"operationName":"CreateRainfallSets","payload":[{"id":"SET-1","rainfallLabel":"Design storms","rainfallType":"autodesk.aec.water:rainfall.idf-1.0.0",
             "rainfallEvents":[{"id":"EV-1","eventLabel":"10 year","stormDetail":{"useInAnalysis":true,
              "stormDetail":{"guid":"STORM-1","returnPeriod":10,"durationIntensities":[{"duration":60,"intensity":50}]}}}]}]}
            """);
        Js("AnalysisCriteriaApi", """{"operationName":"UpsertRainfallSelection","payload":["SET-1"]}""");
    }

    protected static Document Document => Application.DocumentManager.MdiActiveDocument;

    protected static void Answer(params string[] answers)
    {
        foreach (var answer in answers)
            Editor.Answers.Enqueue(answer);
    }

    protected static void Command(string name, params string[] answers)
    {
        Answer(answers);
        Document.SendStringToExecute(name + "\n", true, false, false);
    }

    protected static JObject Js(string name, object payload = null) =>
        JObject.Parse(ExtensionLoader.InvokeJavaScriptCallback(name, payload as string ?? JsonConvert.SerializeObject(payload)));

    // Runs the action on this thread once the Windows Forms loop runs, as a user's click would (for example in a dialog).
    protected static void Soon(Action action)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (sender, e) =>
        {
            timer.Dispose();
            action();
        };
        timer.Start();
    }

    // Answers the Windows Forms dialog that opens next as a user would: types the name (if any) and presses its button.
    protected static void AnswerDialog(string button, string name = null)
    {
        Soon(() =>
        {
            var controls = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Last().Controls.Cast<System.Windows.Forms.Control>();
            if (name != null)
                controls.Last(c => c.GetType() == typeof(System.Windows.Forms.ComboBox)).Text = name;
            controls.OfType<System.Windows.Forms.Button>().First(b => b.Text == button).PerformClick();
        });
    }

    // The events pushed to the page so far, as "name json" lines.
    protected static string[] Events(string name) =>
        File.ReadAllLines(events).Where(line => line.StartsWith(name + " ")).Select(line => line.Substring(name.Length + 1)).ToArray();

    // The events of that name pushed so far, once there is one (pushed from another thread).
    protected static string[] WaitFor(string name)
    {
        for (var i = 0; i < 1000 && Events(name).Length == 0; i++)
        {
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(10);
        }
        return Events(name);
    }

    // An object of the network read, by its guid (its handle).
    protected static T Get<T>(string guid) where T : DBObject
    {
        using var transaction = Document.Database.TransactionManager.StartTransaction();
        return (T)transaction.GetObject(DrainageSystemReader.getObjectFromGuid(guid), OpenMode.ForRead);
    }

    public new void Dispose()
    {
        Js("CloseWindow");
        Js("RM_CloseWindow");
        base.Dispose();
    }
}
