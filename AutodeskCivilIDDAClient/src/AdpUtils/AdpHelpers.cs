/*
 * Defines System.Text.Json records for two payloads: a dialog's name with its current and maximum
 * window sizes, and a validation result made of a free-form summary map plus one entry per
 * problem. Every property is both C# required and JsonRequired, so deserializing JSON that lacks
 * any key throws.
 */
using System.Text.Json.Serialization;

namespace Autodesk.Civil.IDDA.Client.AdpUtils;

public record AdpDialogWindowDimensions
{
    [JsonPropertyName("dialogName")]
    [JsonRequired]
    public required string DialogName { get; init; }

    [JsonPropertyName("maxWidth")]
    [JsonRequired]
    public required int MaxWidth { get; init; }

    [JsonPropertyName("maxHeight")]
    [JsonRequired]
    public required int MaxHeight { get; init; }

    [JsonPropertyName("width")]
    [JsonRequired]
    public required int Width { get; init; }

    [JsonPropertyName("height")]
    [JsonRequired]
    public required int Height { get; init; }
}

public record AdpValidationResultPayload
{
    [JsonPropertyName("summary")]
    [JsonRequired]
    public required Dictionary<string, object> Summary { get; init; }

    [JsonPropertyName("results")]
    [JsonRequired]
    public required List<ResultItem> Results { get; init; }
    /// <summary>
    /// JsonRequired only checks that each key is present, so an explicit JSON null can still reach
    /// these string properties.
    /// </summary>
    public record ResultItem
    {
        [JsonPropertyName("status")]
        [JsonRequired]
        public required string Status { get; init; }
        [JsonPropertyName("objectType")]
        [JsonRequired]
        public required string ObjectType { get; init; }
        [JsonPropertyName("errorType")]
        [JsonRequired]
        public required string ErrorType { get; init; }
        [JsonPropertyName("propName")]
        [JsonRequired]
        public required string PropName { get; init; }
        [JsonPropertyName("path")]
        [JsonRequired]
        public required string Path { get; init; }
    }
}
