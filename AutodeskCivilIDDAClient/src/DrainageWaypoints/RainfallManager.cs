/*
 * Sends the caller's attributes as a DrainageWaypoint scoped "RainfallManager".
 */
namespace Autodesk.Civil.IDDA.Client.DrainageWaypoints;

using AdpUtils;
using System.Collections.Generic;

public class RainfallManager(Dictionary<string, object> attributes)
    : DrainageWaypoint(attributes, "RainfallManager")
{
}
