/*
 * Reads network.json into a DrainageSystemReader and checks the payload it maps to: structures,
 * connections, pond, catchment and the units. Drawing writes a copy of the drawing with one object
 * changed, so single cases such as a reversed pipe or a flat road can be read. The last test
 * writes rainfall sets and a selection and checks which rainfalls the payload keeps.
 */
using System.IO;
using Autodesk.Civil.IDDA.API;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Model;

public class PayloadTests : Network
{
    /// <summary>
    /// Reads the id of the object that the named reference points to.
    /// </summary>
    private static string Reference(JToken value, string name) => (string)value[name]["objectId"]["id"];

    [Fact]
    public void Network_is_read_from_the_drawing_and_mapped_to_the_payload()
    {
        var payload = Payload(Read());
        var system = payload["drainageSystems"]["network1guid"];

        Assert.Equal(["100", "101", "102", "103"], ((JObject)system["structures"]).Properties().Select(p => p.Name).OrderBy(n => n));
        Assert.Equal(["200", "201", "202", "400"], ((JObject)system["connections"]).Properties().Select(p => p.Name).OrderBy(n => n));
        var connections = new[] { "200", "201", "202", "400" }.Select(id => Element(payload, "connections", id)).ToList();
        // The connections chain from 100 through the pond 300 to outfall 103.
        Assert.Equal([("100", "101"), ("101", "300"), ("300", "102"), ("102", "103")],
            connections.Select(c => (Reference(c, "startStructureReference"), Reference(c, "endStructureReference"))));
        Assert.Equal((300.0, 50.0, 8.0), ((double)connections[0]["crossSection"]["$value"]["diameter"], (double)connections[0]["length"], (double)connections[0]["upstreamInvertLevel"]));
        Assert.Equal((1000.0, 500.0, 2.0), ((double)connections[3]["crossSection"]["$value"]["width"], (double)connections[3]["crossSection"]["$value"]["height"], (double)connections[3]["crossSection"]["$value"]["sideSlope"]));

        // A rectangular manhole: the length along x and the width along y.
        var manhole = Element(payload, "structures", "100");
        Assert.Equal((2.0, 1.0, 2.0), ((double)manhole["innerDiameterLength"], (double)manhole["innerWidth"], (double)manhole["chamberDepth"]));
        Assert.Equal(["500"], manhole["inletDetails"].Select(i => (string)i["connectedItemsReference"][0]["objectId"]["id"]));
        var inlet = Element(payload, "structures", "101")["hec22"];
        // Inlet and grate types are stored as integers and cast to their enums to compare by name.
        Assert.Equal(("Grate", "P30", 100.0, 0.6, "501"), (((Autodesk_aec_water_inlet_hec22_1_0_0InletType)(int)inlet["inletType"]).ToString(),
            ((Autodesk_aec_water_inlet_hec22_1_0_0GrateType)(int)inlet["grateType"]).ToString(), (double)inlet["longSlope"], (double)inlet["grateWidth"],
            (string)inlet["connectedItemsReference"][0]["objectId"]["id"]));
        Assert.Equal("autodesk.aec.water:outfall.freeDischarge-1.0.0", (string)system["structures"]["103"]["water.structure"]["$value"]["outfallDetail"]["$typeid"]);

        var pond = Element(payload, "stormWaterControls", "300");
        Assert.Equal(("201", "202", 0.15), ((string)pond["inletDetails"][0]["connectedItemsReference"][0]["objectId"]["id"], Reference(pond["outletDetails"][0], "connectedItemReference"), (double)pond["outletDetails"][0]["flowControl"]["$value"]["diameter"]));
        // The second depth-area-volume row holds 195.
        Assert.Equal(195.0, (double)pond["depthAreaVolumes"][1]["volume"]);

        var catchment = Element(payload, "inflows", "500");
        Assert.Equal(("100", 0.005, 15.0), (Reference(catchment, "destinationReference"), (double)catchment["area"], (double)catchment["runOffDetails"]["$value"]["timeOfConcentration"]));
    }

    [Fact]
    public void Feet_drawing_values_are_sent_in_metres()
    {
        var payload = Payload(Read(feet: true));

        var pipe = Element(payload, "connections", "200");
        // Each length is multiplied by 0.3048: 300 → 91.44, 50 → 15.24 and 8 → 2.4384.
        Assert.Equal((91.44, 15.24, 2.4384), (Math.Round((double)pipe["crossSection"]["$value"]["diameter"], 4), Math.Round((double)pipe["length"], 4), Math.Round((double)pipe["upstreamInvertLevel"], 4)));
        // Area is multiplied by 0.09290304: 0.005 → 0.0004645.
        Assert.Equal(0.0004645, Math.Round((double)Element(payload, "inflows", "500")["area"], 7));
        var pond = Element(payload, "stormWaterControls", "300");
        // Volume is multiplied by about 0.0283168: 195 → 5.5218.
        Assert.Equal((5.5218, 0.0127, 0.00508), (Math.Round((double)pond["depthAreaVolumes"][1]["volume"], 4), Math.Round((double)pond["sideInfiltrationRate"], 6), Math.Round((double)pond["baseInfiltrationRate"], 6)));
    }

    // The stand-in drawing with one of its objects changed.
    private static string Drawing(string handle, Action<JToken> change)
    {
        // Writes the changed drawing to a temporary file so Read can open it instead of
        // network.json.
        var drawing = JObject.Parse(File.ReadAllText(Path.Combine(Here(), "network.json")));
        change(drawing["objects"].Single(o => (string)o["handle"] == handle));
        var file = Path.GetTempFileName();
        File.WriteAllText(file, drawing.ToString());
        return file;
    }

    [Fact]
    public void A_pipe_drawn_against_its_flow_joins_its_structures_as_the_flow_runs()
    {
        // The pipe's structures, points and inverts are swapped and it is marked Backward, so it
        // is drawn from 101 to 100 while its flow still runs from 100 to 101.
        var payload = Payload(Read(drawing: Drawing("200", pipe =>
        {
            (pipe["StartStructureId"], pipe["EndStructureId"], pipe["FlowDirection"]) = ("101", "100", "Backward");
            (pipe["StartPoint"], pipe["EndPoint"], pipe["StartInvertElevation"], pipe["EndInvertElevation"]) = (pipe["EndPoint"], pipe["StartPoint"], 7.5, 8.0);
        })));

        string Names(JToken details) => string.Join(",", details.Select(d => (string)d["name"]));
        // Manhole 100 still has catchment CA-1 in and P-1 out, and 101 has P-1 in and P-2 out, so
        // connections follow the flow, not the drawn direction.
        Assert.Equal([("CA-1", "P-1"), ("P-1", "P-2")], new[] { "100", "101" }.Select(id => Element(payload, "structures", id)).Select(s => (Names(s["inletDetails"]), Names(s["outletDetails"]))));
    }

    [Fact]
    public void A_flat_road_at_an_inlet_is_sent_as_the_flattest_slope()
    {
        var payload = Payload(Read(drawing: Drawing("101", inlet => inlet["InletLongitudinalSlope"] = 0)));

        // A longitudinal slope of 0 is sent as 10000.
        Assert.Equal(10000.0, (double)Element(payload, "structures", "101")["hec22"]["longSlope"]);
    }

    [Fact]
    public void Static_catchments_take_only_the_selected_idf_rainfalls()
    {
        var reader = Read();
        // Creates one set of known events and one IDF set, and the next line selects both.
        Rainfall("CreateRainfallSets", $"[{KnownSet("K", "Known", KnownEvent("E1", "S1"))},{IdfSet("I", "SI", 80)}]");
        new DrainageAnalysisAPI().WriteAnalysisSelection(["K", "I"]);

        var rainfalls = (JArray)Payload(reader)["analysisCriteria"]["water.analysisCriteria"]["rainfalls"];

        // Only the IDF rainfall reaches the payload; the known-event set is dropped.
        Assert.Equal(["autodesk.aec.water:rainfall.idf-1.0.0"], rainfalls.Select(r => (string)r["$typeid"]));
        Assert.Equal("SI", (string)rainfalls[0]["$value"]["stormDetails"][0]["guid"]);
    }
}
