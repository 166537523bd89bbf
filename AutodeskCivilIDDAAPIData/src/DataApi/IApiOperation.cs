/*
 * Gives every operation one entry point that takes raw JSON and returns an ApiResponse.
 */
using System.Text.Json;

namespace Autodesk.Civil.IDDA.API.Data.DataApi;

/// <summary>
/// Interface to provide base interface for all operations
/// </summary>
public interface IApiOperation
{
    ApiResponse HandleRequest(JsonElement dataJson);
}
