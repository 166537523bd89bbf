namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

/// <summary>
/// The input container for the <see cref="GetRainfallEventOperation"/>.
/// </summary>
/// <param name="RainfallId">Rainfall Object ID represented as a String.</param>
/// <param name="EventId">Rainfall Event Object ID represented as a String.</param>
internal record GetRainfallEventOperationInput(
    [property: JsonProperty(Required = Required.Always)]
    [property: NotEmpty]
    string RainfallId,

    [property: JsonProperty(Required = Required.Always)]
    [property: NotEmpty]
    string EventId);
