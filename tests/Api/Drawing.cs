/*
 * Base class for the API tests: xUnit builds a new instance for every test, so the constructor
 * gives each test a new empty database, and NewDrawing lets a test switch to another. The static
 * helpers wrap an operation name and payload into the request envelope, and build JSON text for
 * sets, events, IDF sets and temporal patterns that tests splice into payloads.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Service;

namespace Tests.Api;

// A fresh stand-in drawing per test, and requests as the page's RainfallManagerApi call sends them.
public abstract class Drawing
{
    protected Drawing()
    {
        NewDrawing();
    }

    protected static void NewDrawing() => Application.DocumentManager.Add(new Database());

    /// <summary>
    /// The payload is pasted in unquoted, so it must already be JSON text; the default sends a null
    /// payload.
    /// </summary>
    protected static ApiResponse Rainfall(string operation, string payload = "null") =>
        RainfallServiceFactory.Create().HandleRequest($$"""{"operationName":"{{operation}}","payload":{{payload}}}""");

    protected static string KnownSet(string id, string label, params string[] events) =>
        $$"""{"id":"{{id}}","rainfallLabel":"{{label}}","rainfallType":"autodesk.aec.water:rainfall.knownRainfall-1.0.0","rainfallEvents":[{{string.Join(",", events)}}]}""";

    /// <summary>
    /// Only guid and runTime vary: depth always rises from 0 to 25 at time 60, and the
    /// increase-rainfall entry is off with value 10.
    /// </summary>
    protected static string KnownEvent(string id, string storm, double runTime = 120, bool useInAnalysis = true) =>
        $$$"""
        {"id":"{{{id}}}","eventLabel":"Event {{{id}}}","stormDetail":{"useInAnalysis":{{{(useInAnalysis ? "true" : "false")}}},
         "stormDetail":{"guid":"{{{storm}}}","runTime":{{{runTime}}},"startDate":0,"startTime":0,"timeDepths":[{"time":0,"depth":0},{"time":60,"depth":25}]}},
         "increaseRainfall":{"useInAnalysis":false,"increaseRainfall":{"guid":"I-{{{id}}}","increaseRainfallValue":10}} }
        """;

    protected static string IdfSet(string id, string storm, double intensity) =>
        $$$"""
        {"id":"{{{id}}}","rainfallLabel":"IDF {{{id}}}","rainfallType":"autodesk.aec.water:rainfall.idf-1.0.0","rainfallEvents":[
         {"id":"E-{{{id}}}","eventLabel":"10 year","stormDetail":{"useInAnalysis":true,
          "stormDetail":{"guid":"{{{storm}}}","returnPeriod":10,"durationIntensities":[{"duration":60,"intensity":{{{intensity}}} }]} }}]}
        """;

    /// <summary>
    /// The pattern runs from 0 rain at time 0 to 100 at lastTime, which the overviews report as its
    /// duration.
    /// </summary>
    protected static string Pattern(string id, string label, double lastTime = 30) =>
        $$"""{"id":"{{id}}","label":"{{label}}","rainfall":"Percentage","profileType":1,"timeRains":[{"time":0,"rain":0},{"time":{{lastTime}},"rain":100}]}""";
}
