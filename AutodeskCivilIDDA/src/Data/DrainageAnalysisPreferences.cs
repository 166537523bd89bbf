/*
 * Preference data in which language, unitSystem and serverRegion are required, so every object
 * initializer must set them. The other settings default to new objects, and the theme defaults to
 * an empty string.
 */
using Autodesk.Civil.IDDA.Data.Reporting;
using Autodesk.Civil.IDDA.Data.Utils;
using Autodesk.Civil.IDDA.Mgd;

using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.Data
{
    internal class DrainageAnalysisPreferences
    {
        public EnvironmentType envType { get; set; }
        public required string language { get; set; }
        public required string unitSystem { get; set; }
        public required string serverRegion { get; set; }
        public CivilUnits units { get; set; } = new CivilUnits();
        public object tableSettings { get; set; } = new { };
        public ReportPanelSettings reportPanelSettings { get; set; } = new ReportPanelSettings();
        public string theme { get; set; } = string.Empty;
    }
}
