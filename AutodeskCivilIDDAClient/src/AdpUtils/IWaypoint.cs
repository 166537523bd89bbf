namespace Autodesk.Civil.IDDA.Client.AdpUtils;

/// <summary>
/// A usage-analytics waypoint: Reached sends it to the host's analytics.
/// </summary>
public interface IWaypoint
{
    void Reached();
}
