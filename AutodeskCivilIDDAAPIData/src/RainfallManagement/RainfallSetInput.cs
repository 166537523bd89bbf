namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

using System.Collections.Generic;

/// <summary>
/// Represents a rainfall set containing rainfall events.
/// </summary>
public record RainfallSetInput
{
    /// <summary>
    /// Unique identifier for the rainfall set.
    /// </summary>
    public required string id { get; set; }

    /// <summary>
    /// Label or display name for the rainfall set.
    /// </summary>
    public required string rainfallLabel { get; set; }

    /// <summary>
    /// Type of rainfall data.
    /// </summary>
    public required string rainfallType { get; set; }

    /// <summary>
    /// List of rainfall events within this set.
    /// </summary>
    public List<RainfallEventInput> rainfallEvents { get; set; } = [];
}
