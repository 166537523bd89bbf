/*
 * Maps five camelCase JSON keys onto a positional record's constructor parameters, which
 * Newtonsoft.Json uses to build it.
 */
using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.Data.Result.Exporters
{
	/// <summary>
	/// Required.Always makes Newtonsoft.Json throw when any key is missing or null.
	/// </summary>
	public record RainfallEventInfo(
		[JsonProperty("rainfallLabel", Required = Required.Always)] string RainfallLabel,
		[JsonProperty("eventLabel", Required = Required.Always)] string EventLabel,
		[JsonProperty("rainfallEventId", Required = Required.Always)] string RainfallEventId,
		[JsonProperty("rainfallId", Required = Required.Always)] string RainfallId,
		[JsonProperty("eventId", Required = Required.Always)] string EventId
		);
}
