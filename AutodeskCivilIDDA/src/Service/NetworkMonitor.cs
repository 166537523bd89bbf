/*
 * Polls the service base endpoint every five seconds with an HTTP GET and pushes {"online":
 * true|false} to the web UI as "networkStatus". Any completed response counts as online, whatever
 * its status code; only a thrown exception reports offline. StartMonitoring runs one loop per
 * process, and StopMonitoring ends that loop through the shared cts.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Civil.IDDA.Client;
using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.Service
{

    public static class NetworkMonitor
    {
        static readonly string HEALTHCHECK_URL = ServiceInfo.GetBaseEndpoint();
        static readonly int HEALTHCHECK_INTERVAL = 5000;

        static readonly HttpClient client = new();
        static readonly CancellationTokenSource cts = new();
        /// <summary>
        /// Never reset. After StopMonitoring, a later StartMonitoring returns immediately, and cts
        /// also stays cancelled.
        /// </summary>
        static bool started = false;

        public static async Task StartMonitoring(CancellationToken token)
        {
            if (started)
                return;

            started = true;

            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, cts.Token);
            var linkedToken = linkedCts.Token;

            while (!linkedToken.IsCancellationRequested)
            {
                try
                {
                    await client.GetAsync(HEALTHCHECK_URL);
                    WebInterop.acjsInvokeAsync("networkStatus", JsonConvert.SerializeObject(new Dictionary<string, bool>()
                    {
                        ["online"] = true
                    }));
                }
                catch
                {
                    WebInterop.acjsInvokeAsync("networkStatus", JsonConvert.SerializeObject(new Dictionary<string, bool>()
                    {
                        ["online"] = false
                    }));
                }

                // On cancellation this delay throws TaskCanceledException. The loop therefore
                // usually ends with that exception reaching the awaiting caller rather than
                // through the while condition.
                await Task.Delay(HEALTHCHECK_INTERVAL, linkedToken);
            }
        }

        public static void StopMonitoring()
        {
            cts.Cancel();
        }
    }
}
