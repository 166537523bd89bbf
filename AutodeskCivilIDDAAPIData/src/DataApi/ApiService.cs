/*
 * Dispatches a request to the operation registered for its name. The encoded form is the JSON
 * object {"operationName": <name or number>, "payload": <operation input>}. Every response carries
 * the operation name and whether it changes data; an operation that throws is answered with
 * ERROR_GENERAL and the exception's message.
 */
using System.Text.Json;

namespace Autodesk.Civil.IDDA.API.Data.DataApi;

public abstract class ApiService<T> : IApiService<T> where T : Enum, IConvertible
{
    protected Dictionary<T, IApiOperation> Operations { get; set; } = new Dictionary<T, IApiOperation>();

    protected abstract bool IsMutationOperation(T operation);

    public ApiResponse HandleRequest(T operationName, JsonElement payload)
    {
        var meta = new ApiResponseMetadata(operationName.ToString(), IsMutationOperation(operationName));
        try
        {
            return Operations[operationName].HandleRequest(payload).WithMeta(meta);
        }
        catch (Exception e)
        {
            return new ApiErrorResponse(IPCCode.ERROR_GENERAL, e.Message).WithMeta(meta);
        }
    }

    public ApiResponse HandleRequest(string encodedPayload)
    {
        T operationName;
        JsonElement payload;
        try
        {
            using var request = JsonDocument.Parse(encodedPayload);
            operationName = (T)Enum.Parse(typeof(T), request.RootElement.GetProperty("operationName").ToString());
            payload = request.RootElement.TryGetProperty("payload", out var value) ? value.Clone() : default;
        }
        catch (Exception e) when (e is JsonException or KeyNotFoundException or ArgumentException or InvalidOperationException)
        {
            return new ApiErrorResponse(IPCCode.ERROR_INVALID_PAYLOAD, e.Message);
        }

        return HandleRequest(operationName, payload);
    }
}
