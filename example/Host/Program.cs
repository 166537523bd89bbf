// The plug-in's start: a console program doing the host's part. It opens a drawing, starts the stand-in analysis service and
// points the plug-in at it, loads the plug-in, then runs typed lines: a command's global name runs that command;
// "js <Name> <json>" calls that page callback as the HTML page would and prints its reply; prompts and the host's file
// dialogs take the next lines. ${Name:path} in a callback's JSON is the value at that path of Name's last reply, as the page
// passes it on.
using System.Collections.Concurrent;
using System.Reflection;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

Application.DocumentManager.Open(Path.GetFullPath(args[0]));

var service = Stubs.AnalysisService.Program.Start(0);
Environment.SetEnvironmentVariable("PUBNUB_ORIGIN", service);
Registry.SetValue(@"HKEY_CURRENT_USER\" + HostApplicationServices.Current.UserRegistryProductRootKey + @"\FixedProfile\General", "IDDAServiceHost", service);
Console.WriteLine("Analysis service: " + service);

// Lines are read on their own thread, so that this one runs the Windows Forms loop while it waits for the next.
var lines = new BlockingCollection<string>();
new Thread(() =>
{
    for (string line; (line = Console.ReadLine()) != null;)
        lines.Add(line);
    lines.CompleteAdding();
}) { IsBackground = true }.Start();

string NextLine()
{
    string line;
    while (!lines.TryTake(out line, 10))
    {
        if (lines.IsCompleted)
            return null;
        System.Windows.Forms.Application.DoEvents();
    }
    return line;
}

Editor.AnswerProvider = message => NextLine();
ExtensionLoader.Load(Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Autodesk.Civil.IDDA.dll")));

var replies = new Dictionary<string, JToken>();
for (string line; (line = NextLine()) != null;)
{
    Console.WriteLine("Command: " + line);
    try
    {
        var call = Regex.Match(line, @"^js (\w+) ?(.*)$");
        if (!call.Success)
        {
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute(line + "\n", true, false, false);
            continue;
        }
        var payload = Regex.Replace(call.Groups[2].Value, @"\$\{(\w+):([^}]*)\}",
            value => replies[value.Groups[1].Value].SelectToken(value.Groups[2].Value).ToString(Formatting.None));
        var reply = ExtensionLoader.InvokeJavaScriptCallback(call.Groups[1].Value, payload);
        Console.WriteLine(reply);
        replies[call.Groups[1].Value] = JToken.Parse(reply);
    }
    catch (System.Exception e)
    {
        Console.WriteLine(e);
    }
}
