/*
 * A single static list of connection guids, shared by every caller in the process.
 */
namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public static class ManningsnWarnings
    {
        public static List<string> connectionGuids { get; set; } = new List<string>();
    }
}
