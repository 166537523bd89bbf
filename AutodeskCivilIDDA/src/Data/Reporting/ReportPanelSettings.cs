/*
 * Bundles output paths, event selection and section options for a report export, each non-null by
 * default.
 */
namespace Autodesk.Civil.IDDA.Data.Reporting
{
    public class ReportPanelSettings
    {
        public ExportPaths exportPaths { get; set; } = new ExportPaths();

        public string exportEventsSelection { get; set; } = "allUsed";

        public ExportOptionsSelection exportOptionsSelection { get; set; } = new ExportOptionsSelection();
    }
}
