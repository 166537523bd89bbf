/*
 * Sends rainfall-selection requests through the analysis-criteria service's JSON handler in a
 * fresh drawing, checking that a second upsert replaces the first, that only the upsert is flagged
 * as a mutation, and that a blank id is refused.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Xunit;

namespace Tests.Api;

public class AnalysisCriteriaServiceTests : Drawing
{
    private static ApiResponse Criteria(string operation, string payload = "null") =>
        AnalysisCriteriaServiceFactory.Create().HandleRequest($$"""{"operationName":"{{operation}}","payload":{{payload}}}""");

    [Fact]
    public void Rainfall_selection_is_written_and_read()
    {
        var upsert = Criteria("UpsertRainfallSelection", """["A","B"]""");
        Criteria("UpsertRainfallSelection", """["B","C"]""");
        var selection = Criteria("GetRainfallSelection");

        Assert.Equal((IPCCode.OK, true, false), (upsert.Code, upsert.Meta.IsMutation, selection.Meta.IsMutation));
        Assert.Equal(["B", "C"], (IEnumerable<string>)selection.Data);
        // One whitespace-only id makes the whole upsert a bad request.
        Assert.Equal(IPCCode.BadRequest, Criteria("UpsertRainfallSelection", """["A"," "]""").Code);
    }
}
