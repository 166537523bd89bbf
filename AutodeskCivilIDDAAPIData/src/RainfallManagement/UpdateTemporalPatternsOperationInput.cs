namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

/// <summary>
/// The input container for the <see cref="UpdateTemporalPatternsOperation"/>.
/// </summary>
/// <param name="TemporalPatterns">Temporal patterns read from config file.</param>
internal record UpdateTemporalPatternsOperationInput(
    [property: JsonProperty(Required = Required.Always)]
    [property: NotEmpty]
    List<TemporalPattern> TemporalPatterns);
