/*
 * Runs each read and write of the rainfall selection inside a database transaction and hands the
 * work to the analysis criteria storage. The factory wires the repository to the storage from
 * AnalysisCriteriaStorageFactory, and AnalysisCriteriaServiceFactory builds on that factory.
 */
using Autodesk.Civil.IDDA.API.Data.Utils;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisCriteria
{
    public class AnalysisCriteriaRepository : IAnalysisCriteriaRepository
    {
        private readonly IAnalysisCriteriaStorage _analysisCriteriaStorage;

        public AnalysisCriteriaRepository(IAnalysisCriteriaStorage analysisCriteriaStorage)
        {
            _analysisCriteriaStorage = analysisCriteriaStorage;
        }

        public void UpsertRainfallSelection(IEnumerable<string> rainfallSelection)
        {
            // The storage upserts the given ids; the duplicate and merge rules are the storage's
            // own.
            DatabaseUtils.WithTransactionVoid(() => _analysisCriteriaStorage.UpsertRainfallSelection(rainfallSelection));
        }

        public void RemoveRainfallsFromSelection(IEnumerable<string> rainfallSelectionToRemove)
        {
            DatabaseUtils.WithTransactionVoid(() => _analysisCriteriaStorage.DeleteRainfallSelection(rainfallSelectionToRemove));
        }

        public IEnumerable<string> GetRainfallSelection()
        {
            // ToList reads the whole selection while the transaction is still open, rather than
            // leaving a lazy sequence to be read later.
            return DatabaseUtils.WithTransaction(() => _analysisCriteriaStorage.ReadRainfallSelection().ToList());
        }
    }

    public static class AnalysisCriteriaRepositoryFactory
    {
        public static IAnalysisCriteriaRepository Create()
        {
            // Each call builds a new repository around a new storage.
            return new AnalysisCriteriaRepository(AnalysisCriteriaStorageFactory.Create());
        }
    }
}
