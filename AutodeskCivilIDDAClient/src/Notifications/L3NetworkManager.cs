/*
 * Talks to the notification service over HTTP on behalf of one subscription config. It fetches
 * PubNub credentials, creates the subscription whose channel messages arrive on, and deletes
 * earlier subscriptions for the same entity URN. All calls share one HttpClient, whose bearer
 * token and user headers are fixed at construction. Results come back as Result values. A
 * non-success HTTP status, or a body that JObject.Parse rejects, raises an exception instead, and
 * callers have to catch it.
 */
using Autodesk.Civil.IDDA.Mgd;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Text.Json;

namespace Autodesk.Civil.IDDA.Client.Notifications
{
    internal class L3NetworkManager
    {
        private readonly L3ServiceInfo serviceInfo;
        private readonly IL3SubscriptionConfig subConfig;

        public readonly HttpClient httpClient;
        public readonly string userId;

        /// <summary>
        /// The token and user id are read once here, so this instance keeps sending them. GetUserId
        /// throws if the token has no userid claim.
        /// </summary>
        public L3NetworkManager(L3ServiceInfo serviceInfo, IL3SubscriptionConfig subConfig)
        {
            this.serviceInfo = serviceInfo;
            this.subConfig = subConfig;

            httpClient = new HttpClient();
            userId = TokenUtils.GetUserId();

            httpClient.DefaultRequestHeaders.Authorization =
                new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", TokenUtils.GetAccessToken());
            httpClient.DefaultRequestHeaders.Add("x-user-id", userId);
            // The tenant header is given the same value as the user header.
            httpClient.DefaultRequestHeaders.Add("x-tenant-id", userId);
        }

        /// <summary>
        /// Returns a failed Result when the body doesn't deserialize, while an HTTP error status
        /// throws from EnsureSuccessStatusCode.
        /// </summary>
        public async Task<Result<PubNubCredentials>> RetrieveCredentialsAsync()
        {
            string endpoint = serviceInfo.GetCredentialsEndpoint();

            var request = new HttpRequestMessage(HttpMethod.Get, endpoint);
            HttpResponseMessage response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();

            var result = TryDeserialize<PubNubCredentials>(await response.Content.ReadAsStringAsync());
            if (result.IsFailure || result.Value == null)
            {
                return Result<PubNubCredentials>.Failure(result.Error!);
            }

            var credentials = result.Value;
            // The user id comes from the token, not from the credentials response.
            credentials.UserId = userId;

            return Result<PubNubCredentials>.Success(credentials);
        }

        public async Task<Result<SubscriptionInfo>> CreateSubscriptionChannel()
        {
            string endpoint = serviceInfo.GetSubscriptionsEndpoint();

            var request = new HttpRequestMessage(HttpMethod.Post, endpoint)
            {
                Content = new StringContent(JsonConvert.SerializeObject(subConfig.AsRequestContent), Encoding.UTF8, "application/json")
            };

            HttpResponseMessage response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();

            // JObject.Parse throws on a body that isn't a JSON object, so a bad body comes out as
            // an exception rather than a Result.
            var result = Result<JObject>.Success(JObject.Parse(await response.Content.ReadAsStringAsync()));
            if (result.IsFailure || result.Value == null)
            {
                return Result<SubscriptionInfo>.Failure(result.Error!);
            }

            // A missing or unparsable subscriptionId falls to Guid.Empty, which the next check
            // turns into a failure.
            var subscriptionId = result.Value["subscriptionId"]?.ToString() is { } idStr &&
                                 Guid.TryParse(idStr, out var parsedId)
                ? parsedId
                : Guid.Empty;

            if (subscriptionId == Guid.Empty)
            {
                return Result<SubscriptionInfo>.Failure("Failed to retrieve valid subscription ID.");
            }

            // The channel name is the config's own, the same one sent in the request body.
            return Result<SubscriptionInfo>.Success(new SubscriptionInfo
            {
                ChannelName = subConfig.Channel,
                SubscriptionId = subscriptionId
            });
        }

        /// <summary>
        /// Deserializes case-insensitively, so a key such as pubNubSubscriptionKey fills
        /// PubNubSubscriptionKey. Malformed JSON, including a null or empty string, becomes a
        /// failure carrying the parser's message. A JSON null literal gives "JSON content was
        /// empty.".
        /// </summary>
        private static Result<T> TryDeserialize<T>(string json)
        {
            try
            {
                var options = new JsonSerializerOptions
                {
                    PropertyNameCaseInsensitive = true
                };
                var value = System.Text.Json.JsonSerializer.Deserialize<T>(json ?? "", options);
                return value is not null ? Result<T>.Success(value) : Result<T>.Failure("JSON content was empty.");
            }
            catch (System.Text.Json.JsonException ex)
            {
                return Result<T>.Failure("JSON Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Lists every subscription for this config's entity URN and deletes those whose channel
        /// starts with ChannelPrefix and were created at or before the cutoff. The created time is
        /// converted to UTC before the comparison. Channels left by other instances with the same
        /// prefix are removed too.
        /// </summary>
        public async Task<Result<bool>> ClearSubscriptions(DateTime priorToAndIncluding)
        {
            var allSubsUrl = serviceInfo.GetSubscriptionsEndpoint();
            var query = $"?entityUrn={subConfig.EntityUrn}";

            var request = new HttpRequestMessage(HttpMethod.Get, allSubsUrl + query);
            var response = await httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();

            var result = Result<JObject>.Success(JObject.Parse(await response.Content.ReadAsStringAsync()));
            if (result.IsFailure || result.Value == null)
            {
                return Result<bool>.Failure(result.Error!);
            }

            var results = result.Value["results"];
            // A missing results array gives an empty set, so the method succeeds without deleting
            // anything.
            var matching = results?
                .Where(x =>
                {
                    var channel = x["channel"]?.ToString() ?? string.Empty;
                    // An entry with no created time counts as the earliest possible date, so it is
                    // deleted whenever its channel matches. Example: with the cutoff at now, a
                    // prefixed channel created a minute ago matches, while a channel named
                    // otherwise is kept.
                    var createdDate = x["created"]?.ToObject<DateTime>() ?? DateTime.MinValue;
                    return channel.StartsWith(subConfig.ChannelPrefix) &&
                           createdDate.ToUniversalTime() <= priorToAndIncluding;
                })
                .ToArray() ?? [];

            try
            {
                // Deletes run concurrently. If any delete fails, the first error is reported as a
                // failure, though other deletes may already have gone through.
                await Task.WhenAll(matching.Select(async sub =>
                {
                    var subscriptionIdStr = sub["subscriptionId"]?.ToString();
                    var subscriptionId = Guid.TryParse(subscriptionIdStr, out var parsed) ? parsed : Guid.Empty;

                    var deleteUrl = $"{allSubsUrl}/{subscriptionId}";
                    var request = new HttpRequestMessage(HttpMethod.Delete, deleteUrl);
                    (await httpClient.SendAsync(request)).EnsureSuccessStatusCode();
                    return;
                }));

                return Result<bool>.Success(true);
            }
            catch (Exception ex)
            {
                return Result<bool>.Failure("Error during subscription cleanup: " + ex.Message);
            }
        }
    }
}
