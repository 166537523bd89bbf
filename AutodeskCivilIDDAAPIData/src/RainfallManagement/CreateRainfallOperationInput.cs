using Newtonsoft.Json;
using System.Collections.Generic;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

/// <summary>
/// Request model for creating a new rainfall with its events
/// </summary>
internal record CreateRainfallOperationInput(
    /// <summary>
    /// The unique identifier of the rainfall
    /// </summary>
    [property: JsonProperty(Required = Required.Always)] [NotEmpty] string RainfallId, 
    /// <summary>
    /// List of rainfall event input objects
    /// </summary>
    [property: JsonProperty(Required = Required.Always)] List<RainfallEventInput> RainfallEvents
);
