/*
 * Follows an analysis status through NotificationsHandler, either by polling a fallback delegate
 * or by realtime messages, until it reaches a final state.
 */
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Client.Notifications;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Client;

// The analysis status followed as the plug-in follows it: polling the client, or realtime messages.
public class NotificationsTests : Service
{
    /// <summary>
    /// Collects each status the handler reports and cancels on SUCCEEDED or FAILED; the wait fails
    /// after 30 seconds, and the last status seen is returned.
    /// </summary>
    private static string Follow(bool useRealtime, Func<string, JObject> fallback)
    {
        using var cancellation = new CancellationTokenSource();
        var statuses = new List<string>();
        var handler = new NotificationsHandler<JObject>(fallback, status =>
        {
            // The null-conditional keeps a message without an analysis object from throwing; it is
            // recorded as a null status.
            statuses.Add((string)status["analysis"]?["status"]);
            if (statuses.Last() is "SUCCEEDED" or "FAILED")
                cancellation.Cancel();
        }, useRealtime, cancellation.Token);
        Thread.Sleep(useRealtime ? 1000 : 0);
        handler.StartListening(StartAnalysis());
        Assert.True(cancellation.Token.WaitHandle.WaitOne(TimeSpan.FromSeconds(30)));
        return statuses.Last();
    }

    [Fact]
    public void The_status_is_polled_to_success_through_a_network_error()
    {
        var polls = 0;
        // The first poll points the host at a closed port so it fails, and later polls restore the
        // service address.
        Assert.Equal("SUCCEEDED", Follow(false, id =>
        {
            SetHost(polls++ == 0 ? "http://127.0.0.1:1" : BaseUrl);
            return JObject.Parse(IDDAClient.GetAnalysis(id));
        }));
        // More than one poll proves that polling went on after the network error.
        Assert.True(polls > 1);
    }

    [Fact]
    public void The_status_arrives_in_realtime_messages()
    {
        // Messages come from the service itself, and the fallback throws, so the status has to
        // arrive by message.
        Environment.SetEnvironmentVariable("PUBNUB_ORIGIN", BaseUrl);
        Assert.Equal("SUCCEEDED", Follow(true, id => throw new Exception("polled")));
    }

    [Fact]
    public void Realtime_falls_back_to_polling_when_the_messaging_service_is_unreachable()
    {
        // With the messaging origin unreachable, the handler has to use the polling fallback to
        // see success.
        Environment.SetEnvironmentVariable("PUBNUB_ORIGIN", "http://127.0.0.1:1");
        Assert.Equal("SUCCEEDED", Follow(true, id => JObject.Parse(IDDAClient.GetAnalysis(id))));
    }
}
