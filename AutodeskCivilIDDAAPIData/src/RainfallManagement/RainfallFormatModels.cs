/*
 * Metadata shapes written alongside exported rainfalls: each event's label and analysis flag,
 * grouped by rainfall id. The newer format also stores a label and rainfall for each custom
 * distribution.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class RainfallEventMetadata0
{
    public string eventLabel { get; set; } = string.Empty;
    public bool useInAnalysis { get; set; } = false;
}

public class RainfallMetadata0
{
    public Dictionary<string, RainfallEventMetadata0> events { get; set; } = new();
}

public class CustomDistributionsMetadata0
{
    public string label { get; set; } = string.Empty;
    public Rainfall rainfall { get; set; }
}

public class RainfallExportMetadata0 : RainfallExportMetadataBase
{
    /// <summary>
    /// Keyed by rainfall set id; the inner events are keyed by storm detail Guid.
    /// </summary>
    public Dictionary<string, RainfallMetadata0> rainfalls { get; set; } = new();
}

public class RainfallExportMetadata2025_06_13 : RainfallExportMetadataBase
{
    public Dictionary<string, RainfallMetadata0> rainfalls { get; set; } = new();

    public Dictionary<string, CustomDistributionsMetadata0> customDistributions { get; set; } = new();
}
