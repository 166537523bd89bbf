namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

/// <summary>
/// The input container for the <see cref="RemoveRainfallEventsOperation"/>.
/// </summary>
/// <param name="RainfallId">Rainfall Object ID represented as a String.</param>
/// <param name="RainfallEventsIds">List of Rainfall Events IDs represented as a Strings.</param>
internal record RemoveRainfallEventsOperationInput(
    [property: JsonProperty(Required = Required.Always)]
    [property: NotEmpty]
    string RainfallId,

    [property: JsonProperty(Required = Required.Always)]
    List<string> RainfallEventsIds);
