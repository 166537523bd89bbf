// Another program using the plug-in's public API: writes rainfall sets into a drawing, saves and reopens it, reads them back.
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.IDDA.API;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;

// A fixed name in the user's temp folder; the same path is saved to and then reopened below.
var drawing = Path.Combine(Path.GetTempPath(), "ApiExample.dwg");
Application.DocumentManager.Add(new Database());

var written = new DrainageAnalysisAPI().WriteRainfalls(
[
    new RainfallSetInput
    {
        // The first set is of the known-rainfall type and carries one event with an explicit
        // time/depth storm. The second has another type and no events, so the read-back shows both
        // a filled and an empty set.
        id = "SET-1", rainfallLabel = "Design storms", rainfallType = "autodesk.aec.water:rainfall.knownRainfall-1.0.0",
        rainfallEvents =
        [
            new RainfallEventInput
            {
                id = "EV-1", eventLabel = "60 min storm",
                stormDetail = new StormDetail
                {
                    useInAnalysis = true,
                    stormDetail = new Autodesk_aec_water_rainfall_knownRainfall_knownStormDetail_1_0_0
                    {
                        Guid = "STORM-1", RunTime = 120,
                        TimeDepths = [new() { Time = 0, Depth = 0 }, new() { Time = 60, Depth = 25.4 }]
                    }
                }
            }
        ]
    },
    new RainfallSetInput { id = "SET-2", rainfallLabel = "Empty set", rainfallType = "autodesk.aec.water:rainfall.idf-1.0.0" }
]);
Console.WriteLine($"WriteRainfalls: {written.Success} ({written.Message})");

HostApplicationServices.WorkingDatabase.SaveAs(drawing);
Application.DocumentManager.Open(drawing);

// A separate API object does the reading after the drawing is reopened, so what is printed is what
// came back through the saved file.
var read = new DrainageAnalysisAPI().ReadRainfalls();
Console.WriteLine($"ReadRainfalls from {drawing}: {read.Success}");
// The ! only tells the compiler that Data is not null; it adds no check and does not look at
// Success.
foreach (var set in read.Data!)
{
    Console.WriteLine($"  {set.id} \"{set.rainfallLabel}\" {set.rainfallType}, {set.rainfallEvents.Count()} event(s)");
    foreach (var rainfallEvent in set.rainfallEvents)
        Console.WriteLine($"    {rainfallEvent.id} \"{rainfallEvent.eventLabel}\" storm {rainfallEvent.stormDetail.stormDetail.Guid}");
}
