/*
 * Moves the user to a drawing object identified by an ObjectId. ZoomToObject reads the entity's
 * geometric extents in a short transaction and sets the current view around their centre.
 * OpenObjectProperties matches the object's runtime class against six drainage types, selects the
 * object, and queues the matching properties command.
 */
#pragma warning disable IDE1006 // Naming Styles
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AcDbMgd = Autodesk.AutoCAD.Runtime;
using AcMgd = Autodesk.AutoCAD.ApplicationServices.Core;
using AcWnd = Autodesk.AutoCAD.Windows;
using CAD = Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.IDDA.Service;

public static class ObjectNavigator
{
    public static void ZoomToObject(ObjectId oid)
    {
        // Added to both dimensions after they are doubled, so a zero-size object still gets a
        // 50-unit view.
        double EXTRA_MARGIN = 50;

        using var tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
        // Objects that are not a CAD.Entity produce no extents and are ignored below.
        var entity = tr.GetObject(oid, OpenMode.ForRead) as CAD.Entity;
        var extents = entity?.GeometricExtents;
        tr.Commit();

        if (!extents.HasValue) { return; }
        // Example: extents (0,0)-(100,40) give centre (50,20), width 2*100+50=250 and height
        // 2*40+50=130.
        ZoomToPoint((extents.Value.MinPoint.X + extents.Value.MaxPoint.X) / 2, (extents.Value.MinPoint.Y + extents.Value.MaxPoint.Y) / 2, 2 * Math.Abs(extents.Value.MinPoint.X - extents.Value.MaxPoint.X) + EXTRA_MARGIN, 2 * Math.Abs(extents.Value.MinPoint.Y - extents.Value.MaxPoint.Y) + EXTRA_MARGIN);
    }

    public static void OpenObjectProperties(ObjectId oid)
    {
        var command = string.Empty;

        // The comparison is an exact class match, so a subclass of these types matches none of the
        // branches and leaves command empty.
        if (oid.ObjectClass == AcDbMgd.RXObject.GetClass(typeof(CAD.Pipe)))
        {
            command = "EditPipeProperties";
        }
        else if (oid.ObjectClass == AcDbMgd.RXObject.GetClass(typeof(CAD.Channel)))
        {
            command = "EditChannelProperties";
        }
        else if (oid.ObjectClass == AcDbMgd.RXObject.GetClass(typeof(CAD.Structure)))
        {
            command = "EditStructureProperties";
        }
        else if (oid.ObjectClass == AcDbMgd.RXObject.GetClass(typeof(CAD.Catchment)))
        {
            command = "EditCatchmentAreaProperties";
        }
        else if (oid.ObjectClass == AcDbMgd.RXObject.GetClass(typeof(CAD.UndergroundStorage)))
        {
            command = "EditUndergroundStorageProperties";
        }
        else if (oid.ObjectClass == AcDbMgd.RXObject.GetClass(typeof(CAD.Pond)))
        {
            command = "EditPondProperties";
        }

        // Object classes outside the six listed types return without touching the selection or
        // queueing a command.
        if (command == string.Empty)
        {
            return;
        }

        var doc = Application.DocumentManager.MdiActiveDocument;
        // The implied selection makes the queued command act on this object.
        Application.DocumentManager.MdiActiveDocument.Editor.SetImpliedSelection([oid]);
        doc.SendStringToExecute(command, true, false, false);
        // The command string carries no line ending, so this separate carriage return submits it.
        doc.SendStringToExecute("\r", true, false, false);
    }

    private static void ZoomToPoint(double x, double y, double width, double height)
    {
        var doc = Application.DocumentManager.MdiActiveDocument;

        var view = new ViewTableRecord { CenterPoint = new Point2d(x, y), Width = width, Height = height };
        doc.Editor.SetCurrentView(view);
    }
}
