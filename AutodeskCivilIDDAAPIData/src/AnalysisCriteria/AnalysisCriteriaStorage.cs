/*
 * Stores the analysis rainfall selection as one string list under a single key. Deletion reads the
 * stored list, removes the given entries and saves what is left, so every change replaces the
 * whole list.
 */
using Autodesk.Civil.IDDA.API.Data.Utils;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisCriteria
{
    public class AnalysisCriteriaStorage : IAnalysisCriteriaStorage
    {
        private readonly StorageKeys storageKeys;

        public AnalysisCriteriaStorage(StorageKeys storageKeys)
        {
            this.storageKeys = storageKeys;
        }

        public void UpsertRainfallSelection(IEnumerable<string> rainfallSelection)
        {
            DatabaseUtils.SaveDataToNod(rainfallSelection.ToList(), storageKeys.GetRainfallSelectionKey());
        }

        public void DeleteRainfallSelection(IEnumerable<string> rainfallSelectionToRemove)
        {
            // Except also drops duplicates, so a stored [a, b, a, c] minus [c] is saved as [a, b].
            UpsertRainfallSelection(ReadRainfallSelection().Except(rainfallSelectionToRemove));
        }

        public IEnumerable<string> ReadRainfallSelection()
        {
            // If nothing is stored and the load returns null, this returns an empty list, so a
            // delete on empty storage saves an empty list.
            return DatabaseUtils.LoadDataFromNod<List<string>>(storageKeys.GetRainfallSelectionKey()) ?? [];
        }
    }

    public static class AnalysisCriteriaStorageFactory
    {
        public static IAnalysisCriteriaStorage Create()
        {
            return new AnalysisCriteriaStorage(StorageKeys.Instance);
        }
    }
}
