/*
 * Shape of a validation run's status read from JSON: id, status text, an untyped failure reason
 * and a detail path. Nested objects start out created and strings empty, so they stay non-null
 * unless the JSON explicitly sets null.
 */
namespace Autodesk.Civil.IDDA.Data.Result;
public class ValidationRunStatus
{
    public Analysis analysisValidation { get; set; } = new Analysis();

    public class Analysis
    {
        public object failureReason { get; set; }
        public string id { get; set; } = string.Empty;
        public string status { get; set; } = string.Empty;
        public AnalysisDetail detail { get; set; } = new AnalysisDetail();

        public class AnalysisDetail
        {
            public string path { get; set; } = string.Empty;
        }
    }
}
