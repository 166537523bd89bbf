/*
 * Sends blocking, authenticated HTTP calls to the analysis service and returns each response body
 * as a string. Every public call builds a URL from ServiceInfo's base endpoint, and PostRequest or
 * GetRequest wraps it in a request for SendRequest. SendRequest adds a bearer token and, when the
 * registry holds a valid region, a region header, then sends the request on one shared HttpClient.
 * Failures go through HandleCommunicationException, which throws a CommunicationException whose
 * IPCCode separates offline network, bad credentials, denied access and other server errors. An
 * error it doesn't recognise is logged, and null is returned instead.
 */
using System.Net.Http.Headers;
using Autodesk.Civil.IDDA.Mgd;
using Autodesk.Civil.IDDA.API.Data.DataApi;

namespace Autodesk.Civil.IDDA.Client
{
    public static class IDDAClient
    {
        /// <summary>
        /// One client serves every call, and no default headers are set on it, so each request
        /// carries its own Authorization and region headers.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient();

        // net48's HttpRequestException has no StatusCode: SendRequest keeps the response's status in Data.
        extension(HttpRequestException ex)
        {
            // Reads the status that SendRequest stored in Data. When that entry is absent the
            // property is null, and HandleCommunicationException treats a null status as the
            // network being offline.
            public System.Net.HttpStatusCode? StatusCode => ex.Data["StatusCode"] as System.Net.HttpStatusCode?;
        }

        /// <summary>
        /// Returns false instead of throwing: a missing token or a failed header add is only logged
        /// here, and SendRequest turns the false into an UNAUTHORIZED CommunicationException.
        /// </summary>
        private static bool AddAuthorizationHeader(HttpRequestHeaders headers)
        {
            try
            {
                string accessToken = string.Empty;

                // Only the data:read scope is requested for these calls.
                accessToken = ServiceUtils.GetO2Tk("data:read");

                if (string.IsNullOrEmpty(accessToken))
                {
                    // Caught by the catch below, so an empty token ends in a logged message and a
                    // false result, like any other failure.
                    throw new CommunicationException(IPCCode.UNAUTHORIZED, "Unauthorized");
                }

                headers.Add("Authorization", "Bearer " + accessToken);

                return true;
            }
            catch (Exception exp)
            {
                Logger.LogError(exp.Message);
                return false;
            }
        }

        public static void AddServiceRegionHeader(HttpRequestHeaders headers, ServiceInfo.IDDARegion region)
        {
            // The header value is the enum member's name as given by ToString.
            headers.Add("x-ads-region", region.ToString());
        }

        /// <summary>
        /// Throws CommunicationException for missing credentials and for the network and HTTP
        /// failures that HandleCommunicationException recognises. Any other exception is logged and
        /// null is returned, so callers have to handle a null body.
        /// </summary>
        private static string SendRequest(HttpRequestMessage request)
        {
            // add authorization header for API call
            if (!AddAuthorizationHeader(request.Headers))
            {
                Logger.LogError("Failed to add Authorization Header");
                throw new CommunicationException(IPCCode.UNAUTHORIZED, "Unauthorized");
            }

            // add service region to header
            if (Enum.TryParse(Data.Utils.Utils.ReadServiceRegionFromRegistry(), out ServiceInfo.IDDARegion region))
            {
                AddServiceRegionHeader(request.Headers, region);
            }
            else
            {
                Logger.LogError("Failed to add service region to header");
            }

            try
            {
                var response = httpClient.Send(request);

                // A non-success status becomes an HttpRequestException with the status in Data, so
                // the catch below can classify it by code.
                if (!response.IsSuccessStatusCode)
                    throw new HttpRequestException(response.ReasonPhrase) { Data = { ["StatusCode"] = response.StatusCode } };

                // Blocking on the read wraps any failure in an AggregateException, which the next
                // catch handles.
                return response.Content.ReadAsStringAsync().Result;
            }
            catch (AggregateException aggregateEx)
            {
                // Each inner exception is classified in turn, and the first one that
                // HandleCommunicationException recognises throws and ends the loop.
                foreach (var ex in aggregateEx.InnerExceptions)
                {
                    Logger.LogError(ex.Message);
                    HandleCommunicationException(ex);
                }
            }
            catch (Exception ex)
            {
                // This catch also receives the HttpRequestException raised above for a non-success
                // status.
                Logger.LogError(ex.Message);
                HandleCommunicationException(ex);
            }
            return null;
        }

        /// <summary>
        /// Maps an exception to a CommunicationException and throws it; it returns normally only
        /// for a type it doesn't list. For an HttpRequestException with no status it throws
        /// NETWORK_OFFLINE, for 401 UNAUTHORIZED, and for 403 or 404 FORBIDDEN. Any other status,
        /// say a 500, gives SERVER_UNREACHABLE.
        /// </summary>
        private static void HandleCommunicationException(object ex)
        {
            if (ex is System.Net.WebException || ex is System.Net.Sockets.SocketException)
            {
                throw new CommunicationException(IPCCode.NETWORK_OFFLINE, "Network Offline");
            }

            if (ex is System.Net.Http.HttpRequestException)
            {
                if ((ex as HttpRequestException)?.StatusCode is null)
                {
                    throw new CommunicationException(IPCCode.NETWORK_OFFLINE, "Network Offline");
                }
                else if ((ex as HttpRequestException).StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    throw new CommunicationException(IPCCode.UNAUTHORIZED, "Unauthorized");
                }
                else if ((ex as HttpRequestException).StatusCode == System.Net.HttpStatusCode.Forbidden
                    || (ex as HttpRequestException).StatusCode == System.Net.HttpStatusCode.NotFound)
                {
                    throw new CommunicationException(IPCCode.FORBIDDEN, "Access Denied");
                }
                else
                {
                    throw new CommunicationException(IPCCode.SERVER_UNREACHABLE, "Server Unreachable");
                }
            }
        }

        private static string PostRequest(string url, string payload)
        {
            // The payload is sent unchanged as UTF-8 JSON; nothing is serialized here.
            var request = new HttpRequestMessage(HttpMethod.Post, url)
            {
                Content = new StringContent(payload, System.Text.Encoding.UTF8, "application/json")
            };
            return SendRequest(request);
        }
        private static string GetRequest(string url)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            return SendRequest(request);
        }

        /// <summary>
        /// Defaults to the swmmifd engine, so the URL ends in /analysis-validations/swmmifd.
        /// </summary>
        public static string StartValidation(string payload)
        {
            return StartValidation(payload, ServiceInfo.EngineType.swmmifd);
        }
        public static string StartValidation(string payload, ServiceInfo.EngineType engine)
        {
            string url = $"{ServiceInfo.GetBaseEndpoint()}/analysis-validations/{engine}";
            return PostRequest(url, payload);
        }

        public static string GetValidationResults(string validationId)
        {
            string url = $"{ServiceInfo.GetBaseEndpoint()}/analysis-validations/{validationId}";
            return GetRequest(url);
        }

        public static string GetValidationResultDetails(string detailPath)
        {
            // detailPath is appended with no separator, so it has to begin with its own slash.
            string url = ServiceInfo.GetBaseEndpoint() + detailPath;
            return GetRequest(url);
        }

        public static string StartAnalysis(string payload)
        {
            return StartAnalysis(payload, ServiceInfo.EngineType.swmmifd);
        }
        public static string StartAnalysis(string payload, ServiceInfo.EngineType engine)
        {
            string url = $"{ServiceInfo.GetBaseEndpoint()}/analyses/{engine}";
            return PostRequest(url, payload);
        }

        public static string GetAnalysis(string analysisId)
        {
            string url = $"{ServiceInfo.GetBaseEndpoint()}/analyses/{analysisId}";
            return GetRequest(url);
        }

        /// <summary>
        /// Same resource as GetAnalysis, with /result-summary appended.
        /// </summary>
        public static string GetAnalysisResult(string analysisId)
        {
            string url = $"{ServiceInfo.GetBaseEndpoint()}/analyses/{analysisId}/result-summary";
            return GetRequest(url);
        }

        public static bool IsAuthenticated()
        {
            return ServiceUtils.IsAuthenticated();
        }
    }
}
