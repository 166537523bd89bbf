/*
 * Pairs an error type with the path that locates it; both default to empty.
 */
using static Autodesk.Civil.IDDA.Data.Result.AnalysisStatus;

using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.Data
{
    internal class ErrorTypeAndPath
    {
        public string errorType { get; set; } = string.Empty;
        public string errorPath { get; set; } = string.Empty;
    }
}
