namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

/// <summary>
/// Represents a rainfall event as callers send it: the input twin of <see cref="RainfallEvent"/>.
/// </summary>
public record RainfallEventInput
{
    /// <summary>
    /// Unique identifier for the rainfall event.
    /// </summary>
    public required string id { get; set; }

    /// <summary>
    /// Label or display name for the rainfall event.
    /// </summary>
    public required string eventLabel { get; set; }

    /// <summary>
    /// The storm detail and whether it is used in analysis.
    /// </summary>
    public required StormDetail stormDetail { get; set; }

    /// <summary>
    /// The increase rainfall and whether it is used in analysis; IDF events carry none.
    /// </summary>
    public IncreaseRainfallDetail increaseRainfall { get; set; }
}
