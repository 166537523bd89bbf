/*
 * Starts a drainage analysis on the remote service, waits for it to finish and returns the outcome
 * as an IPC response string. StartAnalysis creates a notification handler bound to a linked token
 * source, sends the start request, and blocks on that source's wait handle. The handler cancels
 * the source once a SUCCEEDED or FAILED status arrives. GetAnalysisResults then polls the status
 * and either fetches and deserializes the result, returns an IPC error, or throws. The static
 * AnalysisId is shared by StartAnalysis, GetAnalysisResults and GetDebugInfo, and it is cleared
 * once GetAnalysisResults returns.
 */
#pragma warning disable IDE1006 // Naming Styles

using Autodesk.Civil.IDDA.API.Data;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.API.Data.Utils;
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Command;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.IDDA.Data.Result;
using Autodesk.Civil.IDDA.Resources;
using AcDbMgd = Autodesk.AutoCAD.Runtime;
using AcMgd = Autodesk.AutoCAD.ApplicationServices.Core;
using AcWnd = Autodesk.AutoCAD.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Autodesk.Civil.IDDA.Service;

public static class AnalysisService
{
    /// <summary>
    /// Id of the analysis that was started and whose results have not been collected yet. While it
    /// is non-null, StartAnalysis skips the start request and reads results for this id instead.
    /// </summary>
    private static string? AnalysisId;

    /// <summary>
    /// Clearing the id makes the next StartAnalysis send a fresh start request instead of reusing a
    /// cached id.
    /// </summary>
    public static void ResetAnalysisId() => AnalysisId = null;

    /// <exception cref="IPCException">
    /// 201 | data | Analysis provider failed to start analysis
    /// 202 | data | Analysis provider failed to retrieve analysis
    /// 203 | data | Analysis provider failed to retrieve analysis result that has succeeded
    /// 304 | data | Validation error
    /// </exception>
    public static string? StartAnalysis(string validationId, CancellationToken token)
    {
        // The id is still set only when an earlier call stored it and never reached a clearing
        // step, for example because GetAnalysisResults threw. In that case results are fetched for
        // that id and no new analysis is started.
        if (AnalysisId is not null)
        {
            // This is a repeated analysis request with no modification since the previous analysis.
            // Grab the result of the existing Id directly.
            var result = GetAnalysisResults(token);

            // Only clear the AnalysisId after query the result, cancellation will also trigger a new analysis request instead of using the cached analysis id even there is cached Id
            AnalysisId = null;
            return result;
        }

        // Linking to the caller's token means that caller cancellation also releases the WaitOne
        // below. The handler cancels this source on its own when the analysis ends, and the source
        // is disposed when the method returns.
        using var cancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(token);

        // The handler is built before the request is sent but is given no id until StartListening
        // is called below.
        var analysisStatusHandler = CreateAnalysisStatusNotificationHandler(cancellationTokenSource);

        if (IDDAClient.StartAnalysis(
               DrainageSiteMapping.ToAPSReferenceText(validationId))
            is not string data)
        {
            // AnalysisId is still null at this point, so the debug info carries an empty
            // analysisId.
            throw new IPCException(IPCCode.ERROR_START_ANALYSIS, null, GetDebugInfo());
        }

        // Read the result .json and handle it
        var result2 = JsonConvert.DeserializeObject<CreateAnalysisResponse>(data);
        AnalysisId = result2?.analysisId;

        // A response that deserializes to null, or that has no analysisId or an empty one, counts
        // as a failed start.
        if (string.IsNullOrEmpty(AnalysisId))
        {
            throw new IPCException(IPCCode.ERROR_START_ANALYSIS, null, GetDebugInfo());
        }

        analysisStatusHandler.StartListening(AnalysisId);

        AnalysisCommand.SyncCtrl.Invoke(new Logger.LogInfoDelegate(Logger.LogInfo), [Resources.Resources.ANALYSIS_ID + AnalysisId]);

        // The cancellationTokenSource will be cancelled in the analysisStatusHandler action when
        // analysis finished, so we need to wait this blocking until analysis is finished.
        cancellationTokenSource.Token.WaitHandle.WaitOne();

        // The wait also ends when the caller cancels. GetAnalysisResults checks the caller's token
        // itself and then returns ERROR_CLOSED instead of a result.
        var analysisResult = GetAnalysisResults(token);

        // Only clear the AnalysisId after query the result, cancellation will also trigger a new analysis request instead of using the cached analysis id even there is cached Id
        AnalysisId = null;
        return analysisResult;
    }

    /// <summary>
    /// Does nothing when no document is active. Otherwise the criteria are written into the active
    /// document's database while the document lock is held, and the lock is released when the
    /// method returns.
    /// </summary>
    public static void SaveAnalysisCriteriaToNod(API.Data.AnalysisCriteria.AnalysisCriteria criteria)
    {
        var doc = AcMgd.Application.DocumentManager.MdiActiveDocument;
        if (doc == null) { return; }
        using var documentLock = doc.LockDocument();
        DatabaseUtils.SaveAnalysisCriteriaToNod(doc.Database, criteria);
    }

    /// <summary>
    /// Polls the status of the current AnalysisId about once a second. SUCCEEDED returns the
    /// deserialized result as ERROR_SUCCESS. A ValidationError failure returns ERROR_ANALYSIS, or
    /// throws ERROR_INTERNAL when HasDevError is true. Any other failure throws, and cancellation
    /// returns ERROR_CLOSED.
    /// </summary>
    private static string? GetAnalysisResults(CancellationToken token)
    {
        if (AnalysisId == null)
        {
            throw new IPCException(IPCCode.ERROR_START_ANALYSIS, null, GetDebugInfo());
        }

        // The same settings, with nulls ignored and ErrorConverter added, are used for both the
        // status and the result deserialization.
        var settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };
        settings.Converters.Add(new ErrorConverter());

        while (!token.IsCancellationRequested)
        {
            var response = IDDAClient.GetAnalysis(AnalysisId!);

            // The token is checked again after the request because GetAnalysis may take a while,
            // so a response that arrives after cancellation is dropped.
            if (token.IsCancellationRequested)
            {
                return Utils.ReturnIPCError(IPCCode.ERROR_CLOSED);
            }

            if (response is null)
            {
                throw new IPCException(IPCCode.ERROR_CHECK_ANALYSIS, null, GetDebugInfo());
            }

            var analysisStatusResult = JsonConvert.DeserializeObject<AnalysisStatus>(response!, settings);

            switch (analysisStatusResult!.analysis!.status)
            {
                case "SUCCEEDED":
                    {
                        response = IDDAClient.GetAnalysisResult(AnalysisId!);

                        if (response == null)
                        {
                            throw new IPCException(IPCCode.ERROR_RETRIEVE_RESULT, null, GetDebugInfo());
                        }
                        // The raw service payload and the re-serialized ApsAnalysisResult are
                        // logged under two file names, so both the received form and the parsed
                        // form are recorded.
                        AnalysisCommand.SyncCtrl.Invoke(new Utils.LogAnalysisDataIntoFileDelegate(Utils.LogAnalysisDataIntoFile),
                        [response, AnalysisId, "result-aps-raw.json"]);

                        var apsAnalysisResult = JsonConvert.DeserializeObject<ApsAnalysisResult>(response, settings);

                        AnalysisCommand.SyncCtrl.Invoke(new Utils.LogAnalysisDataIntoFileDelegate(Utils.LogAnalysisDataIntoFile),
                        [JsonConvert.SerializeObject(apsAnalysisResult), AnalysisId, "result-aps.json"]);

                        return Utils.ReturnIPCResponse(IPCCode.ERROR_SUCCESS, apsAnalysisResult);
                    }
                case "FAILED":
                    {
                        AnalysisCommand.SyncCtrl.Invoke(new Utils.LogAnalysisDataIntoFileDelegate(Utils.LogAnalysisDataIntoFile),
                            [response,
                            AnalysisId,
                            "validation.json"]);

                        // Only the ValidationError failure produces a returned error. Every other
                        // failure kind throws with the full status response attached.
                        if (analysisStatusResult.analysis!.failure == "ValidationError")
                        {
                            if (analysisStatusResult.analysis.validationStatus.HasDevError())
                            {
                                throw new IPCException(IPCCode.ERROR_INTERNAL, null, response);
                            }
                            return Utils.ReturnIPCError(IPCCode.ERROR_ANALYSIS);
                        }
                        else
                        {
                            throw new IPCException(IPCCode.ERROR, null, response);
                        }
                    }
                default:
                    {
                        // Any status other than SUCCEEDED or FAILED waits up to 1000 ms and then
                        // polls again. The wait ends early if the token is cancelled.
                        token.WaitHandle.WaitOne(1000);
                        break;
                    }
            }
        }

        // The loop ends only through cancellation, so reaching this line always means the caller
        // cancelled.
        return Utils.ReturnIPCError(IPCCode.ERROR_CLOSED);
    }

    private static Client.Notifications.NotificationsHandler<AnalysisStatus> CreateAnalysisStatusNotificationHandler(CancellationTokenSource cancellationTokenSource)
    {
        // The parse result is ignored. A missing registry value (LoadItem returns "") or an
        // unparseable one leaves the flag false.
        bool.TryParse(RegistryInteractor.LoadItem(RegistryInteractorEntry.RealtimeNotifications), out var useRealtimeNotifications);

        return new Client.Notifications.NotificationsHandler<AnalysisStatus>(
            analysisId =>
            {
                var response = IDDAClient.GetAnalysis(analysisId!);
                // A null response is parsed as "{}", so the callback still gets a non-null
                // AnalysisStatus, just one with no status.
                return JObject.Parse(response ?? "{}").ToObject<AnalysisStatus>() ?? new AnalysisStatus();
            },
            payload =>
            {
                if (Logger.IsLogEnabled())
                {
                    AnalysisCommand.SyncCtrl.Invoke(new Logger.LogInfoDelegate(Logger.LogInfo), [$"received for analysisId: {payload?.analysis?.id}, status: {payload?.analysis?.status}"]);
                }

                // Every payload is forwarded to the web UI as "analysisStatus", including
                // intermediate statuses.
                WebInterop.acjsInvokeAsync("analysisStatus", JsonConvert.SerializeObject(payload));

                // Only the two terminal statuses cancel the source, which releases the blocking
                // WaitOne in StartAnalysis.
                if (payload?.analysis?.status == "SUCCEEDED" || payload?.analysis?.status == "FAILED")
                {
                    cancellationTokenSource.Cancel();
                }
            },
            useRealtimeNotifications,
            cancellationTokenSource.Token);
    }

    /// <summary>
    /// Builds the JSON attached to IPCExceptions: the current id ("" when none is set) and the UTC
    /// time at second precision.
    /// </summary>
    private static string GetDebugInfo() => JsonConvert.SerializeObject(new Dictionary<string, object>
    {
        {"analysisId", AnalysisId ?? ""},
        {"utcTime", System.DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ")},
    });
}
