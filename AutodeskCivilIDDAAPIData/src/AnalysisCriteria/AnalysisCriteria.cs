/*
 * The analysis criteria as older versions kept them in the drawing (key BELRETEC_IDDA_Analysis_Criteria):
 * the rainfalls with their storm details. They are read to migrate that data, so the member names are
 * those of the stored JSON. The other members are the settings that the analysis payload's criteria take.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;

public class AnalysisCriteria
{
    public string guid { get; set; } = Guid.NewGuid().ToString();
    public double junctionFloodRiskMargin { get; set; }
    public bool prefillManholeSumps { get; set; }
    public string timeStepMode { get; set; } = "Default";
    public double urbanCreep { get; set; }
    public string urbanCreepOption { get; set; } = "None";
    public int outputInterval { get; set; }
    public List<BaseRainfall> rainfalls { get; set; } = [];
}

public class BaseRainfall
{
    public string guid { get; set; } = "";
    public string versionGUID { get; set; } = "";
    public string label { get; set; } = "";
}

public class KnownRainfall : BaseRainfall
{
    public List<IncreaseRainfall> increaseRainfalls { get; set; } = [];
    public List<KnownStormDetail> stormDetails { get; set; } = [];
}

public class IDFRainfall : BaseRainfall
{
    /// <summary>
    /// The file formats an IDF table is imported from.
    /// </summary>
    public enum IDFFileFormats
    {
        IDF_FILE,
        SSA_FILE,
        NOAA_FILE,
        HYDROFLOW_FILE
    }
}

public class IncreaseRainfall
{
    public string guid { get; set; } = "";
    public double increaseRainfallValue { get; set; }
}

public class KnownStormDetail
{
    public string guid { get; set; } = "";
    public string label { get; set; } = "";
    public double runTime { get; set; }
    public int startDate { get; set; }
    public double startTime { get; set; }
    public List<TimeDepth> timeDepths { get; set; } = [];
}

public class TimeDepth
{
    public double time { get; set; }
    public double depth { get; set; }
}
