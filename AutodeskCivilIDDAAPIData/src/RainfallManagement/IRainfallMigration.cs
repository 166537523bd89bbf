/*
 * Brings rainfall data up to LatestDataVersion, either a passed string or the stored data, and
 * records that version.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public interface IRainfallMigration
{
    public Version LatestDataVersion { get; }
    string MigrateRainfallData(string rainfallData);
    void MigrateRainfallData();
    void SaveLatestDataVersionInNod();
}
