namespace Autodesk.Civil.IDDA.Client.DrainageWaypoints;

using AdpUtils;
using System.Collections.Generic;

// On Apply results window, after hitting apply
public class ApplyResults(Dictionary<string, object> attributes)
    : DrainageWaypoint(attributes, "ApplyResults")
{
}
