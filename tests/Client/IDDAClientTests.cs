/*
 * Runs a validation and an analysis through the client against the analysis service the Service
 * base class points it at, and checks that failed requests surface as IPCException codes.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Mgd;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Client;

public class IDDAClientTests : Service
{
    [Fact]
    public void A_model_is_validated_and_analysed_through_the_client()
    {
        // Validate returns only once the validation is no longer running.
        var validationId = Validate();
        var validation = JObject.Parse(IDDAClient.GetValidationResults(validationId))["analysisValidation"];
        Assert.Equal("SUCCEEDED", (string)validation["status"]);
        Assert.Empty(JObject.Parse(IDDAClient.GetValidationResultDetails((string)validation["detail"]["path"]))["drainageNetworks"]["errors"]);

        var analysisId = StartAnalysis(validationId);
        // Polls every 100 ms until the analysis status is SUCCEEDED.
        while ((string)JObject.Parse(IDDAClient.GetAnalysis(analysisId))["analysis"]["status"] != "SUCCEEDED")
            Thread.Sleep(100);

        // The model's rainfall has two storms, so the result holds two analysis runs.
        Assert.Equal(2, JObject.Parse(IDDAClient.GetAnalysisResult(analysisId))["results"]["$value"]["results.analysisRuns"].Count());
    }

    [Fact]
    public void Failed_requests_are_mapped_to_their_codes()
    {
        var analysisId = StartAnalysis();
        // Returns the error code of the IPCException the request throws, or of any exception
        // derived from it.
        IPCCode Code(Func<string> request) => Assert.ThrowsAny<IPCException>(request).ErrorCode;

        // Results asked before the analysis succeeded: a 409.
        Assert.Equal(IPCCode.SERVER_UNREACHABLE, Code(() => IDDAClient.GetAnalysisResult(analysisId)));

        // A different user may not read the analysis and gets FORBIDDEN.
        ServiceUtils.UserId = "another-user";
        Assert.Equal(IPCCode.FORBIDDEN, Code(() => IDDAClient.GetAnalysis(analysisId)));

        // With no user id set, the request is UNAUTHORIZED.
        ServiceUtils.UserId = null;
        Assert.Equal(IPCCode.UNAUTHORIZED, Code(() => IDDAClient.GetAnalysis(analysisId)));

        ServiceUtils.UserId = "standin-user";
        // The user is restored first, so the only fault left is that nothing listens on loopback
        // port 1, which maps to NETWORK_OFFLINE.
        SetHost("http://127.0.0.1:1");
        Assert.Equal(IPCCode.NETWORK_OFFLINE, Code(() => IDDAClient.GetAnalysis(analysisId)));
    }
}
