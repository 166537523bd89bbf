/*
 * Sends the caller's attributes as a DrainageWaypoint scoped "AnalysisStatus".
 */
namespace Autodesk.Civil.IDDA.Client.DrainageWaypoints;

using AdpUtils;
using System.Collections.Generic;

public class AnalysisStatus(Dictionary<string, object> attributes) 
    : DrainageWaypoint(attributes, "AnalysisStatus")
{

}
