// Stand-in for the realtime-messaging client (package PubnubApi) as part 004 calls it: subscribing long-polls the stand-in analysis service (stubs/AnalysisService) named by PUBNUB_ORIGIN.
using System.Net.Http;
using Newtonsoft.Json.Linq;
using PubnubApi.Security.Crypto;

namespace PubnubApi;

/// <summary>
/// Unlike the PubNub client, which logs according to LogLevel, this stub never reads it and writes
/// no client log at any level.
/// </summary>
public class UserId
{
    public UserId(string value)
    {
        Value = value;
    }

    public string Value { get; }
}

public enum PubnubLogLevel { All, Trace, Debug, Info, Warn, Error, None }

public enum PNHeartbeatNotificationOption { None, Failures, All }

public enum PNStatusCategory
{
    PNUnknownCategory,
    PNConnectedCategory,
    PNUnexpectedDisconnectCategory,
    PNCancelledCategory,
    PNConnectionErrorCategory
}

public class PNConfiguration
{
    public PNConfiguration(UserId userId)
    {
        UserId = userId;
    }

    public UserId UserId { get; set; }

    public string SubscribeKey { get; set; } = string.Empty;

    public PubnubLogLevel LogLevel { get; set; } = PubnubLogLevel.None;

    public PNHeartbeatNotificationOption HeartbeatNotificationOption { get; set; } = PNHeartbeatNotificationOption.Failures;

    /// <summary>
    /// This stub never reads the crypto module, so messages reach the listeners as the service
    /// sends them, whereas the PubNub client uses a configured crypto module to decrypt incoming
    /// messages.
    /// </summary>
    public CryptoModule CryptoModule { get; set; }

    /// <summary>Base URL of the messaging service: the stand-in analysis service, from the environment variable PUBNUB_ORIGIN.</summary>
    public string Origin { get; set; } = Environment.GetEnvironmentVariable("PUBNUB_ORIGIN") ?? string.Empty;
}

public class PNMessageResult<T>
{
    internal PNMessageResult(T message)
    {
        Message = message;
    }

    public T Message { get; }
}

public class PNStatus
{
    internal PNStatus(PNStatusCategory category)
    {
        Category = category;
    }

    public PNStatusCategory Category { get; }
}

public abstract class SubscribeCallback
{
    internal abstract void OnMessage(Pubnub pubnub, PNMessageResult<object> message);

    internal abstract void OnStatus(Pubnub pubnub, PNStatus status);
}

public class SubscribeCallbackExt : SubscribeCallback
{
    public Action<Pubnub, PNMessageResult<object>> subscribeAction;

    public Action<Pubnub, PNStatus> statusAction;

    internal override void OnMessage(Pubnub pubnub, PNMessageResult<object> message) => subscribeAction?.Invoke(pubnub, message);

    internal override void OnStatus(Pubnub pubnub, PNStatus status) => statusAction?.Invoke(pubnub, status);
}

public interface ISubscribeOperation<T>
{
    ISubscribeOperation<T> Channels(string[] channels);

    ISubscribeOperation<T> WithPresence();

    void Execute();
}

/// <summary>Unsubscribes from every channel when it is made.</summary>
public class UnsubscribeAllOperation<T>
{
    internal UnsubscribeAllOperation(Pubnub pubnub)
    {
        pubnub.StopPolling();
    }
}

/// <summary>
/// A client of the stand-in service's channels: each subscribed channel is long-polled at
/// {Origin}/v2/subscribe/{SubscribeKey}/{channel}/0?tt={next message}, and each message is handed to the listeners,
/// JSON-decoded (a JSON string arrives as a string). A failed poll is reported to the listeners as a connection
/// error (before any answer) or an unexpected disconnect, and ends that channel's polling.
/// </summary>
public class Pubnub
{
    private static readonly HttpClient httpClient = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

    private readonly PNConfiguration configuration;
    private readonly List<SubscribeCallback> listeners = new();
    private CancellationTokenSource polling = new();

    public Pubnub(PNConfiguration configuration)
    {
        this.configuration = configuration;
    }

    public bool AddListener(SubscribeCallback listener)
    {
        lock (listeners)
        {
            listeners.Add(listener);
        }
        return true;
    }

    public ISubscribeOperation<T> Subscribe<T>() => new SubscribeOperation<T>(this);

    public UnsubscribeAllOperation<T> UnsubscribeAll<T>() => new UnsubscribeAllOperation<T>(this);

    public void Destroy()
    {
        StopPolling();
        lock (listeners)
        {
            listeners.Clear();
        }
    }

    internal void StopPolling()
    {
        var stopped = Interlocked.Exchange(ref polling, new CancellationTokenSource());
        stopped.Cancel();
    }

    internal void StartPolling(IEnumerable<string> channels)
    {
        foreach (var channel in channels)
        {
            var token = polling.Token;
            Task.Run(() => Poll(channel, token));
        }
    }

    private async Task Poll(string channel, CancellationToken token)
    {
        var next = "0";
        var connected = false;
        while (!token.IsCancellationRequested)
        {
            JObject reply;
            try
            {
                var url = $"{configuration.Origin.TrimEnd('/')}/v2/subscribe/{Uri.EscapeDataString(configuration.SubscribeKey)}/{Uri.EscapeDataString(channel)}/0?tt={next}&uuid={Uri.EscapeDataString(configuration.UserId?.Value ?? "")}";
                var response = await httpClient.GetAsync(url, token);
                response.EnsureSuccessStatusCode();
                reply = JObject.Parse(await response.Content.ReadAsStringAsync());
            }
            catch (Exception) when (token.IsCancellationRequested)
            {
                return;
            }
            catch (Exception)
            {
                Announce(l => l.OnStatus(this, new PNStatus(connected ? PNStatusCategory.PNUnexpectedDisconnectCategory : PNStatusCategory.PNConnectionErrorCategory)));
                return;
            }

            if (!connected)
            {
                connected = true;
                Announce(l => l.OnStatus(this, new PNStatus(PNStatusCategory.PNConnectedCategory)));
            }
            next = (string)reply["t"]["t"];
            foreach (var message in reply["m"])
            {
                var data = message["d"];
                var result = new PNMessageResult<object>(data is JValue value ? value.Value : data);
                Announce(l => l.OnMessage(this, result));
            }
        }
    }

    private void Announce(Action<SubscribeCallback> call)
    {
        SubscribeCallback[] current;
        lock (listeners)
        {
            current = listeners.ToArray();
        }
        foreach (var listener in current)
        {
            try
            {
                call(listener);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("PubnubApi stand-in: a listener failed: " + e.Message);
            }
        }
    }

    private class SubscribeOperation<T> : ISubscribeOperation<T>
    {
        private readonly Pubnub pubnub;
        private string[] channels = [];

        public SubscribeOperation(Pubnub pubnub)
        {
            this.pubnub = pubnub;
        }

        public ISubscribeOperation<T> Channels(string[] channels)
        {
            this.channels = channels;
            return this;
        }

        /// <summary>Presence events are not served by the stand-in service; the channels are subscribed as they are.</summary>
        public ISubscribeOperation<T> WithPresence() => this;

        public void Execute() => pubnub.StartPolling(channels);
    }
}
