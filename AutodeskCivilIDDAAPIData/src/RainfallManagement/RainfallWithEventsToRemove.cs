/*
 * Pairs one rainfall id with the ids of events to remove from it; both must be set when the object
 * is created.
 */
using System.Collections.Generic;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement;

public class RainfallWithEventsToRemove
{
    public required string rainfallId { get; set; }

    public required IEnumerable<string> eventIds { get; set; }
}
