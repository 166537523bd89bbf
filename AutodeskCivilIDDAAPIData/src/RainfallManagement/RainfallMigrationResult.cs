/*
 * Migration outcome: whether an update is required, plus the rainfall data string, empty by
 * default.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class RainfallMigrationResult
{
    public bool requiresUpdate { get; set; } = false;
    public string rainfallData { get; set; } = string.Empty;
}
