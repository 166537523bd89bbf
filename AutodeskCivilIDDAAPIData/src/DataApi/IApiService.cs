/*
 * Dispatches requests either by an enum operation name plus a JSON payload, or from one encoded
 * string.
 */
using System.Text.Json;

namespace Autodesk.Civil.IDDA.API.Data.DataApi;

public interface IApiService<in T> where T : Enum, IConvertible
{
    ApiResponse HandleRequest(T operationName, JsonElement payload);
    ApiResponse HandleRequest(string encodedPayload);
}
