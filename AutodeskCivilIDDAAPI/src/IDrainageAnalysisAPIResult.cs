/*
 * Result contracts: a success flag and a message, with a typed Data extension.
 */
namespace Autodesk.Civil.IDDA.API;

public interface IDrainageAnalysisAPIResult
{
    bool Success { get; set; }
    string? Message { get; set; }
}
 
public interface IDrainageAnalysisAPIResult<T> : IDrainageAnalysisAPIResult
{
    T? Data { get; set; }
}
