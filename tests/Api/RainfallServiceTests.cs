/*
 * Drives the rainfall service's JSON operations one request at a time, covering sets, batch
 * writes, events and temporal patterns. Each test checks the response code, the Meta operation
 * name and mutation flag, and the returned data. A theory checks which error code each kind of
 * rejected request gets.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;
using Xunit;

namespace Tests.Api;

public class RainfallServiceTests : Drawing
{
    [Fact]
    public void Sets_are_created_read_updated_and_removed_by_id()
    {
        var created = Rainfall("CreateRainfallSets", $"[{KnownSet("A", "Set A", KnownEvent("EA", "SA"))},{KnownSet("B", "Set B", KnownEvent("EB", "SB"))}]");
        Assert.Equal((IPCCode.OK, "CreateRainfallSets", true), (created.Code, created.Meta.Operation, created.Meta.IsMutation));

        var overviews = Rainfall("GetAllRainfallSetsOverviews");
        Assert.False(overviews.Meta.IsMutation);
        // Overviews list each event by its storm guid (SA, SB), not by its event id.
        Assert.Equal(["SA", "SB"], ((IEnumerable<RainfallSetOverviewOutput>)overviews.Data).Select(s => s.eventsOverviews.Single().eventId));

        // Updated in the order B, A, yet read back as A, B.
        Assert.Equal(IPCCode.OK, Rainfall("UpdateRainfallSets", $"[{KnownSet("B", "Set B2")},{KnownSet("A", "Set A2")}]").Code);
        Assert.Equal("Set B2", ((RainfallSetOutput)Rainfall("GetRainfallSet", "\"B\"").Data).rainfallLabel);
        Assert.Equal(["Set A2", "Set B2"], ((IEnumerable<RainfallSetOutput>)Rainfall("GetRainfallSets").Data).Select(s => s.rainfallLabel));

        Assert.Equal(IPCCode.OK, Rainfall("RemoveRainfallSets", """["B","A"]""").Code);
        // Creating A again with no events gives an empty event list, so nothing of the removed set
        // comes back.
        Rainfall("CreateRainfallSets", $"[{KnownSet("A", "Set A")}]");
        Assert.Empty(((RainfallSetOutput)Rainfall("GetRainfallSet", "\"A\"").Data).rainfallEvents);
    }

    [Fact]
    public void Batch_write_removes_updates_and_creates_but_not_one_id_twice()
    {
        Rainfall("CreateRainfallSets", $"[{KnownSet("A", "Set A")},{KnownSet("B", "Set B")}]");

        var batch = Rainfall("BatchWriteRainfallSets", $$"""{"Remove":["B"],"Upsert":[{{KnownSet("A", "Set A2")}},{{KnownSet("C", "Set C")}}]}""");
        // Data is an anonymous object compared through its ToString: B was removed, A updated and
        // C created, one each.
        Assert.Equal("{ Deleted = 1, Created = 1, Updated = 1 }", batch.Data.ToString());
        Assert.Equal(["Set A2", "Set C"], ((IEnumerable<RainfallSetOutput>)Rainfall("GetRainfallSets").Data).Select(s => s.rainfallLabel));

        // Naming A in both Remove and Upsert is refused as an invalid payload.
        var twice = Rainfall("BatchWriteRainfallSets", $$"""{"Remove":["A"],"Upsert":[{{KnownSet("A", "Set A3")}}]}""");
        Assert.Equal(IPCCode.ERROR_INVALID_PAYLOAD, twice.Code);
    }

    [Fact]
    public void Events_are_created_read_updated_flagged_and_removed()
    {
        Rainfall("CreateRainfallSets", $"[{KnownSet("A", "Set A")}]");
        Rainfall("CreateRainfallEvents", $$"""{"RainfallId":"A","RainfallEvents":[{{KnownEvent("E1", "S1", 120)}},{{KnownEvent("E2", "S2", 200)}}]}""");
        // maxRuntime is the largest event runTime: 120 and 200 give 200, and after the update 120
        // and 90 give 120.
        Assert.Equal(200, Overview("A").maxRuntime);
        Assert.Equal("Event E1", ((RainfallEventOutput)Rainfall("GetRainfallEvent", """{"RainfallId":"A","EventId":"E1"}""").Data).eventLabel);

        Rainfall("UpdateRainfallEvents", $$"""{"RainfallId":"A","RainfallEvents":[{{KnownEvent("E1", "S1", 120).Replace("Event E1", "First")}},{{KnownEvent("E2", "S2", 90)}}]}""");
        Assert.Equal(120, Overview("A").maxRuntime);
        // This call names the event by its storm guid S1 and uses camel-case keys, while the get
        // and remove calls take the event id.
        Rainfall("UpdateRainfallEventsUseInAnalysis", """{"rainfallId":"A","events":[{"eventId":"S1","useInAnalysis":false}]}""");
        Assert.Equal([("First", false), ("Event E2", true)], Overview("A").eventsOverviews.Select(e => (e.eventLabel, e.useInAnalysis)));

        Assert.Equal(IPCCode.OK, Rainfall("RemoveRainfallEvents", """{"RainfallId":"A","RainfallEventsIds":["E2"]}""").Code);
        Assert.Equal((120.0, "S1"), (Overview("A").maxRuntime, Overview("A").eventsOverviews.Single().eventId));
    }

    [Fact]
    public void Temporal_patterns_are_created_read_updated_and_removed_with_their_events()
    {
        Rainfall("CreateRainfallSets", $"[{KnownSet("A", "Set A", KnownEvent("E1", "S1"), KnownEvent("E2", "S2"))},{KnownSet("B", "Set B")}]");
        Rainfall("CreateTemporalPatterns", $"[{Pattern("P1", "Pattern 1", 45)},{Pattern("P2", "Pattern 2")}]");
        // Duration is the last pattern time: 45 for P1 and the default 30 for P2.
        Assert.Equal([45.0, 30.0], ((IEnumerable<TemporalPatternOverview>)Rainfall("GetAllTemporalPatternOverviews").Data).Select(p => p.duration));

        Rainfall("UpdateTemporalPatterns", $$"""{"TemporalPatterns":[{{Pattern("P1", "Renamed")}}]}""");
        var pattern = (TemporalPattern)Rainfall("GetTemporalPattern", "\"P1\"").Data;
        // The rain value has no typed property; it comes back in AdditionalProperties as a long,
        // 100.
        Assert.Equal(("Renamed", 100L), (pattern.label, (long)pattern.timeRains.Last().AdditionalProperties["rain"]));

        Rainfall("RemoveTemporalPatterns", """["P2"]""");
        // Removes P1 together with event S2 of set A and the whole of set B, leaving A with event
        // S1 only.
        Rainfall("RemoveTemporalPatternWithEvents", """{"temporalPatternId":"P1","rainfallWithEvents":[{"rainfallId":"A","eventIds":["S2"]}],"rainfallIds":["B"]}""");
        Assert.Empty((IEnumerable<TemporalPattern>)Rainfall("GetAllTemporalPatterns").Data);
        Assert.Equal("S1", Overview("A").eventsOverviews.Single().eventId);
        Assert.Equal(["A"], ((IEnumerable<RainfallSetOutput>)Rainfall("GetRainfallSets").Data).Select(s => s.id));
    }

    /// <summary>
    /// An unknown operation, a missing RainfallId or a blank EventId give ERROR_INVALID_PAYLOAD; a
    /// blank set id or a missing event list give BadRequest; an unknown set id gives ERROR_GENERAL.
    /// </summary>
    [Theory]
    [InlineData("NoSuchOperation", "[]", IPCCode.ERROR_INVALID_PAYLOAD)]
    [InlineData("CreateRainfallEvents", """{"RainfallEvents":[]}""", IPCCode.ERROR_INVALID_PAYLOAD)]
    [InlineData("GetRainfallEvent", """{"RainfallId":"A","EventId":" "}""", IPCCode.ERROR_INVALID_PAYLOAD)]
    [InlineData("RemoveRainfallSets", """[" "]""", IPCCode.BadRequest)]
    [InlineData("UpdateRainfallEvents", """{"RainfallId":"A"}""", IPCCode.BadRequest)]
    [InlineData("GetRainfallSet", "\"missing\"", IPCCode.ERROR_GENERAL)]
    public void Rejected_requests_answer_with_an_error_message(string operation, string payload, IPCCode code)
    {
        var response = Rainfall(operation, payload);

        Assert.Equal(code, response.Code);
        Assert.NotEmpty(response.Message);
    }

    /// <summary>
    /// Single throws when no overview has that rainfallId.
    /// </summary>
    private static RainfallSetOverviewOutput Overview(string id) =>
        ((IEnumerable<RainfallSetOverviewOutput>)Rainfall("GetAllRainfallSetsOverviews").Data).Single(s => s.rainfallId == id);
}
