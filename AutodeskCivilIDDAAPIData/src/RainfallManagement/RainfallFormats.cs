/*
 * Export payload classes: each format holds a rainfall list and inherits a metadata slot, and the
 * newest format also holds temporal patterns keyed by id.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class RainfallExportFormat0 : RainfallExportFormatBase
{
    /// <summary>
    /// Accepts only known rainfalls, while the later formats' lists take the base rainfall type.
    /// </summary>
    public List<Autodesk_aec_water_rainfall_knownRainfall_1_0_0_infoObj> rainfalls { get; set; } = new();
}

public class RainfallExportFormat2025_04_24 : RainfallExportFormatBase
{
    public List<Autodesk_aec_water_baseRainfall_1_0_0_infoObj> rainfalls { get; set; } = new();
}

public class RainfallExportFormat2025_06_13 : RainfallExportFormatBase
{

    public List<Autodesk_aec_water_baseRainfall_1_0_0_infoObj> rainfalls { get; set; } = new();

    public Dictionary<string, Autodesk_aec_water_distributionBasedRainfallTemporalPattern_1_0_0>
        customDistributions { get; set; } = new();
}

public class RainfallExportMetadataBase
{
    /// <summary>
    /// Newtonsoft's VersionConverter reads and writes this value as a version string.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.VersionConverter))]
    public System.Version nodVersion { get; set; } = new();
}

public class RainfallExportFormatBase
{
    /// <summary>
    /// Typed as the base class, so code reading this back casts it to the concrete metadata class
    /// it expects.
    /// </summary>
    public RainfallExportMetadataBase metadata { get; set; } = new RainfallExportMetadataBase();
}
