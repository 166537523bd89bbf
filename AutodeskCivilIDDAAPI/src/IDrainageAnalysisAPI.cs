/*
 * Declares the drainage analysis operations as paired writes and reads of rainfall sets, temporal
 * patterns and the analysis selection by id. A combined call writes rainfall sets and then selects
 * them. Every method returns a result object rather than bare data, so callers check Success.
 */
using Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;

namespace Autodesk.Civil.IDDA.API;

public interface IDrainageAnalysisAPI
{
    DrainageAnalysisAPIResult WriteRainfalls(
        IEnumerable<RainfallSetInput> rainfallSetsInput);
    DrainageAnalysisAPIResult<IEnumerable<RainfallSetOutput>> ReadRainfalls();

    DrainageAnalysisAPIResult WriteTemporalPatterns(
        IEnumerable<TemporalPattern> temporalPatternsInput);
    DrainageAnalysisAPIResult<IEnumerable<TemporalPattern>> ReadTemporalPatterns();
    
    DrainageAnalysisAPIResult WriteAnalysisSelection(IEnumerable<string> analysisSelectionsInput);
    DrainageAnalysisAPIResult<IEnumerable<AnalysisRainfallsSelection>> ReadAnalysisSelection();

    DrainageAnalysisAPIResult WriteAnalysisRainfallSelection(IEnumerable<RainfallSetInput> rainfallSetInputs);
    DrainageAnalysisAPIResult<IEnumerable<RainfallSetOutput>> ReadAnalysisRainfallSelection();
}
