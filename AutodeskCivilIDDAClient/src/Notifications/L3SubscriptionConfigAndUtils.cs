/*
 * Reads the access token, and the user id inside it, for the notification code. Also defines the
 * subscription settings that L3NetworkManager needs: the channel and its prefix, the entity URN
 * and the request body.
 */
using Autodesk.Civil.IDDA.Mgd;
using Microsoft.IdentityModel.JsonWebTokens;
using System.Security.Claims;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Autodesk.Civil.IDDA.Client.Notifications
{
    internal static class TokenUtils
    {
        public static string GetUserId()
        {
            // Every call fetches a fresh token and parses it. The first claim of type userid is
            // used, and a token without one throws InvalidOperationException.
            var jwt = new JsonWebTokenHandler().ReadJsonWebToken(GetAccessToken());

            string? userId = jwt?.Claims
                .FirstOrDefault(c => c.Type == "userid")?
                .Value;

            if (userId == null)
                throw new InvalidOperationException("User ID not found in token.");

            return userId;
        }

        public static string GetAccessToken()
        {
            // data:read needed by C3D, and data:write needed for water-analysis api usage
            return ServiceUtils.GetO2Tk("data:read data:write");
        }
    }

    internal interface IL3SubscriptionConfig
    {
        /// <summary>
        /// Every channel a config creates starts with this, which is how ClearSubscriptions finds
        /// the earlier ones.
        /// </summary>
        string ChannelPrefix { get; }
        string Channel { get; }
        string EntityUrn { get; }
        string EventType { get; }
        IEnumerable<string> Filters { get; }
        object AsRequestContent { get; }
    }
}
