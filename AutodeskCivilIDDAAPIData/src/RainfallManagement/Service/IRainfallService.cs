/*
 * The rainfall manager API: one request by operation name and JSON payload, or one encoded string.
 */
using Autodesk.Civil.IDDA.API.Data.DataApi;

namespace Autodesk.Civil.IDDA.API.Data.RainfallManagement.Service;

public interface IRainfallService : IApiService<RainfallApiOperation>
{
}
