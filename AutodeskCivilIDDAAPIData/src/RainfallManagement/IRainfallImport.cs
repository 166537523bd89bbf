/*
 * Imports serialized rainfall sets, optionally overwriting existing data; one overload also says
 * whether the data was already migrated.
 */
namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public interface IRainfallImport
{
    void ImportRainfallSets(string rainfallData, bool overwriteData);
    void ImportRainfallSets(string rainfallData, bool overwriteData, bool hasMigrated);
}
