namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

/// <summary>
/// A stored rainfall set with the overviews of its events, without their storm data.
/// </summary>
public class RainfallSetOverviewOutput
{
    public string rainfallId { get; set; } = "";
    public string rainfallLabel { get; set; } = "";
    public string rainfallType { get; set; } = "";
    public IEnumerable<RainfallEventOverviewOutput> eventsOverviews { get; set; } = [];
    public double? maxRuntime { get; set; }
}

/// <summary>
/// The overview of a rainfall event; eventId holds the guid of the event's storm detail.
/// </summary>
public class RainfallEventOverviewOutput
{
    public string eventId { get; set; } = "";
    public string? eventLabel { get; set; }
    public bool useInAnalysis { get; set; }
}

public class KnownRainfallEventOverviewOutput : RainfallEventOverviewOutput
{
    public double duration { get; set; }
    public double runtime { get; set; }
}

public class DistributionBasedRainfallEventOverviewOutput : RainfallEventOverviewOutput
{
    public double duration { get; set; }
    public double runtime { get; set; }
    public DistributionEnum? distribution { get; set; }
    public string distributionReference { get; set; }
}
