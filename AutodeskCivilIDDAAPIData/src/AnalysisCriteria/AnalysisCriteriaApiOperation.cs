/*
 * Names the two requests the analysis criteria API accepts for the rainfall selection.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;

public enum AnalysisCriteriaApiOperation
{
    UpsertRainfallSelection,
    GetRainfallSelection
}
