/*
 * Plain models for two notification service responses: the subscription created for a channel, and
 * the PubNub keys used to connect.
 */
namespace Autodesk.Civil.IDDA.Client.Notifications
{
    internal class SubscriptionInfo
    {
        public required string ChannelName { get; set; }
        public required Guid SubscriptionId { get; set; }

        [System.Text.Json.Serialization.JsonConstructor]
        public SubscriptionInfo() { }
    }

    internal class PubNubCredentials()
    {
        public required string PubNubSubscriptionKey { get; set; }
        public required string PubNubCipherKey { get; set; }
        /// <summary>
        /// RetrieveCredentialsAsync overwrites this with the user id taken from the access token.
        /// </summary>
        public string UserId { get; set; } = string.Empty;
    }
}
