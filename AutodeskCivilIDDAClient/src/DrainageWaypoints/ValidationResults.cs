/*
 * Flattens a validation payload into waypoints. The summary map is sent once under
 * "ValidationResults" with each key prefixed "ResultType.". Each individual result is then sent as
 * its own waypoint under the same scope.
 */
namespace Autodesk.Civil.IDDA.Client.DrainageWaypoints;

using AdpUtils;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

/// <summary>
/// JsonElement values are unwrapped first, because DrainageWaypoint keeps only exact string, int,
/// long, bool or double values. For example, JSON 3 becomes long 3 and is sent as int 3, while 2.5
/// fails TryGetInt64 and becomes a double. Null, object and array elements stay as JsonElement and
/// are dropped.
/// </summary>
public class ValidationResults(Dictionary<string, object> attributes)
    : DrainageWaypoint(
        attributes.ToDictionary(kv => $"ResultType.{kv.Key}", kv => kv.Value is JsonElement e ? e.ValueKind switch
        {
            JsonValueKind.String => e.GetString(),
            JsonValueKind.Number => e.TryGetInt64(out var l) ? l : (object)e.GetDouble(),
            JsonValueKind.True or JsonValueKind.False => e.GetBoolean(),
            _ => kv.Value,
        } : kv.Value),
        "ValidationResults"
      )
{
}

public class NormalizedValidationEventResults(AdpValidationResultPayload adpPayload) : IWaypoint
{
    AdpValidationResultPayload payload = adpPayload;

    public void Reached()
    {
        // First, send the summary
        var summary = new ValidationResults(payload.Summary);
        summary.Reached();

        // One waypoint is sent per result, so a payload with N results produces N + 1 waypoints.
        foreach (var result in payload.Results)
        {
            var resultType = new DrainageWaypoint(
                attributes: new()
                {
                    { "Status", result.Status },
                    { "ObjectType", result.ObjectType },
                    { "ErrorType", result.ErrorType },
                    { "PropertyName", result.PropName },
                    { "NormalizedPath", result.Path },
                },
                scopedWayPoint: "ValidationResults"
             );

            resultType.Reached();
        }
    }
}
