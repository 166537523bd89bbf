/*
 * Checks that reaching a waypoint records its name and attributes, and that a dialog's size is
 * recorded once its docking mode is known.
 */
using Autodesk.Civil.IDDA.Client.AdpUtils;
using Autodesk.Civil.IDDA.Client.DrainageWaypoints;
using Autodesk.Civil.Internal;
using Xunit;

namespace Tests.Client;

public class WaypointTests
{
    [Fact]
    public void A_waypoint_is_reached_with_its_attributes()
    {
        // The attributes are a double, a long and a float; the expected set below keeps the double
        // and Count but has no Dropped entry.
        new ApplyResults(new() { ["DurationSeconds"] = 2.5, ["Count"] = 3L, ["Dropped"] = 1f }).Reached();

        var reached = AdpWaypoint.Reached.Last();
        Assert.Equal("CIV3D.DA.ApplyResults", reached.Name);
        Assert.Equal(new Dictionary<string, object> { ["DurationSeconds"] = 2.5, ["Count"] = 3 }, reached.Attributes);
    }

    [Fact]
    public void A_dialog_size_is_reached_once_its_docking_mode_is_known()
    {
        WindowedDialogs.SetInstanceProps(new AdpDialogWindowDimensions { DialogName = "RainfallManager", Width = 600, Height = 400, MaxWidth = 800, MaxHeight = 700 });
        var count = AdpWaypoint.Reached.Count;
        // Setting the size alone records nothing; the docking mode completes the record and adds
        // exactly one, with IsDocked false.
        WindowedDialogs.SetInstanceDockingMode("RainfallManager");

        Assert.Equal(count + 1, AdpWaypoint.Reached.Count);
        Assert.Equal(false, AdpWaypoint.Reached.Last().Attributes["IsDocked"]);
    }
}
