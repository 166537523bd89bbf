using System.IO;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.Settings;
using Newtonsoft.Json.Linq;
using Tests.Api;

namespace Tests.Model;

// The stand-in drawing network.json (two manholes, pipes, a pond, a manhole, a channel to an outfall, a catchment), read as
// the analysis command reads it; in a feet drawing every length in it is read as feet.
public abstract class Network : Drawing
{
    protected static string Here([CallerFilePath] string path = "") => Path.GetDirectoryName(path);

    protected static DrainageSystemReader Read(bool feet = false, string drawing = "network.json")
    {
        Application.DocumentManager.Open(Path.Combine(Here(), drawing));
        if (feet)
            CivilApplication.ActiveDocument.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits = DrawingUnitType.Feet;
        var reader = new DrainageSystemReader();
        reader.clearReader();
        reader.readFromDatabase(CivilApplication.ActiveDocument.GetChannelIds()[0]);
        return reader;
    }

    protected static JObject Payload(DrainageSystemReader reader) =>
        (JObject)JObject.Parse(DrainageSiteMapping.ToApsJsonText(reader.DS))["input"]["$value"];

    protected static JToken Element(JObject payload, string category, string id) =>
        ((JObject)payload["drainageSystems"]["network1guid"][category][id]).Properties().First(p => p.Name.StartsWith("water.")).Value["$value"];
}
