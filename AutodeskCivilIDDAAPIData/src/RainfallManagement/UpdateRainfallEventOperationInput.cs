using System.Collections.Generic;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

/// <summary>
/// Request model for updating rainfall events in a rainfall
/// </summary>
internal record UpdateRainfallEventOperationInput(
    /// <summary>
    /// List of rainfall event input objects
    /// </summary>
    List<RainfallEventInput> RainfallEvents,
    /// <summary>
    /// The unique identifier of the rainfall
    /// </summary>
    string RainfallId
);
