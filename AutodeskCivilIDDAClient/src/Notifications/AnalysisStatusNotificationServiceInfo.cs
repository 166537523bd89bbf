/*
 * Supplies the notification event names for analysis status and the subscription request built
 * from them. The service info maps the current environment to an event stage, which it uses in
 * both the event type and the scoped URN. The subscription config combines that stage with the
 * user id from the access token, a per-instance channel name and a JSONPath filter. The result is
 * the request body that L3NetworkManager posts.
 */
using Autodesk.Civil.IDDA.Mgd;

namespace Autodesk.Civil.IDDA.Client.Notifications
{
    internal class AnalysisStatusNotificationServiceInfo : L3ServiceInfo
    {
        private readonly string eventType;

        private static readonly Dictionary<EnvironmentType, string> eventStage = new Dictionary<EnvironmentType, string>
        {
            { EnvironmentType.SANDBOX, "autodesk.water.analysis.dev" },
            { EnvironmentType.QA, "autodesk.water.analysis.qa" },
            { EnvironmentType.PROD, "autodesk.water.analysis.prod" }
        };

        public AnalysisStatusNotificationServiceInfo() : base(ServiceUtils.GetEnvironmentType())
        {
            // An environment missing from the map falls back to the prod stage after a console
            // message.
            if (!eventStage.TryGetValue(EnvType, out eventType))
            {
                Console.WriteLine($"Invalid Environment Type: {EnvType}");
                eventType = "autodesk.water.analysis.prod";
            }
        }

        public override string GetEventType()
        {
            // For PROD this is the prod stage followed by ":entity.analysis.updated-1.0.0".
            return eventType + ":entity.analysis.updated-1.0.0";
        }

        public override string GetScopedEventURN()
        {
            return "urn:" + eventType;
        }
    }

    internal class AnalysisStatusL3SubscriptionConfig : IL3SubscriptionConfig
    {

        /// <summary>
        /// Lets an update through when the analysis has no result id yet or when it carries
        /// simulation progress.
        /// </summary>
        const string ANALYSIS_STATUS_SUBSCRIPTION_FILTER = """
            $[?(@.data.analysis.resultId == null || @.data.analysis.simulationProgress)]
            """;

        private readonly AnalysisStatusNotificationServiceInfo serviceInfo = new();

        /// <summary>
        /// Made once per instance, so each config instance gets its own channel name for its whole
        /// lifetime.
        /// </summary>
        private readonly string configGuid = Guid.NewGuid().ToString();

        public AnalysisStatusL3SubscriptionConfig() { }

        public string ChannelPrefix => "SWMMIFD-da";
        /// <summary>
        /// Begins with ChannelPrefix, which ClearSubscriptions matches to find earlier channels.
        /// </summary>
        public string Channel => ChannelPrefix + "-" + configGuid;

        /// <summary>
        /// Recomputed on every access, parsing the access token each time; it throws if the token
        /// has no userid claim.
        /// </summary>
        public string EntityUrn => serviceInfo.GetScopedEventURN() + ":user:" + TokenUtils.GetUserId();
        public string EventType => serviceInfo.GetEventType();

        public IEnumerable<string> Filters => [ANALYSIS_STATUS_SUBSCRIPTION_FILTER];

        /// <summary>
        /// Returns a fresh object on each read, so the 60-minute expiry counts from when the
        /// request is built. The snake_case names become the keys of the posted JSON.
        /// </summary>
        public object AsRequestContent => new
        {
            entityUrn = EntityUrn,
            event_type = EventType,
            delivery_mode = "WSS",
            channel = Channel,
            expiry = DateTime.UtcNow.AddMinutes(60).ToString("o"),
            filters = Filters.ToArray()
        };
    }
}
