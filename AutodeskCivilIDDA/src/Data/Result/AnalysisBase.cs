/*
 * Holds the fields shared by analysis records read from JSON: identity, timing, status, owner ids
 * and simulation progress counts. A string key absent from the JSON leaves its field empty rather
 * than null, while simulationProgress stays null when absent.
 */
using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.Data.Result;

public abstract class AnalysisBase
{
    public string id { get; set; } = string.Empty;

    public string startTime { get; set; } = string.Empty;

    public string expiresAt { get; set; } = string.Empty;

    public string status { get; set; } = string.Empty;

    public string userId { get; set; } = string.Empty;

    public string tenantId { get; set; } = string.Empty;

    [JsonProperty("simulationProgress")]
    public AnalysisSimulationProgress simulationProgress { get; set; }
}


public class AnalysisSimulationProgress
{
    [JsonProperty("failedCount")]
    public int failedCount { get; set; }

    [JsonProperty("queuedCount")]
    public int queuedCount { get; set; }

    [JsonProperty("runningCount")]
    public int runningCount { get; set; }

    [JsonProperty("succeededCount")]
    public int succeededCount { get; set; }

    [JsonProperty("totalCount")]
    public int totalCount { get; set; }
}
