/*
 * Checks the page's navigation callbacks: zooming the view to a network object, and choosing the
 * report folder in a dialog.
 */
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.Mgd;
using System.IO;
using Xunit;

namespace Tests.Plugin;

public class NavigationTests : Plugin
{
    [Fact]
    public void The_page_zooms_to_an_object_and_an_unknown_guid_is_not_found_or_opens_that_rainfall()
    {
        Command("BelretecDrainageAnalysis", "200");

        Js("ZoomToObject", "\"200\"");
        var extents = Get<Pipe>("200").GeometricExtents;
        var view = Document.Editor.GetCurrentView();
        // The view is centred on the middle of the pipe's extents.
        Assert.Equal(((extents.MinPoint.X + extents.MaxPoint.X) / 2, (extents.MinPoint.Y + extents.MaxPoint.Y) / 2), (view.CenterPoint.X, view.CenterPoint.Y));

        // An id that is no network object gives ANALYSIS_IS_NAN. Opening its properties instead
        // opens a dialog with that id as the rainfallId.
        Assert.Equal((int)IPCCode.ANALYSIS_IS_NAN, (int)Js("ZoomToObject", "\"SET-9\"")["retCode"]);
        Js("OpenObjectProperties", "\"SET-9\"");
        Assert.EndsWith("?rainfallId=SET-9", HtmlDialog.Current.Uri);
    }

    [Fact]
    public void The_report_folder_is_chosen_in_a_folder_dialog_starting_at_the_drawing_folder()
    {
        AnswerDialog("OK");
        // The requested folder doesn't exist, so the dialog starts at the drawing's folder and OK
        // returns that folder.
        Assert.Equal(Path.GetDirectoryName(Document.Name), (string)Js("SelectFolderLocation", "\"/no/such/folder\"")["retValue"]["folderPath"]);
    }
}
