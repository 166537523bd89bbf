namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

/// <summary>
/// A stored rainfall set with all its events, as the repository returns it.
/// </summary>
public class RainfallSetOutput
{
    public string id { get; set; } = "";
    public string rainfallLabel { get; set; } = "";

    /// <summary>
    /// Holds the sub type, ex. autodesk.aec.water:rainfall.idf-1.0.0
    /// </summary>
    public string rainfallType { get; set; } = "";
    public DateTime created { get; set; }
    public DateTime updated { get; set; }
    public IEnumerable<RainfallEventOutput> rainfallEvents { get; set; } = [];
}

/// <summary>
/// A stored rainfall event; the storage's storm is given as stormDetail.
/// </summary>
public class RainfallEventOutput
{
    public string id { get; set; } = "";
    public string eventLabel { get; set; } = "";
    public StormDetail stormDetail { get; set; }
    public IncreaseRainfallDetail increaseRainfall { get; set; }
    public DateTime created { get; set; }
    public DateTime updated { get; set; }
}
