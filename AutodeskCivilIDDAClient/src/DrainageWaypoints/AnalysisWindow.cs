/*
 * Sends a bare waypoint when the analysis window opens. It also tracks each dialog's size and
 * docking state in a static dictionary keyed by instance id. Size updates and docking changes can
 * arrive in either order, and both go through GetOrSetInstance. The dimensions waypoint is sent
 * only after the docking state is known and width and height are nonzero. Closing a dialog removes
 * its entry, so a reopened dialog starts with empty properties.
 */
namespace Autodesk.Civil.IDDA.Client.DrainageWaypoints;

using AdpUtils;
using Internal;
using System.Collections.Generic;

/// <summary>
/// Sent when the analysis window is opened
/// </summary>
public class AnalysisWindow : IWaypoint
{
    public void Reached()
    {
        using var awp = new AdpWaypoint("CIV3D.DA.AnalysisWindowOpen");
        awp.reached();
    }
}

public static class WindowedDialogs
{
    public static readonly Dictionary<string, WindowedDialogDimensions> Instances = [];

    public static void ResetInstance(string instanceId)
    {
        Instances.Remove(instanceId);
    }

    /// <summary>
    /// Creates the entry on first use. The DialogName from SetInstanceProps must equal the
    /// instanceId given to SetInstanceDockingMode, or the two updates fill separate entries.
    /// </summary>
    private static WindowedDialogDimensions GetOrSetInstance(string instanceId)
    {
        if (!Instances.TryGetValue(instanceId, out var win))
        {
            win = new WindowedDialogDimensions(instanceId);
            Instances.Add(instanceId, win);
        }

        return win;
    }

    public static void SetInstanceDockingMode(string instanceId, bool isDocked = false, bool isClosing = false)
    {
        GetOrSetInstance(instanceId)
            .SetDockingMode(isDocked, isClosing);
    }
    public static void SetInstanceProps(AdpDialogWindowDimensions windowsDimensions)
    {
        GetOrSetInstance(windowsDimensions.DialogName)
            .SetProps(windowsDimensions);
    }
}

public class WindowedDialogDimensions(string dialogName) : IWaypoint
{
    readonly string dialogName = dialogName;
    WindowProps dialogProps = new();

    public void SetDockingMode(bool isDocked, bool onClose)
    {
        dialogProps.IsDocked = isDocked;
        // Sends before the reset, so a close still reports the final state. Every qualifying
        // docking or size update sends again, so one dialog can produce several waypoints.
        SendAnalyticsIfReady();

        if (onClose)
        {
            WindowedDialogs.ResetInstance(dialogName);
        }
    }

    void SendAnalyticsIfReady()
    {
        // For example, with Width 400 and Height 0 nothing is sent; a later SetProps with Height
        // 300 then sends.
        if (dialogProps.IsDocked.HasValue && dialogProps.Width != 0 && dialogProps.Height != 0)
        {
            Reached();
        }
    }

    public void SetProps(AdpDialogWindowDimensions adpDimensions)
    {
        dialogProps.SetProps(adpDimensions);
        SendAnalyticsIfReady();
    }

    /// <summary>
    /// Checks only IsDocked, so a direct call made before any SetProps sends zero sizes.
    /// </summary>
    public void Reached()
    {
        // We only want to send the waypoint if we have the properties we need
        if (!dialogProps.IsDocked.HasValue)
        {
            return;
        }

        var dg = new DrainageWaypoint(
            attributes: new()
            {
                { "DialogName", dialogName  },

                { "IsDocked", dialogProps.IsDocked.Value  },
                { "Width", dialogProps.Width },
                { "Height", dialogProps.Height },
                { "MaxWidth", dialogProps.MaxWidth },
                { "MaxHeight", dialogProps.MaxHeight },
            },
            scopedWayPoint: "DialogWindowDimensions"
        );

        dg.Reached();
    }
}
