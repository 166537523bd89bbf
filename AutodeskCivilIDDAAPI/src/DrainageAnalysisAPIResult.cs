/*
 * Result objects returned by the API: a Success flag, an optional Message, and Data for reads.
 */
namespace Autodesk.Civil.IDDA.API;

public class DrainageAnalysisAPIResult : IDrainageAnalysisAPIResult
{
    public string? Message { get; set; }
    public bool Success { get; set; }
}

public class DrainageAnalysisAPIResult<T> : IDrainageAnalysisAPIResult<T>
{
    public string? Message { get; set; }
    public bool Success { get; set; }
    public T? Data { get; set; }
}
