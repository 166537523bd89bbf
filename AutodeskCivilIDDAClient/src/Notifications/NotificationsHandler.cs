/*
 * Keeps a caller updated about one analysis by passing each update, as a T, to the dispatch
 * action. In realtime mode it fetches PubNub credentials, clears old subscriptions, subscribes to
 * a fresh channel and dispatches the data of each message. It switches to calling the fallback
 * function every 5 seconds when PubNub reports a connection problem or when 30 seconds pass
 * without a message. It also polls on a later StartListening when realtime is off or setup failed.
 * The flags isListening, analysisId and inFallbackMode are shared by background tasks, listeners
 * and timers, and they decide what each of them does. Construct the handler, call StartListening
 * with the analysis id, then call Cleanup or cancel the token.
 */
using PubnubApi;
using PubnubApi.Security.Crypto;
using PubnubApi.Security.Crypto.Cryptors;
using System;

namespace Autodesk.Civil.IDDA.Client.Notifications
{
    public class NotificationsHandler<T> where T : class
    {
        private const int FALLBACK_POLLING_INTERVAL_SECONDS = 5;
        private const int TIMEOUT_NO_MESSAGES_SECONDS = 30;

        /// <summary>
        /// Owns the current polling loop; StartFallbackPolling replaces it and StopFallbackPolling
        /// clears it.
        /// </summary>
        private CancellationTokenSource? fallbackPollingCts = null;
        /// <summary>
        /// Can be reset from PubNub callbacks and from StartListening, so every swap happens under
        /// messageTimeoutLock.
        /// </summary>
        private CancellationTokenSource messageTimeoutCts = null;
        private readonly object messageTimeoutLock = new object();

        private readonly CancellationToken cancellationToken;

        private Pubnub? pubnubHandler = null;

        private bool isListening = false;
        /// <summary>
        /// Nothing here ever sets this back to false, so a handler never returns to realtime mode
        /// once it has fallen back.
        /// </summary>
        private bool inFallbackMode = false;

        private readonly Func<string, T> fallback;
        private readonly Action<T> dispatch;

        /// <summary>
        /// Created along with the handler, so all of this handler's realtime calls share one
        /// HttpClient and one bearer token.
        /// </summary>
        private readonly L3NetworkManager networkManager = new AnalysisStatusL3NetworkManager();

        private string analysisId = string.Empty;

        /// <summary>
        /// With useRealtime false, the handler starts in fallback mode and never connects.
        /// Otherwise setup runs in the background, so StartListening may be called before it
        /// finishes.
        /// </summary>
        public NotificationsHandler(Func<string, T> Fallback, Action<T> Dispatcher, bool useRealtime, CancellationToken cancellationToken)
        {
            this.fallback = Fallback;
            this.dispatch = Dispatcher;
            this.cancellationToken = cancellationToken;
            inFallbackMode = !useRealtime;

            // If the token is already cancelled, Register runs this callback at once. It stops
            // dispatching and runs Cleanup in the background, dropping any exception Cleanup
            // throws.
            cancellationToken.Register(() =>
            {
                this.isListening = false;
                this.analysisId = string.Empty;

                _ = Task.Run(async () => { try { await Cleanup(); } catch (Exception) { } });
            });

            if (useRealtime)
            {
                _ = Task.Run(async () =>
                {
                    try
                    {
                        var connectResult = await InitializeAsync();
                        if (connectResult.IsFailure)
                        {
                            // A failed setup only sets the flag; polling begins with a later
                            // StartListening.
                            inFallbackMode = true;
                        }
                        return;
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    catch (Exception)
                    {
                        inFallbackMode = true;
                    }
                }, cancellationToken);
            }
        }

        /// <summary>
        /// Returns a failure, and sets fallback mode, when credentials can't be fetched or the
        /// clean connect fails. It throws OperationCanceledException if the token is cancelled
        /// while the client is being made.
        /// </summary>
        private async Task<Result<bool>> InitializeAsync()
        {
            var credentialsResult = await TryRetrieveCredentialsAsync();
            if (credentialsResult.IsFailure || credentialsResult.Value == null)
            {
                inFallbackMode = true;
                return Result<bool>.Failure(credentialsResult.Error!);
            }

            var credentials = credentialsResult.Value;

            // Both cryptors use the same cipher key: AES-CBC is the module's default, and the
            // legacy cryptor is passed alongside it.
            var aesCbcCryptor = new AesCbcCryptor(credentials.PubNubCipherKey);
            var legacyCryptor = new LegacyCryptor(credentials.PubNubCipherKey);

            var pnConfiguration = new PNConfiguration(new UserId(credentials.UserId))
            {
                SubscribeKey = credentials.PubNubSubscriptionKey,
                LogLevel = PubnubLogLevel.Trace,
                HeartbeatNotificationOption = PNHeartbeatNotificationOption.All,
                CryptoModule = new CryptoModule(aesCbcCryptor, [legacyCryptor])
            };
            pubnubHandler = new Pubnub(pnConfiguration);
            // Checked after the client is built so that a handler cancelled during the credential
            // fetch leaves no live client behind. The throw is swallowed by the constructor's
            // task.
            if (cancellationToken.IsCancellationRequested)
            {
                pubnubHandler?.Destroy();
                pubnubHandler = null;
                cancellationToken.ThrowIfCancellationRequested();
            }
            // Listeners are attached before subscribing, so status events raised by the subscribe
            // reach AddListeners' handler.
            AddListeners();

            var connected = await CleanConnect();
            if (connected.IsFailure)
            {
                inFallbackMode = true;
                return Result<bool>.Failure(connected.Error!);
            }

            return Result<bool>.Success(true);
        }

        private async Task<Result<PubNubCredentials>> TryRetrieveCredentialsAsync()
        {
            return await networkManager.RetrieveCredentialsAsync();
        }

        private async Task<Result<bool>> SubscribeToChannels()
        {
            // The server-side subscription is created first, and the PubNub subscribe then joins
            // its channel.
            var chanResult = await networkManager.CreateSubscriptionChannel();
            if (chanResult.IsSuccess && chanResult.Value != null)
            {
                pubnubHandler?.Subscribe<string>()
                             .Channels(new string[] { chanResult.Value.ChannelName })
                             .WithPresence()
                             .Execute();

                return Result<bool>.Success(true);
            }
            else
                return Result<bool>.Failure(chanResult.Error!);
        }

        private async Task<Result<bool>> RemoveSubscriptions()
        {
            try
            {
                // Unsubscribes locally first, then deletes on the server every matching
                // subscription created up to now. Exceptions, including HTTP errors from the
                // listing, come back as a failure.
                pubnubHandler?.UnsubscribeAll<string>();

                var cleanUpQueried = DateTime.UtcNow;
                var clearResult = await networkManager.ClearSubscriptions(cleanUpQueried);

                return clearResult;
            }
            catch (Exception ex)
            {
                return Result<bool>.Failure(ex.Message);
            }
        }

        /// <summary>
        /// Replaces any pending timeout with a new one linked to the handler's token, so only the
        /// latest timer can fire. Example: messages at 0 s and 20 s leave one timer, due at 50 s.
        /// </summary>
        private void SetupMessageTimeoutTimer()
        {
            CancellationToken token;
            lock (messageTimeoutLock)
            {
                messageTimeoutCts?.Cancel();
                messageTimeoutCts?.Dispose();
                messageTimeoutCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
                token = messageTimeoutCts.Token;
            }

            // Not awaited; the loop handles its own exceptions.
            _ = MessageTimeoutLoop(TIMEOUT_NO_MESSAGES_SECONDS, token);
        }

        private async Task MessageTimeoutLoop(int timeoutSeconds, CancellationToken token)
        {
            try
            {
                await Task.Delay(TimeSpan.FromSeconds(timeoutSeconds), token);
                // Skipped once fallback mode is on, so a timeout after a status-triggered switch
                // does nothing.
                if (!token.IsCancellationRequested && !inFallbackMode)
                {
                    await AutoSwitchOver();
                }
            }
            catch (OperationCanceledException) { /* Suppress the exception when the task is cancelled */ }
            catch (Exception) { /* Suppress exceptions if there is a network issue, this is our best effort */ }
        }

        /// <summary>
        /// Polling starts at once in fallback mode. Otherwise the 30-second timer starts, and
        /// AutoSwitchOver starts polling if no message arrives in time.
        /// </summary>
        public void StartListening(string analysisId)
        {
            isListening = true;
            this.analysisId = analysisId;

            if (inFallbackMode)
            {
                StartFallbackPolling(FALLBACK_POLLING_INTERVAL_SECONDS); // Polls until the change is noticed
            }
            else
            {
                SetupMessageTimeoutTimer();
            }
        }

        private async Task AutoSwitchOver()
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return; // Don't switch over if we're already being cancelled
            }

            // Set before the first await, so status events and timeouts that arrive during the
            // switch skip AutoSwitchOver.
            inFallbackMode = true;

            try
            {
                // The Result from RemoveSubscriptions is ignored. Polling still starts in the
                // finally block if destroying the client throws.
                _ = await RemoveSubscriptions();
                pubnubHandler?.UnsubscribeAll<object>();
                pubnubHandler?.Destroy();
                pubnubHandler = null;
            }
            finally
            {
                if (isListening && !string.IsNullOrWhiteSpace(analysisId))
                {
                    StartFallbackPolling(FALLBACK_POLLING_INTERVAL_SECONDS); // Continue polling until the change is noticed
                }
            }
        }

        private void AddListeners()
        {
            // Only the four listed status categories trigger a switch to polling; every other
            // status, such as a successful connect, is ignored.
            pubnubHandler?.AddListener(new SubscribeCallbackExt
            {
                subscribeAction = PubnubMessageHandler,
                statusAction = async (PubnubApi.Pubnub _, PubnubApi.PNStatus status) =>
                {
                    switch (status.Category)
                    {
                        case PNStatusCategory.PNUnknownCategory:
                        case PNStatusCategory.PNUnexpectedDisconnectCategory:
                        case PNStatusCategory.PNCancelledCategory:
                        case PNStatusCategory.PNConnectionErrorCategory:
                            if (!inFallbackMode)
                            {
                                await AutoSwitchOver();
                            }
                            break;
                    }
                }
            });
        }
        /// <summary>
        /// Old subscriptions are cleared before the new one is created. The cutoff is taken at that
        /// moment, so the new channel isn't among the deleted ones.
        /// </summary>
        private async Task<Result<bool>> CleanConnect()
        {
            var removeResult = await RemoveSubscriptions();
            if (removeResult.IsFailure)
            {
                return Result<bool>.Failure(removeResult.Error!);
            }

            var subscribeResult = await SubscribeToChannels();
            if (subscribeResult.IsFailure)
            {
                return Result<bool>.Failure(subscribeResult.Error!);
            }

            return Result<bool>.Success(true);
        }

        /// <summary>
        /// Calls fallback at once and then after each interval until the token is cancelled,
        /// dispatching every result whether or not it changed. A CommunicationException skips one
        /// round, but any other exception from fallback or dispatch ends the loop.
        /// </summary>
        private async Task FallbackPollingLoop(int intervalInSeconds, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                if (isListening && !string.IsNullOrWhiteSpace(analysisId))
                {
                    try
                    {
                        var data = fallback.Invoke(analysisId);
                        dispatch.Invoke(data);
                    }
                    catch (CommunicationException) { /* A failed request ends no polling: the next one tries again */ }
                }

                try
                {
                    // Wait without blocking the thread
                    await Task.Delay(TimeSpan.FromSeconds(intervalInSeconds), token);
                }
                catch (OperationCanceledException)
                {
                    break; // Gracefully exit when cancellation is requested
                }
            }
        }

        /// <summary>
        /// Only one loop runs at a time, because the previous one is cancelled first. The new
        /// loop's token is linked to the handler's, so cancelling either token stops it.
        /// </summary>
        private void StartFallbackPolling(int intervalInSeconds = 5)
        {
            // Stop any previous polling
            StopFallbackPolling();

            fallbackPollingCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            // Start the asynchronous polling task
#pragma warning disable CS4014
            Task.Run(() => FallbackPollingLoop(intervalInSeconds, fallbackPollingCts.Token), fallbackPollingCts.Token);
#pragma warning restore CS4014
        }

        /// <summary>
        /// Cancel comes before Dispose so the running loop sees the request. The field is then
        /// cleared, so later calls find nothing to stop.
        /// </summary>
        private void StopFallbackPolling()
        {
            if (fallbackPollingCts != null)
            {
                try
                {
                    fallbackPollingCts?.Cancel();
                    fallbackPollingCts?.Dispose();
                    fallbackPollingCts = null;
                }
                catch (ObjectDisposedException) { }
            }
        }

        /// <summary>
        /// Clears isListening and analysisId first, so polling and message handlers stop
        /// dispatching while the rest is torn down. Then it removes the server subscriptions, stops
        /// polling and the timeout, and destroys the PubNub client. Repeated calls find the fields
        /// null and skip them.
        /// </summary>
        public async Task Cleanup()
        {
            isListening = false;
            analysisId = string.Empty;

            await RemoveSubscriptions();
            StopFallbackPolling();

            lock (messageTimeoutLock)
            {
                try
                {
                    messageTimeoutCts?.Cancel();
                    messageTimeoutCts?.Dispose();
                    messageTimeoutCts = null;
                }
                catch (ObjectDisposedException) { }
            }

            pubnubHandler?.Destroy();
            pubnubHandler = null; // Prevent further usage of the subscription
        }

        /// <summary>
        /// Every message restarts the timeout, even when nothing is listening. The message has to
        /// be a JSON string; its data property is converted to T, and null is dispatched when data
        /// is missing.
        /// </summary>
        private void PubnubMessageHandler(Pubnub _, PNMessageResult<object> message)
        {
            SetupMessageTimeoutTimer(); // Reset the message timeout timer on each message received

            if (isListening && !string.IsNullOrWhiteSpace(analysisId))
            {
                var json = (string)message.Message;
                var dataProperty = Newtonsoft.Json.Linq.JObject.Parse(json)["data"];
                var data = dataProperty?.ToObject<T>();

                dispatch.Invoke(data!); // Notify the subscriber about the new data
            }
        }
    }

    /// <summary>
    /// Outcome of an operation, reported without exceptions. Success carries a value and a null
    /// Error, while failure carries an error text and the default value. Outside subclasses, the
    /// protected constructor leaves Success and Failure as the only ways to make one.
    /// </summary>
    public class Result<T>
    {
        public bool IsSuccess { get; }
        public T? Value { get; }
        public string? Error { get; }
        public bool IsFailure => !IsSuccess;

        protected Result(bool isSuccess, T? value, string? error)
        {
            IsSuccess = isSuccess;
            Value = value;
            Error = error;
        }

        public static Result<T> Success(T value) => new(true, value, null);
        public static Result<T> Failure(string error) => new(false, default, error);
    }
}
