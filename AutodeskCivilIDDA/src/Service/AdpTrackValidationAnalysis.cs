
/*
 * Holds shared static status strings plus mutable validation and analysis state, with both result
 * strings starting empty.
 */
namespace Autodesk.Civil.IDDA.Service
{
    public static class AdpTrackValidationAnalysis
    {
        public static readonly string VALIDATION_SUCCEEDED = "Validation Succeeded";
        public static readonly string VALIDATION_FAILED = "Validation Failed";

        public static readonly string ANALYSIS_CANCELLED = "Analysis Cancelled";
        public static readonly string ANALYSIS_FAILED = "Analysis Failed";
        public static readonly string ANALYSIS_SUCCEEDED = "Analysis Succeeded";

        /// <summary>
        /// This has no initializer, so it starts at 0, not at ANALYSIS_NOT_RUN (-1).
        /// </summary>
        public static int ValidationTime { get; set; }
        public static readonly int ANALYSIS_NOT_RUN = -1;

        public static string ValidationResult { get; set; } = string.Empty;
        public static string AnalysisResult { get; set; } = string.Empty;
    }
}
