namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

/// <summary>
/// The input container for the <see cref="RemoveTemporalPatternWithEvents"/>.
/// </summary>
/// <param name="temporalPatternId">Temporal Pattern ID represented as a String.</param>
/// <param name="rainfallWithEvents">Rainfall Sets with the storm ids of the events to remove.</param>
/// <param name="rainfallIds">Rainfall Sets to remove whole.</param>
internal record RemoveTemporalPatternWithEventsInput(
    string temporalPatternId,
    IEnumerable<RainfallWithEventsToRemove> rainfallWithEvents,
    IEnumerable<string> rainfallIds);
