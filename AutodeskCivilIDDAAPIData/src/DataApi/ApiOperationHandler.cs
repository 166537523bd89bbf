/*
 * Base classes of the API operations: turns the raw JSON payload into the operation's input type
 * (Newtonsoft, with the storm-detail converter) and checks its data annotations before the
 * operation runs. A payload that does not read or does not validate is answered with
 * ERROR_INVALID_PAYLOAD.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using Autodesk.Civil.IDDA.API.Data.DataApi.Serialization;
using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.API.Data.DataApi;

public abstract class ApiOperationHandler<T> : IApiOperation
{
    private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
    {
        Converters = { new StormDetailConverter() }
    };

    public abstract ApiResponse HandleRequest(T payload);

    public ApiResponse HandleRequest(JsonElement dataJson)
    {
        T payload;
        var errors = new List<ValidationResult>();
        try
        {
            payload = JsonConvert.DeserializeObject<T>(dataJson.GetRawText(), settings);
        }
        catch (Exception e) when (e is Newtonsoft.Json.JsonException or InvalidOperationException)
        {
            return new ApiErrorResponse(IPCCode.ERROR_INVALID_PAYLOAD, e.Message);
        }

        if (payload == null || !Validator.TryValidateObject(payload, new ValidationContext(payload), errors, true))
        {
            return new ApiErrorResponse(IPCCode.ERROR_INVALID_PAYLOAD, string.Join(" ", errors.Select(e => e.ErrorMessage)));
        }

        return HandleRequest(payload);
    }
}

public abstract class ApiOperationHandler : IApiOperation
{
    public abstract ApiResponse HandleRequest();

    public ApiResponse HandleRequest(JsonElement dataJson) => HandleRequest();
}
