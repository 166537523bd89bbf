/*
 * Holds which report sections to export, all enabled by default, and which result columns to
 * include.
 */
namespace Autodesk.Civil.IDDA.Data.Reporting
{
    public class ExportOptionsSelection
    {
        public bool analysisCriteria { get; set; } = true;

        public bool inputData { get; set; } = true;

        public bool analysisResults { get; set; } = true;

        public string analysisResultsColumns { get; set; } = "currentColumns";
    }
}
