/*
 * Base for notification service endpoints. It picks a host for the environment, lets a registry
 * value replace it, and builds the credentials and subscriptions URLs under the fevnt/v1 path.
 * Subclasses supply the event type and the scoped URN that subscriptions use.
 */
using Autodesk.Civil.IDDA.Mgd;

namespace Autodesk.Civil.IDDA.Client.Notifications
{
    internal abstract class L3ServiceInfo
    {
        static readonly Dictionary<EnvironmentType, string> hostMap = new Dictionary<EnvironmentType, string>
        {
            { EnvironmentType.SANDBOX, "https://developer-stg.api.autodesk.com" },
            { EnvironmentType.QA, "https://developer-stg.api.autodesk.com" },
            { EnvironmentType.PROD, "https://developer.api.autodesk.com" }
        };

        private readonly string host;
        private readonly string service = "fevnt/v1";

        protected EnvironmentType EnvType;

        protected L3ServiceInfo(EnvironmentType envType)
        {
            EnvType = envType;
            // An environment missing from the map gets the PROD host.
            if (!hostMap.TryGetValue(envType, out host!))
            {
                host = "https://developer.api.autodesk.com"; // Default fallback URL
            }
            // Any non-null registry value replaces the mapped host, whatever the environment.
            host = ServiceInfo.ReadServiceHostFromRegistry() ?? host;
        }

        public string GetBaseEndpoint() => host + "/" + service;
        /// <summary>
        /// For PROD with no registry value, this is the PROD host followed by
        /// /fevnt/v1/credentials.
        /// </summary>
        public string GetCredentialsEndpoint() => GetBaseEndpoint() + "/credentials";
        public string GetSubscriptionsEndpoint() => GetBaseEndpoint() + "/subscriptions";

        public abstract string GetEventType();
        public abstract string GetScopedEventURN();
    }
}
