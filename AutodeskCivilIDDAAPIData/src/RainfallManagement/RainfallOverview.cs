/*
 * Summary of a rainfall set: its event ids, timestamps, an optional maximum runtime and the
 * subtype string.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class RainfallOverview
{
    public string id { get; set; } = "";
    public string rainfallLabel { get; set; } = "";
    public List<string> eventIds { get; set; } = [];
    public DateTime created { get; set; }
    public DateTime updated { get; set; }
    public double? maxRuntime { get; set; }

    /// <summary>
    /// Holds the sub type, ex. autodesk.aec.water:rainfall.idf-1.0.0
    /// </summary>
    public required string rainfallType { get; set; }

    /// <summary>
    /// Copies eventIds into a new list, so adding to or removing from the clone's list leaves the
    /// original untouched. The other fields are strings or values and are copied by assignment.
    /// </summary>
    public RainfallOverview Clone()
    {
        return new RainfallOverview
        {
            id = id,
            rainfallLabel = rainfallLabel,
            eventIds = new List<string>(eventIds),
            created = created,
            updated = updated,
            maxRuntime = maxRuntime,
            rainfallType = rainfallType
        };
    }
}
