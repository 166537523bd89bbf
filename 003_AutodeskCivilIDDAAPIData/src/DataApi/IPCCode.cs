/*
 * Status codes stored as ushort, with OK at 0 and errors grouped by area in blocks of a hundred.
 */
namespace Autodesk.Civil.IDDA.API.Data.DataApi;

public enum IPCCode : ushort
{
    OK, 

    /// <summary>
    /// Unnumbered members count up by one from the last explicit value, so ERROR_OFFLINE is 101 and
    /// ERROR_GENERAL is 106.
    /// </summary>
    ERROR_UNKNOWN = 100,

    ERROR_OFFLINE,
    ERROR_SERVICE_UNAVAILABLE,
    ERROR_TIMEOUT,

    ERROR_UNAUTHORIZED,
    ERROR_ACCESS_DENIED,

    ERROR_GENERAL,

    ERROR_ANALYSIS_FAILED = 200,

    ERROR_START_ANALYSIS,
    ERROR_GET_ANALYSIS_STATUS,
    ERROR_GET_ANALYSIS_RESULT,
    ERROR_ANALYSIS_VALIDATION,

    ERROR_START_VALIDATION = 300,
    ERROR_GET_VALIDATION_RESULT,
    ERROR_GET_VALIDATION_DETAILS,
    ERROR_VALIDATION_TIMEOUT,

    ANALYSIS_CANCELLED = 400,

    /// <summary>
    /// Set explicitly to 304, so it follows ERROR_VALIDATION_TIMEOUT (303) in the validation block
    /// although it is declared after the 400 code.
    /// </summary>
    ERROR_DEV_ERROR = 304,

    ERROR_SAVE_SERVICE_REGION = 500,
    ERROR_SAVE_ANALYSIS_CRITERIA,

    ERROR_FILE_NOT_FOUND = 600,
    ERROR_PARSING_FILE,

    ERROR_INVALID_PAYLOAD = 700,
    ERROR_DRAWING_ACCESS,
    ERROR_OBJECT_NOT_FOUND,

    Success = OK,
    DefaultSuccessCode = OK,
    BadRequest = ERROR_INVALID_PAYLOAD,
    ErrMalformedInputPayload = ERROR_INVALID_PAYLOAD,
    InvalidRequestPayload = ERROR_INVALID_PAYLOAD,
    NETWORK_OFFLINE = ERROR_OFFLINE,
    SERVER_UNREACHABLE = ERROR_SERVICE_UNAVAILABLE,
    UNAUTHORIZED = ERROR_UNAUTHORIZED,
    FORBIDDEN = ERROR_ACCESS_DENIED,
}
