using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Mgd;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;

namespace Tests.Client;

// The stand-in analysis service, started once, and the registry value IDDAServiceHost pointing the client at it.
public abstract class Service : IDisposable
{
    protected static readonly string BaseUrl = Stubs.AnalysisService.Program.Start(0);

    // A model with one empty drainage system and one rainfall of two storms: it validates and runs two events.
    protected const string Model = """
        {"input":{"$value":{"drainageSystems":{"s1":{}},
         "analysisCriteria":{"water.analysisCriteria":{"$value":{"rainfalls":[{"$value":{"stormDetails":[{"guid":"e1"},{"guid":"e2"}]}}]}}}}}}
        """;

    protected Service()
    {
        SetHost(BaseUrl);
    }

    protected static void SetHost(string host)
    {
        using var key = Registry.CurrentUser.CreateSubKey(HostApplicationServices.Current.UserRegistryProductRootKey + @"\FixedProfile\General");
        if (host == null)
            key.DeleteValue("IDDAServiceHost", false);
        else
            key.SetValue("IDDAServiceHost", host);
    }

    public void Dispose()
    {
        SetHost(null);
        ServiceUtils.UserId = "standin-user";
    }

    protected static string Validate()
    {
        var id = (string)JObject.Parse(IDDAClient.StartValidation(Model))["validationRunId"];
        while ((string)JObject.Parse(IDDAClient.GetValidationResults(id))["analysisValidation"]["status"] == "RUNNING")
            Thread.Sleep(100);
        return id;
    }

    protected static string StartAnalysis(string validationId = null) =>
        (string)JObject.Parse(IDDAClient.StartAnalysis($$$"""{"input":{"validationId":"{{{validationId ?? Validate()}}}"}}"""))["analysisId"];
}
