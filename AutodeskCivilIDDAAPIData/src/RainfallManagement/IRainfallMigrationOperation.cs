/*
 * One migration step that turns rainfall data from version From into To, returning a
 * RainfallMigrationResult.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement
{
    public interface IRainfallMigrationOperation
    {
        RainfallMigrationResult Migrate(string rainfallData);
        Version From { get; }
        Version To { get; }
        bool RequireUpdate { get; }
    }
}
