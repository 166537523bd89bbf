/*
 * Supplies the shared L3NetworkManager base with new analysis-status service info and subscription
 * config objects at construction.
 */
using Autodesk.Civil.IDDA.Client.Notifications;

namespace Autodesk.Civil.IDDA.Client.Notifications
{
    class AnalysisStatusL3NetworkManager : L3NetworkManager
    {
        public AnalysisStatusL3NetworkManager() : base(new AnalysisStatusNotificationServiceInfo(), new AnalysisStatusL3SubscriptionConfig()) { }
    }
}
