/*
 * A rainfall set as offered for the analysis selection: its label, id, type and event overviews.
 */
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;

public class AnalysisRainfallsSelection
{
    public string rainfallLabel { get; set; } = "";
    public string rainfallId { get; set; } = "";
    public string rainfallType { get; set; } = "";
    public IEnumerable<RainfallEventOverviewOutput> eventOverviews { get; set; } = [];
}
