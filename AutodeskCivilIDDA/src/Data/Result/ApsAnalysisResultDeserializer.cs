/*
 * Deserializes an analysis result and adds display data to it. Json.NET calls the marked
 * constructor with the parsed results, and the constructor then attaches a unit and precision map
 * and a label map for the rainfalls that the analysis runs used. Rainfall ids are read from each
 * run's event mapping and looked up in a rainfall repository. The returned set overviews become
 * labels keyed first by rainfall id and then by event id, keeping only events flagged for use in
 * analysis. The label and unit classes serialize back under the names in their JsonProperty
 * attributes.
 */
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Repository;
using Autodesk.Civil.IDDA.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using static Autodesk_aec_water_payload_idda_results_generic_eventStatus_2_0_0;

namespace Autodesk.Civil.IDDA.Data.Result;

public class ApsAnalysisResult
{
    [JsonProperty("results")]
    public ResultTopClass Results { get; set; }

    [JsonProperty("$targetUnitWithPrecision")]
    public Dictionary<string, Dictionary<string, ApsUnitMapWithPrecision>> TargetDimension { get; set; }

    [JsonProperty("$labelsMap")]
    public RainfalLabelMap LabelsMap { get; set; }

    [JsonConstructor]
    public ApsAnalysisResult(ResultTopClass results)
    {
        Results = results;

        TargetDimension = ApsResultsTargetDimensionMap.GetDimensionMap();
        // Yields one id per analysis run, so runs that share a rainfall give repeated ids; the
        // sequence is deferred and is passed as-is to the repository.
        var analyzedRainfallIds = Results.Value.ResultsAnalysisRuns
            .Select(ar => ar.ResultSummariesAnalysisRun.WaterResultsEventMapping.Value.RainfallId);

        LabelsMap = GetRainfallsLabelMap(analyzedRainfallIds!);
    }

    /// <summary>
    /// Field initializers run before the constructor body, so the repository is already set when
    /// the constructor builds the label map.
    /// </summary>
    private readonly IRainfallRepository rainfallRepo = RainfallRepositoryFactory.Create();
    private RainfalLabelMap GetRainfallsLabelMap(IEnumerable<string> analyzedRainfallIds)
    {
        RainfalLabelMap labelsMap = new RainfalLabelMap();
        foreach (RainfallSetOverviewOutput rainfallSet in rainfallRepo.GetRainfallSetsOverviews(analyzedRainfallIds!))
        {
            RainfallEventLabelMap rainfallSetMap = CreateRainfallEventLabelMap(rainfallSet);
            // Dictionary.Add throws if the repository returns two sets with the same rainfall id.
            labelsMap.Rainfalls.Add(rainfallSet.rainfallId, rainfallSetMap);
        }

        return labelsMap;
    }

    private RainfallEventLabelMap CreateRainfallEventLabelMap(RainfallSetOverviewOutput set)
    {
        RainfallEventLabelMap labelsMap = new RainfallEventLabelMap(set.rainfallLabel);

        foreach(RainfallEventOverviewOutput rainfallEvent in set.eventsOverviews.Where(e => e.useInAnalysis))
        {
            // Same rule within a set: two events with one eventId make Add throw, while events not
            // flagged useInAnalysis get no label at all.
            labelsMap.RainfallEvents.Add(rainfallEvent.eventId, rainfallEvent.eventLabel!);
        }

        return labelsMap;
    }
}

public class RainfallEventLabelMap
{
    [JsonProperty("rainfallLabel")]
    public string RainfallLabel { get; }
    [JsonProperty("rainfallEvents")]
    public Dictionary<string, string> RainfallEvents { get; }

    public RainfallEventLabelMap(string rainfallLabel)
    {
        this.RainfallLabel = rainfallLabel;
        this.RainfallEvents = new Dictionary<string, string>();
    }
}

public class RainfalLabelMap
{
    [JsonProperty("rainfalls")]
    public Dictionary<string, RainfallEventLabelMap> Rainfalls { get; } = new Dictionary<string, RainfallEventLabelMap>();
}

public class ApsUnitMapWithPrecision
{
    [JsonProperty("precision")]
    public int Precision { get; set; } = 4;
    [JsonProperty("targetUnit")]
    public string TargetUnit { get; set; } = string.Empty;
    [JsonProperty("originalUnit")]
    public string OriginalUnit { get; set; } = string.Empty;
    [JsonProperty("unitDimension")]
    public string UnitDimension { get; set; } = string.Empty;
}
