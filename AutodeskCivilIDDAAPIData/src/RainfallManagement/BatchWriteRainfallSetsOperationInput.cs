namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

/// <summary>
/// The input container for the <see cref="BatchWriteRainfallSetsOperation"/>.
/// </summary>
/// <param name="Remove">Rainfall Sets to remove.</param>
/// <param name="Upsert">Rainfall Sets to add or update.</param>
internal record BatchWriteRainfallSetsOperationInput(
    [property: JsonProperty(Required = Required.Always)]
    [property: NotEmpty]
    IEnumerable<string> Remove,

    [property: JsonProperty(Required = Required.Always)]
    [property: NotEmpty]
    IEnumerable<RainfallSetInput> Upsert);
