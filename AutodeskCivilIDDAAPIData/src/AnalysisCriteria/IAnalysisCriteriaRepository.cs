/*
 * Declares how the list of rainfall set ids chosen for analysis is written, trimmed and read back;
 * implementations decide where the list is kept.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;

public interface IAnalysisCriteriaRepository
{

    /// <summary>
    /// Define the list of rainfall set selected to be analysed.
    /// </summary>
    /// <param name="rainfallSelection">Rainfall set list selected.</param>
    void UpsertRainfallSelection(IEnumerable<string> rainfallSelection);
    
    /// <summary>
    /// Takes only the ids to drop from the selection, not a full replacement list.
    /// </summary>
    void RemoveRainfallsFromSelection(IEnumerable<string> rainfallSelectionToRemove);
    /// <summary>
    /// Get the list of rainfall set selected to be analysed.
    /// </summary>
    /// <returns>Rainfall set list selected.</returns>
    IEnumerable<string> GetRainfallSelection();
}
