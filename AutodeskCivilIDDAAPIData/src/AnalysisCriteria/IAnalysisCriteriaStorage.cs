/*
 * Keeps the analysis rainfall selection in the drawing's dictionary; its write, delete and read
 * calls mirror the repository's upsert, remove and get.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;

public interface IAnalysisCriteriaStorage
{
    /// <summary>
    /// Upsert rainfall selection into drawing's dictionnary.
    /// </summary>
    /// <param name="rainfallSelection">Rainfall set list selected.</param>
    void UpsertRainfallSelection(IEnumerable<string> rainfallSelection);

    /// <summary>
    /// Deletes only the given ids from the stored selection.
    /// </summary>
    void DeleteRainfallSelection(IEnumerable<string> rainfallSelectionToRemove);

    /// <summary>
    /// Read rainfall selection from drawing's dictionnary.
    /// </summary>
    /// <returns>Rainfall set list selected.</returns>
    IEnumerable<string> ReadRainfallSelection();
}
