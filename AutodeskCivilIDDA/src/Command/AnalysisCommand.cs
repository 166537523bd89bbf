/*
 * Registers the drawing commands that open the drainage analysis and rainfall manager windows, and
 * the JavaScript callbacks those web windows call to read the model, validate, analyse, import,
 * export and save settings. DrainageAnalysis has to run first: it loads the selected network into
 * the shared static gDrainageSystemReader and hooks database and command events, and most
 * callbacks then convert that reader's DS into a payload on demand. Edits to objects in the loaded
 * network are recorded in entityToUpdate by the modify and erase handlers. OnCommandEnded acts on
 * that record once per command: it rereads the network and pushes an updateModel message to the
 * UI. Validation and analysis run on worker tasks whose static cancellation sources CancelAnalysis
 * can trip, and both record timing and result for tracking. Every callback answers with an IPC
 * response string built by Utils.
 */
#nullable enable

using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.IDDA.Client;
using Newtonsoft.Json;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.Client.AdpUtils;
using Autodesk.Civil.IDDA.Client.DrainageWaypoints;
using Autodesk.Civil.IDDA.Service;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.IDDA.UI;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Newtonsoft.Json.Linq;
using Autodesk.Civil.IDDA.Mgd;
using Autodesk.Civil.IDDA.Data.Result;
using Autodesk.Civil.IDDA.Data.Utils;
using static Autodesk.Civil.IDDA.Service.AdpTracking;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement;
using Autodesk.Civil.IDDA.API.Data.RainfallManagement.Service;
using Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;
using System.Diagnostics;
using System.Text;
using AnalysisWindow = Autodesk.Civil.IDDA.UI.AnalysisWindow;
using AnalysisStatus = Autodesk.Civil.IDDA.Client.DrainageWaypoints.AnalysisStatus;
using Pond = Autodesk.Civil.DatabaseServices.Pond;

namespace Autodesk.Civil.IDDA.Command
{
    /// <summary>
    /// Holds only static members, so all state below is shared by every command and callback for
    /// the whole session.
    /// </summary>
    public class AnalysisCommand
    {
        /// <summary>
        /// Created without a parent. DrainageAnalysis forces its window handle into existence
        /// before doing any other work.
        /// </summary>
        public static readonly System.Windows.Forms.Control SyncCtrl = new System.Windows.Forms.Control();

        /// <summary>
        /// Request handlers built once from their factories. RainfallManagerApi and
        /// AnalysisCriteriaApi forward the raw UI payload to them unchanged.
        /// </summary>
        private static IRainfallService rainfallManager = RainfallServiceFactory.Create();
        private static IAnalysisCriteriaService acManager = AnalysisCriteriaServiceFactory.Create();
        /// <summary>
        /// Single reader shared by every callback. Its DS field is the in-memory drainage model
        /// that validation, exports and payload conversion read. It holds data only after
        /// DrainageAnalysis or OnCommandEnded has filled it.
        /// </summary>
        private static DrainageSystemReader gDrainageSystemReader = new DrainageSystemReader();
        /// <summary>
        /// Set by OpenObjectProperties when a guid matches no drawing object. RainfallManager reads
        /// it and clears it, so the id is used for one opening only.
        /// </summary>
        private static string? rainfallIdToOpen;

        /// <summary>
        /// Temporaily save the entity that would cause the network to update upon changes.
        /// </summary>
        private static ObjectId entityToUpdate = new ObjectId();
        /// <summary>
        /// Defined globally so validation can be cancelled by the user.
        /// </summary>
        private static CancellationTokenSource? analysisTokenSource = null;
        /// <summary>
        /// Non-null only while a validation may be running. CancelAnalysis checks it to decide
        /// whether there is a validation to cancel, and both ValidateSite and CreateAnalysis reset
        /// it when they finish.
        /// </summary>
        private static CancellationTokenSource? validationTokenSource = null;

        /// <summary>
        /// Modal error box titled with the analysis-failure resource string, with a single OK
        /// button. It is shown when saving the service region fails.
        /// </summary>
        private static void ShowErrorMessageBox(string msg)
        {
            System.Windows.MessageBox.Show(msg,
                Resources.Resources.ANALYSIS_FAILURE,
                System.Windows.MessageBoxButton.OK,
                System.Windows.MessageBoxImage.Error);
        }

        /// <summary>
        /// Entry command. It resets ids, asks the user for a drainage object, loads the network
        /// containing it, attaches change handlers and opens the analysis window. It returns
        /// without opening anything if required modules are missing or the selection is null or has
        /// no database.
        /// </summary>
        [CommandMethod("DrainageAnalysis", "BelretecDrainageAnalysis", "CMD_DRAINAGE_ANALYSIS", CommandFlags.Redraw)]
        public static void DrainageAnalysis()
        {
            // Forces creation of the control's window handle on the thread running the command,
            // before any other step.
            SyncCtrl.CreateControl();
   
            if (!Utils.CheckRequiredModules())
                return;

            try
            {
                // Both ids are cleared so a new session does not reuse a validation or analysis id
                // from an earlier run. CreateAnalysis later needs the validation id that
                // ValidateSite produces in this session.
                AnalysisService.ResetAnalysisId();
                ValidationService.ResetValidationId();

                var edrainageObj = Utils.SelectDrainageObject();
                if (edrainageObj.IsNull || edrainageObj.Database == null)
                    return;

                // The highlight of the previously loaded system is removed before the reader is
                // cleared, because the unhighlight works from the reader's current content.
                Utils.HighlightDrainageSystem(gDrainageSystemReader, false);
                gDrainageSystemReader.clearReader();
                // Loads the network starting from the selected object. OnCommandEnded makes the
                // same call starting from a changed object instead.
                gDrainageSystemReader.readFromDatabase(edrainageObj);

                // Drops any change recorded against a previously loaded network.
                entityToUpdate = new ObjectId();

                Utils.LogDrainageSystemInfo(gDrainageSystemReader);

                // Each session starts with default analysis criteria converted into the DS format.
                // OnCommandEnded keeps this value when it rereads the network.
                gDrainageSystemReader.DS.analysisCriteria = DrainageSiteMapping.convertAnalysisCriteria(new API.Data.AnalysisCriteria.AnalysisCriteria());
                // Rainfall data migration runs here and again in RainfallManager, so either entry
                // point sees migrated data.
                RainfallMigrationFactory.Create().MigrateRainfallData();
                // Each handler attached here detaches itself on the first event it receives while
                // the analysis window is hidden, but it still processes that event.
                Application.DocumentManager.MdiActiveDocument.Database.ObjectModified += Database_ObjectModified;
                Application.DocumentManager.MdiActiveDocument.CommandEnded += OnCommandEnded;
                Application.DocumentManager.MdiActiveDocument.Database.ObjectErased += Database_ObjectErased;

                // Network monitoring is started with the token of a new source created here.
                var cts = new CancellationTokenSource();
                NetworkMonitor.StartMonitoring(cts.Token);

                Utils.HighlightDrainageSystem(gDrainageSystemReader, true);
                // The window's clean-state callback removes the highlight added on the line above.
                AnalysisWindow.OnCleanState = OnAnalysisWindowCleanState;
                AnalysisWindow.Open();
            }
            catch (NotSupportedException notSupportexc)
            {
                // A NotSupportedException from any step is written to the command line instead of
                // propagating. Other exception types are not caught here.
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(notSupportexc.Message);
            }
        }

        [CommandMethod("DrainageAnalysis", "BelretecRainfallManager", "CMD_RAINFALL_MANAGER", CommandFlags.Redraw)]
        public static void RainfallManager()
        {
            // The pending id is copied and then cleared before the dialog opens, so an id set by
            // OpenObjectProperties is passed once and a later plain opening passes null.
            var _rainfallId = rainfallIdToOpen;
            rainfallIdToOpen = null;
            RainfallMigrationFactory.Create().MigrateRainfallData();
            RainfallDialog.Open(_rainfallId);
        }

        [CommandMethod("BelretecOpenDrainageAnalysisAboutBox")]
        public static void OpenDrainageAnalysisAboutBox()
        {
            // Builds the about page address from the help base address and opens it in the default
            // browser. A null, empty or whitespace-only base stops here without any message.
            string baseUrlString = Utils.GetHelpBaseUrl();
            if (baseUrlString == null)
            {
                return;
            }
            else
            {
                baseUrlString = baseUrlString.Trim();
                if (baseUrlString.Length <= 0)
                {
                    return;
                }
                // The trailing slash matters for Uri resolution. With base a/b and relative c, the
                // result is a/c without the slash and a/b/c with it.
                if (!baseUrlString.EndsWith('/'))
                {
                    baseUrlString += "/";
                }
            }
            // Falls back to a fixed version string when the host reports no market version.
            string marketVersion = HostApplicationServices.Current.releaseMarketVersion ?? "2026";
            Uri hostURI = new Uri(baseUrlString);
            // The resource string is a format pattern whose placeholder receives the market
            // version. The filled string is then resolved against the base address.
            Uri absoluteuri = new Uri(hostURI, string.Format(Resources.Resources.ABOUT_BOX_URL, marketVersion));
            string aboutBoxURL = absoluteuri.AbsoluteUri;
            OpenUrl(aboutBoxURL);
        }

        /// <summary>
        /// Hands the address to the shell so the system's default handler opens it. Null or empty
        /// input is ignored.
        /// </summary>
        static private void OpenUrl(string url)
        {
            if (url != null && url.Length > 0)
            {
                // UseShellExecute is required because Process.Start cannot run an address as an
                // executable without the shell.
                ProcessStartInfo startInfo = new ProcessStartInfo(url) { UseShellExecute = true };
                Process.Start(startInfo);
            }
        }

        /// <summary>
        /// When a tracked catchment or pond is erased, records a neighbouring object to reread
        /// from. The erased object itself can no longer seed the reread in OnCommandEnded.
        /// </summary>
        private static void Database_ObjectErased(object sender, ObjectErasedEventArgs e)
        {
            // Without an active document or database there is nothing to detach from or inspect.
            if (Application.DocumentManager.MdiActiveDocument == null ||
                Application.DocumentManager.MdiActiveDocument.Database == null)
                return;

            if (!AnalysisWindow.Visible)
                Application.DocumentManager.MdiActiveDocument.Database.ObjectErased -= Database_ObjectErased;

            // Acts only when no update is pending yet, so the first change wins. The object must
            // also carry a guid known to the reader, and the event must be an erase rather than an
            // unerase.
            if (entityToUpdate == ObjectId.Null && DrainageSystemReader.getGuidFromObject(e.DBObject.ObjectId) != string.Empty && e.Erased)
            {
                if (e.DBObject is Catchment || e.DBObject is Pond)
                {
                    // A catchment seeds the reread from its reference discharge object, and only
                    // when it has one.
                    Catchment? catchment = e.DBObject as Catchment;
                    if (catchment != null)
                    {
                        if (catchment.ReferenceDischargeObjectId != ObjectId.Null)
                        {
                            entityToUpdate = catchment.ReferenceDischargeObjectId;
                        }
                    }
                    else
                    {
                        Pond? pond = e.DBObject as Pond;
                        if (pond != null)
                        {
                            // A pond uses its first inflow pipe. When it has no inflows it uses
                            // its first outflow pipe, and with neither nothing is recorded.
                            ObjectIdCollection inflowPipes = pond.GetInflowPipes();
                            if (inflowPipes.Count > 0)
                            {
                                entityToUpdate = inflowPipes[0];
                            }
                            else
                            {
                                ObjectIdCollection outflowPipes = pond.GetOutflowPipes();
                                if (outflowPipes.Count > 0)
                                {
                                    entityToUpdate = outflowPipes[0];
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs after each command. If a change was recorded, it rereads the network from that
        /// object and sends the UI fresh runoff methodologies and invalid channels. The pending id
        /// is cleared in every case.
        /// </summary>
        private static void OnCommandEnded(object sender, CommandEventArgs e)
        {
            if (!AnalysisWindow.Visible)
                Application.DocumentManager.MdiActiveDocument.CommandEnded -= OnCommandEnded;

            if (entityToUpdate != ObjectId.Null)
            {
                // The criteria are saved before the clear and restored after the reread, because
                // readFromDatabase rebuilds DS and the criteria set during the session would
                // otherwise be replaced.
                var _tempAnalysisCriteria = gDrainageSystemReader.DS.analysisCriteria;
                gDrainageSystemReader.clearReader();
                gDrainageSystemReader.readFromDatabase(entityToUpdate);
                gDrainageSystemReader.DS.analysisCriteria = _tempAnalysisCriteria;

                var payload = DrainageSiteMapping.ConvertToAPSJsonPayload(gDrainageSystemReader.DS);
                // Only the inflows of the first drainage system in the payload are used. First
                // throws if the payload holds no systems.
                var methodologies = RunoffMethodologyUtils.GetMethodologies(
                                        payload.Value.DrainageSystems.First().Value.Inflows.Values
                                    );

                UpdateModelPayload updatePayload = new UpdateModelPayload
                {
                    runoffMethodology = methodologies,
                    invalidChannels = Utils.GetInvalidChannels(payload),
                };
                // The returned task is discarded, so the handler continues without waiting for the
                // UI to process the update.
                _ = WebInterop.acjsInvokeAsync("updateModel", JsonConvert.SerializeObject(updatePayload));
            }

            // Cleared unconditionally so the next command starts with no pending update.
            entityToUpdate = ObjectId.Null;
        }

        /// <summary>
        /// Records the first modified object that belongs to the loaded network. Later
        /// modifications in the same command are ignored until OnCommandEnded clears the record.
        /// </summary>
        private static void Database_ObjectModified(object sender, ObjectEventArgs e)
        {
            if (!AnalysisWindow.Visible)
                Application.DocumentManager.MdiActiveDocument.Database.ObjectModified -= Database_ObjectModified;
            if (
                gDrainageSystemReader.isConnectedToNetwork(e.DBObject.ObjectId) 
                && e.DBObject.IsModified 
                && entityToUpdate == ObjectId.Null
            )
            {
                entityToUpdate = e.DBObject.ObjectId;
            }
        }

        /// <summary>
        /// Runs when the analysis window reaches its clean state and removes the network highlight.
        /// </summary>
        private static void OnAnalysisWindowCleanState()
        {
            Utils.HighlightDrainageSystem(gDrainageSystemReader, false);
        }

        /// <summary>
        /// Handle CEF js message "ExportResults" to export result summary data to csv file.
        /// </summary>
        /// <param name=payload>Input request</param>
        /// <returns>Response with only status code.</returns>
        [JavaScriptCallback("ExportResults")]
        public static string ExportResults(string payload)
        {
            // The export is built entirely from the UI payload and does not read DS.
            AnalysisResultsExporter.ExportDrainageResults(payload);
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        /// <summary>
        /// Handle CEF js message "ExportReport" to export result summary report for pdf generation.
        /// </summary>
        /// <param name=payload>Input request</param>
        /// <returns>Response with only status code.</returns>
        [JavaScriptCallback("ExportReport")]
        public static string ExportReport(string payload)
        {
            // Passes both the UI request and a model payload freshly converted from the current DS
            // to the report exporter.
            var exportResult = AnalysisReportExporter.ExportResultSummaryReport(
                payload,
                DrainageSiteMapping
                    .ConvertToAPSJsonPayload(gDrainageSystemReader.DS).Value
                );

            return Utils.ReturnIPCResponse(IPCCode.OK, exportResult);
        }

        /// <summary>
        /// Handle CEF js message "GetPreferences" with necessary fields.
        /// </summary>
        /// <param name=payload>Input request</params>
        /// <returns>Payload containing necessitties for the UI to know.</returns>
        [JavaScriptCallback("GetPreferences")]
        public static string GetPreferences(string payload)
        {
            // tableSettings falls back to an empty object when the stored registry text
            // deserializes to null. The other fields are read fresh on every call.
            DrainageAnalysisPreferences preferences = new DrainageAnalysisPreferences()
            {
                units = UnitConversion.GetCivilUnits(),
                tableSettings = JsonConvert.DeserializeObject<object>(RegistryInteractor.LoadItem(RegistryInteractorEntry.DATablesSettings)) ?? new { },
                reportPanelSettings = AnalysisReportExporter.GetReportPanelSettings(),
                theme = Utils.GetTheme(),
                envType = ServiceUtils.GetEnvironmentType(),
                language = Utils.GetLanguage(),
                unitSystem = Utils.GetUnitSystem(),
                serverRegion = Data.Utils.Utils.ReadServiceRegionFromRegistry(),
            };

            return Utils.ReturnIPCResponse(IPCCode.OK, preferences);
        }

        /// <summary>
        /// Handle CEF js message "GetAnalysisInput" to return input payload of current drainage model.
        /// </summary>
        /// <param name=payload>Input request</param>
        /// <returns>Payload containing input json.</returns>
        [JavaScriptCallback("GetAnalysisInput")]
        public static string GetAnalysisInput(string payload)
        {
            // Converted from DS on every call, so the UI always sees the model as last read or
            // reread.
            var APSJsonPayload = DrainageSiteMapping.ConvertToAPSJsonPayload(gDrainageSystemReader.DS);

            return Utils.ReturnIPCResponse(IPCCode.OK, APSJsonPayload);
        }

        /// <summary>
        /// Handle CEF js message "ValidateSite" to perform analysis validation endpoint. 
        /// Creates a new validation and awaits response from APS.
        /// </summary>
        /// <param name=payload>Input request</param>
        /// <returns>Response with validation results in IPCPayload format.</returns>
        [JavaScriptCallback("ValidateSite")]
        public static async Task<string> ValidateSite(string payload)
        {
            // Each call creates a new source that replaces any previous one. CancelAnalysis
            // cancels whichever source is current.
            validationTokenSource = new CancellationTokenSource();
            var token = validationTokenSource.Token;

            var stopwatch = new Stopwatch();

            // The result starts as success and is overwritten only by the catch blocks, so the
            // finally block can tell whether anything went wrong.
            AdpTrackValidationAnalysis.ValidationResult = AdpTrackValidationAnalysis.VALIDATION_SUCCEEDED;
            stopwatch.Start();
            try
            {
                // The token goes both to the work and to Task.Run. Cancelling before the task
                // starts also ends in OperationCanceledException.
                return await Task.Run(() => ValidationService.StartValidation(gDrainageSystemReader.DS, token), token);
            }
            catch (OperationCanceledException)
            {
                AdpTrackValidationAnalysis.ValidationResult = AdpTrackValidationAnalysis.ANALYSIS_CANCELLED;
                // The validation id is dropped after a cancel so a later analysis cannot start
                // from it.
                ValidationService.ResetValidationId();
                return Utils.ReturnIPCError(IPCCode.ANALYSIS_CANCELLED);
            }
            catch (IPCException ipcExc)
            {
                AdpTrackValidationAnalysis.ValidationResult = AdpTrackValidationAnalysis.VALIDATION_FAILED;

                if(ipcExc.ErrorCode != IPCCode.ANALYSIS_SIM_FAILED) // If Sim Failed, we want to preserve the validation ID.
                    ValidationService.ResetValidationId();

                // DebugInfo is stored so that SaveFailedAnalysis can write it to the log file
                // later.
                AnalysisErrorReporter.StoreErrorLog(ipcExc.ErrorCode, ipcExc.DebugInfo);
                return Utils.ReturnIPCError(ipcExc.ErrorCode, ipcExc.Message);
            }
            catch (Exception exc)
            {
                AdpTrackValidationAnalysis.ValidationResult = AdpTrackValidationAnalysis.VALIDATION_FAILED;
                ValidationService.ResetValidationId();
                // For unexpected errors the message is stored in the log, but only the code is
                // returned to the UI.
                AnalysisErrorReporter.StoreErrorLog(IPCCode.UNKNOWN_ERROR, exc.Message);
                return Utils.ReturnIPCError(IPCCode.UNKNOWN_ERROR);
            }
            finally
            {
                stopwatch.Stop();
                // Truncated to whole seconds, so 2.9 s becomes 2. CreateAnalysis later adds this
                // value into its total time.
                AdpTrackValidationAnalysis.ValidationTime = (int)stopwatch.Elapsed.TotalSeconds;
                // A tracking event is sent here only on failure or cancellation, with the analysis
                // marked as not run. On success, CreateAnalysis reports validation and analysis
                // together in one event.
                if (AdpTrackValidationAnalysis.ValidationResult != AdpTrackValidationAnalysis.VALIDATION_SUCCEEDED)
                    new AnalysisStatus(new Dictionary<string, object>
                    {
                        { "Result", AdpTrackValidationAnalysis.ValidationResult },
                        { "ValidationTime", AdpTrackValidationAnalysis.ValidationTime },
                        { "AnalysisTime", AdpTrackValidationAnalysis.ANALYSIS_NOT_RUN },
                        { "TotalAnalysisTime", AdpTrackValidationAnalysis.ValidationTime },
                    }).Reached();
                // Cleared so that CancelAnalysis no longer targets a finished validation.
                validationTokenSource = null;
            }
        }

        /// <summary>
        /// Handle CEF js message "CreateAnalysis" to perform analysis create endpoint. 
        /// Creates a new analysis and awaits response from APS.
        /// </summary>
        /// <param name=payload>Input request</param>
        /// <returns>Response with analysis results in IPCPayload format.</returns>
        [JavaScriptCallback("CreateAnalysis")]
        public static async Task<string> CreateAnalysis(string payload)
        {
            analysisTokenSource = new CancellationTokenSource();
            // Like ValidateSite, a new source per call. CancelAnalysis reads it while the
            // simulation runs.
            var token = analysisTokenSource.Token;

            var stopwatch = new Stopwatch();

            // Records the objects of the current DS for tracking before timing starts, so this
            // work is not counted in the analysis time.
            AdpTracking.TrackAnalysisObjects(gDrainageSystemReader.DS);

            stopwatch.Start();
            try
            {
                AdpTrackValidationAnalysis.AnalysisResult = AdpTrackValidationAnalysis.ANALYSIS_SUCCEEDED;
                // The payload is a JSON string holding the validation id produced by ValidateSite.
                // A null, empty or whitespace id returns an invalid-id error without starting the
                // work, and the finally block still runs.
                string validationId = JsonConvert.DeserializeObject<string>(payload) ?? string.Empty;
                if (string.IsNullOrWhiteSpace(validationId))
                {
                    return Utils.ReturnIPCError(IPCCode.API_INVALID_ID);
                }
                return await Task.Run(() => AnalysisService.StartAnalysis(validationId, token), token);
            }
            catch (OperationCanceledException)
            {
                AdpTrackValidationAnalysis.AnalysisResult = AdpTrackValidationAnalysis.ANALYSIS_CANCELLED;
                // The analysis id is dropped after a cancel so a stale id is not reused.
                AnalysisService.ResetAnalysisId();
                return Utils.ReturnIPCError(IPCCode.ANALYSIS_CANCELLED);
            }
            catch (IPCException ipcExc)
            {
                if (ipcExc.ErrorCode != IPCCode.ANALYSIS_SIM_FAILED) // If Sim Failed, we want to preserve the Analysis ID.
                    AnalysisService.ResetAnalysisId();
                
                // Stored so that SaveFailedAnalysis can export the failure details later.
                AnalysisErrorReporter.StoreErrorLog(ipcExc.ErrorCode, ipcExc.DebugInfo);

                AdpTrackValidationAnalysis.AnalysisResult = AdpTrackValidationAnalysis.ANALYSIS_FAILED;
                return Utils.ReturnIPCError(ipcExc.ErrorCode, ipcExc.Message);
            }
            catch (Exception exc)
            {
                AnalysisService.ResetAnalysisId();
                // Unexpected errors clear the id, log the message and return only the
                // unknown-error code.
                AnalysisErrorReporter.StoreErrorLog(IPCCode.UNKNOWN_ERROR, exc.Message);

                AdpTrackValidationAnalysis.AnalysisResult = AdpTrackValidationAnalysis.ANALYSIS_FAILED;
                return Utils.ReturnIPCError(IPCCode.UNKNOWN_ERROR);
            }
            finally
            {
                stopwatch.Stop();
                TimeSpan elapsed = stopwatch.Elapsed;
                int seconds = (int)elapsed.TotalSeconds;
                // The total adds the most recent validation time. For example, a 12 s validation
                // followed by a 30 s analysis reports 42.
                int totalAnalysisTime = AdpTrackValidationAnalysis.ValidationTime + seconds;
                // Sent on every outcome, unlike ValidateSite, which reports only failures.
                new AnalysisStatus(new Dictionary<string, object>
                    {
                        { "Result", AdpTrackValidationAnalysis.AnalysisResult },
                        { "ValidationTime", AdpTrackValidationAnalysis.ValidationTime },
                        { "AnalysisTime", seconds },
                        { "TotalAnalysisTime", totalAnalysisTime },
                    }).Reached();

                // Both sources are cleared so CancelAnalysis has nothing left to cancel.
                validationTokenSource = null;
                analysisTokenSource = null;
            }
        }

        /// <summary>
        /// Handle CEF js message "CancelAnalysis" to cancel a running validation or analysis.
        /// </summary>
        /// <param name=payload>Input request</params>
        /// <returns>Response with only status code.</returns>
        [JavaScriptCallback("CancelAnalysis")]
        public static string CancelAnalysis(string payload)
        {
            // Handle 'Cancel' for Preliminary Validate
            if (validationTokenSource != null)
            {
                // The result is marked cancelled before Cancel is called, so the tracked value is
                // set even if the worker has not yet seen the token. One call can cancel both a
                // validation and an analysis.
                AdpTrackValidationAnalysis.ValidationResult = AdpTrackValidationAnalysis.ANALYSIS_CANCELLED;
                validationTokenSource.Cancel();
            }

            // Handle 'Cancel' for Analyze while sim is running.
            if (analysisTokenSource != null)
            {
                AdpTrackValidationAnalysis.AnalysisResult = AdpTrackValidationAnalysis.ANALYSIS_CANCELLED;
                analysisTokenSource.Cancel();
            }

            // Returns OK whether or not anything was running to cancel.
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        /// <summary>
        /// Handle CEF js message "SaveFailedAnalysis" to export validation failure log to csv file.
        /// </summary>
        /// <param name=payload>Input request</param>
        /// <returns>Response indicating success or failure of exporting validation log.</returns>
        [JavaScriptCallback("SaveFailedAnalysis")]
        public static string SaveFailedAnalysis(string payload)
        {
            // Returns OK even when saving fails. The boolean in the payload tells the UI the
            // actual outcome.
            bool success = AnalysisErrorReporter.SaveErrorLog();

            return Utils.ReturnIPCResponse(IPCCode.OK, success);
        }

        /// <summary>
        /// Uses the result given by the analysis endpoint to save information to the DB:
        /// - Hydraulic Grade Line Up/Down
        /// - Energy Grade Line Up/Down
        /// </summary>
        /// <param name=payload>Input request</params>
        /// <returns>Response indicating success or failure of saving analysis results.</returns>
        [JavaScriptCallback("ApplyAnalysisResult")]
        public static string ApplyAnalysisResult(string payload)
        {
            // An empty payload, no active document and a payload that deserializes to null all
            // return the same empty-result error.
            if (string.IsNullOrEmpty(payload))
                return Utils.ReturnIPCError(IPCCode.ANALYSIS_RESULT_IS_EMPTY);

            Document doc = Application.DocumentManager.MdiActiveDocument;
            if (doc == null)
                return Utils.ReturnIPCError(IPCCode.ANALYSIS_RESULT_IS_EMPTY);

            Autodesk_aec_water_payload_idda_results_analysisRun_1_0_0? simRun = JsonConvert.DeserializeObject<Autodesk_aec_water_payload_idda_results_analysisRun_1_0_0>(payload);

            if (simRun == null)
                return Utils.ReturnIPCError(IPCCode.ANALYSIS_RESULT_IS_EMPTY);

            // The document lock covers the whole write transaction and is released in finally even
            // if a write throws. In that case the tracking event below is not sent and the
            // exception propagates.
            DocumentLock docLock = doc.LockDocument();
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            try
            {
            using (Transaction transaction = doc.Database.TransactionManager.StartTransaction())
            {
                if (simRun.ConnectionSummaryResults != null)
                {
                    foreach (Autodesk_aec_water_payload_elementSpec_resultSummaries_connection_1_0_0 csi in simRun.ConnectionSummaryResults.Values)
                    {
                        // Results are matched to drawing objects by guid. A guid with no object is
                        // skipped, and an object that is not a pipe is opened but left unchanged.
                        ObjectId conId = DrainageSystemReader.getObjectFromGuid(csi.Id);
                        if (conId == ObjectId.Null)
                            continue;

                        Pipe? connection = transaction.GetObject(conId, OpenMode.ForWrite) as Pipe;
                        if (connection != null)
                        {
                            // Upstream and downstream hydraulic and energy grade lines are copied
                            // directly from the connection summary onto the pipe.
                            connection.HydraulicGradeLineUp = csi.WaterResultSummariesConnection.Value.HydraulicGradeLineUpstream;
                            connection.HydraulicGradeLineDown = csi.WaterResultSummariesConnection.Value.HydraulicGradeLineDownstream;
                            connection.EnergyGradeLineUp = csi.WaterResultSummariesConnection.Value.EnergyGradeLineUpstream;
                            connection.EnergyGradeLineDown = csi.WaterResultSummariesConnection.Value.EnergyGradeLineDownstream;
                        }
                    }
                }

                if (simRun.StructureSummaryResults != null)
                {
                    foreach (Autodesk_aec_water_payload_elementSpec_resultSummaries_structure_1_0_0 ssi in simRun.StructureSummaryResults.Values)
                    {
                        // Structures follow the same guid lookup as connections, and each receives
                        // a single hydraulic and energy grade line.
                        ObjectId strId = DrainageSystemReader.getObjectFromGuid(ssi.Id);
                        if (strId == ObjectId.Null)
                            continue;

                        Structure? structure = transaction.GetObject(strId, OpenMode.ForWrite) as Structure;
                        if (structure != null)
                        {
                            structure.HydraulicGradeLine = ssi.WaterResultSummariesStructure.Value.HydraulicGradeLine;
                            structure.EnergyGradeLine = ssi.WaterResultSummariesStructure.Value.EnergyGradeLine;
                        }
                    }
                }
                // Commit is reached only if every write succeeded. An exception leaves the
                // transaction uncommitted when it is disposed, so none of the values are kept.
                transaction.Commit();
            }
            }
            finally
            {
                docLock.Dispose();
            }
            stopwatch.Stop();
            // The reported duration covers both loops and the commit but not deserialization.
            new ApplyResults(new Dictionary<string, object>
            {
                { "DurationSeconds", stopwatch.Elapsed.TotalSeconds },
            }).Reached();
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        [JavaScriptCallback("RM_ImportRainfallFromCsv")]
        public static string ImportRainfallFromCsv(string payload)
        {
            // The dialog is filtered to csv files and searches the path.
            OpenFileDialog fileDialog = new OpenFileDialog(
                    Resources.Resources.SELECT_FILE,
                    null,
                    "csv",
                    Resources.Resources.OPEN_FILE,
                    OpenFileDialog.OpenFileDialogFlags.SearchPath
                    );
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // The file's existence is checked again after the dialog. A missing file
                    // becomes a ParsingException, which ParseException turns into the error
                    // response.
                    if (!File.Exists(fileDialog.Filename))
                        throw new ParsingException("File does not exists.");
                    // File.ReadLines is passed as a delegate, so the importer pulls lines through
                    // it rather than receiving the text.
                    var timeDepths = RainfallEventDataImporter.ImportTimeDepths(
                        File.ReadLines, 
                        fileDialog.Filename
                    );
                    // The response carries the file name without folder or extension, together
                    // with the parsed time-depth rows.
                    var responsePayload = new Dictionary<string, object>
                    {
                        { "fileName", Path.GetFileNameWithoutExtension(fileDialog.Filename) },
                        { "timeDepths", timeDepths },
                    };

                    return Utils.ReturnIPCResponse(IPCCode.OK, responsePayload);
                }
                catch (Exception exc)
                {
                    return Utils.ParseException<TimeDepth>(exc);
                }
            }
            // Reached when the dialog is cancelled or closed without OK.
            return Utils.ReturnIPCError(IPCCode.FILE_IMPORT_FAILED);
        }

        [JavaScriptCallback("RM_ImportIDF")]
        public static string ImportIDF(string payload)
        {
            try
            {
                IDFEventDataImporter rainfallReader = new IDFEventDataImporter();
                // The payload names the file format. Its extension filters the dialog, and the
                // same value picks the importer below.
                var fileFormat = JsonConvert.DeserializeObject<IDFRainfall.IDFFileFormats>(payload);
                var formatExtension = rainfallReader.GetFormatExtension(fileFormat);
                OpenFileDialog fileDialog = new OpenFileDialog(
                        Resources.Resources.SELECT_FILE,
                        null,
                        formatExtension,
                        Resources.Resources.OPEN_FILE,
                        OpenFileDialog.OpenFileDialogFlags.SearchPath
                        );
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (!File.Exists(fileDialog.Filename))
                        throw new ParsingException("File does not exists.");
                    IEnumerable<IDFRainfallEvent> idfRainfallEvents;
                    // Each supported format has its own reader. Any other value throws and is
                    // reported through ParseException like a parse failure.
                    switch (fileFormat)
                    {
                        case IDFRainfall.IDFFileFormats.IDF_FILE:
                            idfRainfallEvents = rainfallReader.ImportCustomCsvFile(fileDialog.Filename);
                            break;
                        case IDFRainfall.IDFFileFormats.HYDROFLOW_FILE:
                            idfRainfallEvents = rainfallReader.ImportHydroflowIDFFile(fileDialog.Filename);
                            break;
                        case IDFRainfall.IDFFileFormats.NOAA_FILE:
                            idfRainfallEvents = rainfallReader.ImportNoaaCsvFile(fileDialog.Filename);
                            break;
                        case IDFRainfall.IDFFileFormats.SSA_FILE:
                            idfRainfallEvents = rainfallReader.ImportSSAIDFFile(fileDialog.Filename);
                            break;
                        default:
                            throw new ParsingException("Unsupported file format.");
                    }
                    
                    return Utils.ReturnIPCResponse(IPCCode.OK, idfRainfallEvents);
                }
            }
            catch (Exception exc)
            {
                return Utils.ParseException<IDFRainfallEvent>(exc);
            }
            // Cancelling the dialog returns FILE_IMPORT_FAILED with an empty event list. The csv
            // import instead returns an error without a list.
            return Utils.ReturnIPCResponse(IPCCode.FILE_IMPORT_FAILED, new List<IDFRainfallEvent>());
        }

        /// <summary>
        /// Zooms to the drainage object with the given guid in the drawing.
        /// </summary>
        [JavaScriptCallback("ZoomToObject")]
        public static string ZoomToObject(string payload)
        {
            // Needs a guid and at least one loaded network; without either the response is
            // ANALYSIS_IS_NAN.
            string guid = JsonConvert.DeserializeObject<string>(payload) ?? string.Empty;
            DrainageNetwork? drainageNetwork = gDrainageSystemReader.DS.drainageNetworks.FirstOrDefault();

            if (guid == string.Empty || drainageNetwork == null)
            {
                return Utils.ReturnIPCError(IPCCode.ANALYSIS_IS_NAN);
            }

            Document? doc = Application.DocumentManager.MdiActiveDocument;
            if (doc == null)
            {
                return Utils.ReturnIPCError(IPCCode.NO_ACTIVE_DOCUMENT);
            }

            // The lock is held only for the guid lookup and released before zooming.
            DocumentLock docLock = doc.LockDocument();
            ObjectId objId = DrainageSystemReader.getObjectFromGuid(guid);
            docLock.Dispose();

            if (objId == ObjectId.Null)
            {
                // Check if multislope
                var multiSlopeGuid = MultiSlopeDictionary.channelGuidToMultiSlopeGuid
                    .FirstOrDefault(x => x.Value.Any(channel => channel == guid)).Key;
                if (multiSlopeGuid != null)
                {
                    objId = DrainageSystemReader.getObjectFromGuid(multiSlopeGuid);
                }

                // Not a multislope
                if (objId == ObjectId.Null)
                {
                    return Utils.ReturnIPCError(IPCCode.ANALYSIS_IS_NAN);
                }
            }

            // Reached only with a non-null id, either direct or through the multislope.
            ObjectNavigator.ZoomToObject(objId);
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        [JavaScriptCallback("SaveIDDAServiceRegion")]
        public static string SaveIDDAServiceRegion(string payload)
        {
            // Writes the region under the user's product profile key in the registry. A successful
            // write returns OK immediately.
            string region = JsonConvert.DeserializeObject<string>(payload) ?? string.Empty;
            if (!string.IsNullOrEmpty(region))
            {
                try
                {
                    string productKey = HostApplicationServices.Current.UserRegistryProductRootKey + @"\FixedProfile\General";
                    using (Microsoft.Win32.RegistryKey? key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(productKey, true))
                    {
                        if (key != null)
                        {
                            // Stored as a string value. OpenSubKey does not create the key, so it
                            // must already exist.
                            key.SetValue("IDDAServiceRegion", region, Microsoft.Win32.RegistryValueKind.String);
                            return Utils.ReturnIPCResponse(IPCCode.OK);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Errors are logged and fall through to the error box and INTERNAL_ERROR, as
                    // do an empty region and a missing key.
                    Logger.LogError(exc.Message);
                }
            }

            ShowErrorMessageBox("Failed to save service region");
            return Utils.ReturnIPCError(IPCCode.INTERNAL_ERROR);
        }

        [JavaScriptCallback("LogDevErrorsAndWarnings")]
        public static string LogDevErrorsAndWarnings(string payload)
        {
            // Logs only when logging is enabled. Unused elements and deprecated properties are
            // written at info level as warnings, other types as errors, and a null payload gets a
            // warning text.
            ErrorTypeAndPath? jsPayload = JsonConvert.DeserializeObject<ErrorTypeAndPath>(payload);
            if (Logger.IsLogEnabled())
            {
                if (jsPayload == null)
                {
                    Logger.LogError(Resources.Resources.WARNING_NULL);
                }
                else if (jsPayload.errorType != "Unused Element" && jsPayload.errorType != "Deprecated Property")
                {
                    Logger.LogError(Resources.Resources.ERROR_COLON + jsPayload.errorType + ": " + jsPayload.errorPath);
                }
                else
                {
                    Logger.LogInfo(Resources.Resources.WARNING + jsPayload.errorType + ": " + jsPayload.errorPath);
                }
            }
            // Always answers OK, whether or not anything was logged.
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        /// <summary>
        /// Opens the object properties window for the given object.
        /// </summary>
        /// <param name="payload">The guid of the object</param>
        [JavaScriptCallback("OpenObjectProperties")]
        public static string OpenObjectProperties(string payload)
        {
            // Null values are ignored during deserialization.
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            };

            string? objGuid = JsonConvert.DeserializeObject<string>(payload, settings);
            DrainageNetwork? drainageNetwork = gDrainageSystemReader.DS.drainageNetworks.FirstOrDefault();
            Document? doc = Application.DocumentManager.MdiActiveDocument;

            // A missing guid, network or document returns OK rather than an error, so the UI shows
            // nothing.
            if (objGuid == null || objGuid == string.Empty || drainageNetwork == null || doc == null)
            {
                return Utils.ReturnIPCResponse(IPCCode.OK);
            }

            DocumentLock docLock = doc.LockDocument();
            ObjectId objId = DrainageSystemReader.getObjectFromGuid(objGuid);
            docLock.Dispose();

            // Like ZoomToObject, a guid without its own drawing object is first looked up as a
            // channel inside a multislope.
            if (objId == ObjectId.Null)
            {
                var multiSlopeGuid = MultiSlopeDictionary.channelGuidToMultiSlopeGuid
                    .FirstOrDefault(x => x.Value.Any(channel => channel == objGuid)).Key;
                if (multiSlopeGuid != null)
                {
                    objId = DrainageSystemReader.getObjectFromGuid(multiSlopeGuid);
                }
                else
                {
                    // A guid that matches neither a drawing object nor a multislope is treated as
                    // a rainfall id. It is saved for RainfallManager, and the command queued by
                    // OpenRainfallManager then opens the dialog with it.
                    rainfallIdToOpen = objGuid;
                    return OpenRainfallManager("");
                }
            }

            
            ObjectNavigator.OpenObjectProperties(objId);
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        /// <summary>
        /// Saves the table settings to the registry.
        /// </summary>
        /// <param name="payload">The table settings JSON</param>
        [JavaScriptCallback("SaveTableSettings")]
        public static string SaveTableSettings(string payload)
        {
            // The payload is stored as is. GetPreferences later deserializes it into
            // tableSettings.
            RegistryInteractor.SaveItem(RegistryInteractorEntry.DATablesSettings, payload);
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        [JavaScriptCallback("SaveReportPanelSettings")]
        public static string SaveReportPanelSettings(string payload)
        {
            // Stored as is, alongside the table settings under a separate entry.
            RegistryInteractor.SaveItem(RegistryInteractorEntry.DAReportPanelSettings, payload);
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        /// <summary>
        /// Handles CEF JS message "CloseWindow" to close the current drainage analysis Palette Set.
        /// </summary>
        /// <returns>Response with only status code.</returns>
        [JavaScriptCallback("CloseWindow")]
        public static string CloseWindow(string payload)
        {
            // Destroy is called only when the window is visible. The change handlers then detach
            // themselves on their next event.
            if (AnalysisWindow.Visible)
            {
                AnalysisWindow.Destroy();
            }

            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        /// <summary>
        /// Check if the user is signed in
        /// </summary>
        /// <returns>An IPCResponse containing the user status</returns> 
        [JavaScriptCallback("CheckUserStatus")]
        public static string CheckUserStatus(string payload)
        {
            // canAnalyze is the same value as isAuthenticated.
            var isSignedIn = IDDAClient.IsAuthenticated();
            var canAnalyze = isSignedIn;

            var userStatus = new Dictionary<string, bool>
            {
                { "isAuthenticated", isSignedIn },
                { "canAnalyze", canAnalyze },
            };

            return Utils.ReturnIPCResponse(IPCCode.OK, userStatus);
        }

        /// <summary>
        /// Open Help in default browser
        /// </summary>
        /// <param name="payload">The context id, ex: "drainage-analysis_getting-started_runoff-and-hydraulic-and-pollutant-modules_requirements_1" </param>
        [JavaScriptCallback("OpenHelp")]
        public static string OpenHelp(string payload)
        {
            HelpLinkDetail? helpLink = JsonConvert.DeserializeObject<HelpLinkDetail>(payload);

            // A missing payload or an empty context id is answered through ReturnIPCResponse
            // carrying the API_INVALID_ID code.
            if ((helpLink == null) || (string.IsNullOrEmpty(helpLink.contextId)))
            {
                return Utils.ReturnIPCResponse(IPCCode.API_INVALID_ID);
            }
            Utils.OpenHelp(helpLink.language, helpLink.contextId);
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        /// <summary>
        /// Open Link in default browser
        /// </summary>
        /// <param name="payload">The url string in JSON string format</param>
        [JavaScriptCallback("OpenLink")]
        public static string OpenLink(string payload)
        {
            string? helpLink = JsonConvert.DeserializeObject<string>(payload);

            // A blank or null address is skipped, but the callback still answers OK.
            if (!string.IsNullOrWhiteSpace(helpLink))
            {
                Utils.OpenLink(helpLink);
            }
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        /// <summary>
        /// Opens the destination in explorer
        /// </summary>
        /// <param name="payload">The destination path in a JSON string format</param>
        [JavaScriptCallback("OpenFolder")]
        public static string OpenFolder(string payload)
        {
            // A null payload becomes an empty path that is passed on to OpenFolder.
            var filePath = JsonConvert.DeserializeObject<string>(payload) ?? string.Empty;
            Utils.OpenFolder(filePath);
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        /// <summary>
        /// Opens the folder location in file explorer
        /// </summary>
        /// <param name="payload">Current folder path</param>
        [JavaScriptCallback("SelectFolderLocation")]
        public static string SelectFolderLocation(string payload)
        {
            var currDir = JsonConvert.DeserializeObject<string>(payload);
            // currDir may be null. The dictionary from SelectFolderPath is returned without
            // change.
            var dict = AnalysisReportExporter.SelectFolderPath(currDir);
            return Utils.ReturnIPCResponse(IPCCode.OK, dict);
        }

        [JavaScriptCallback("OpenRainfallManager")]
        public static string OpenRainfallManager(string payload)
        {
            var document = Application.DocumentManager.MdiActiveDocument;

            // The rainfall manager command is queued on the document's command line rather than
            // called directly, so it runs as a command. The underscore prefix selects the command
            // by its global name, and the second string sends Enter.
            document.SendStringToExecute("_BelretecRainfallManager", true, false, false);
            document.SendStringToExecute("\r", true, false, false);

            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        [JavaScriptCallback("RainfallManagerApi")]
        public static string RainfallManagerApi(string payload)
        {
            // If HandleRequest throws, response stays null and outPayload stays empty. The finally
            // block still records tracking with the operation name [Unknown], and the exception
            // propagates.
            ApiResponse? response = null;
            var outPayload = string.Empty;

            // The lock is held across the request and released in finally.
            var docLock = Application.DocumentManager.MdiActiveDocument.LockDocument();
            var stopwatch = new Stopwatch();

            try
            {
                stopwatch.Start();

                response = rainfallManager.HandleRequest(payload);

                // The refresh notice is sent before the response is returned to the caller.
                CheckAndNotifyRainfallLibraryUpdated(response);
                outPayload = Utils.ApiResponseToIPC(response);

            }
            finally
            {
                stopwatch.Stop();
                docLock.Dispose();

                new RainfallManager(new Dictionary<string, object>
                {
                    { "ApiOperation.Name", response?.Meta?.Operation ?? "[Unknown]" },
                    { "ApiOperation.DurationSeconds", stopwatch.Elapsed.TotalSeconds },
                    { "ApiOperation.SizeReqKB", GetSizeInKilobytes(payload) },
                    { "ApiOperation.SizeResKB", GetSizeInKilobytes(outPayload) },
                }).Reached();

            }

            return outPayload;
        }

        /// <summary>
        /// UTF-8 byte count divided by 1024, so 2048 bytes give 2.0. A null string gives 0.
        /// </summary>
        private static double GetSizeInKilobytes(string text)
        {
            if (text == null)
            {
                return 0;
            }

            var bytes = Encoding.UTF8.GetByteCount(text);
            var kiloBytes = (double)bytes / 1024;
            return kiloBytes;
        }

        /// <summary>
        /// Only successful responses that mark a mutation trigger the refresh message. Any
        /// exception while notifying is logged and swallowed, so the API response is still
        /// returned.
        /// </summary>
        private static void CheckAndNotifyRainfallLibraryUpdated(ApiResponse response)
        {
            try
            {
                if (response.Code == IPCCode.OK)
                {
                    if (response.Meta != null && response.Meta.IsMutation)
                    {
                        // Lets the UI know a mutation was made and the rainfall library should be refreshed.
                        _ = WebInterop.acjsInvokeAsync("RainfallLibraryUpdated", JsonConvert.SerializeObject(response.Meta));
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.LogError(exc.Message);
            }
        }

        [JavaScriptCallback("AnalysisCriteriaApi")]
        public static string AnalysisCriteriaApi(string payload)
        {
            ApiResponse response;

            // Same locking as RainfallManagerApi, but without tracking or refresh notices.
            var docLock = Application.DocumentManager.MdiActiveDocument.LockDocument();
            try
            {
                response = acManager.HandleRequest(payload);
            }
            finally
            {
                docLock.Dispose();
            }

            return Utils.ApiResponseToIPC(response);
        }

        [JavaScriptCallback("RM_GetPreferences")]
        public static string RM_GetPreferences(string payload)
        {
            // The ui field falls back to an empty object when the stored settings deserialize to
            // null.
            RainfallManagerPreferences preferences = new RainfallManagerPreferences()
            {
                unitSystem = Utils.GetUnitSystem(),
                theme = Utils.GetTheme(),
                language = Utils.GetLanguage(),
                ui = JsonConvert.DeserializeObject<object>(RegistryInteractor.LoadItem(RegistryInteractorEntry.RMUISettings)) ?? new { },
            };
            
            return Utils.ReturnIPCResponse(IPCCode.OK, preferences);
        }

        [JavaScriptCallback("RM_SetUIPreferences")]
        public static string RM_SetUIPreferences(string payload)
        {
            // Stored as is; RM_GetPreferences reads it back into the ui field.
            RegistryInteractor.SaveItem(RegistryInteractorEntry.RMUISettings, payload);
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        /// <summary>
        /// Handle CEF js message "RM_CloseWindow" to close the current rainfall manager Palette Set.
        /// </summary>
        /// <returns>Response with only status code.</returns>
        [JavaScriptCallback("RM_CloseWindow")]
        public static string RM_CloseWindow(string payload)
        {
            // Destroyed without checking whether the dialog is open.
            RainfallDialog.Destroy();
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        [JavaScriptCallback("AdpValidationResult")]
        public static string LogAdpValidationResult(string payload)
        {
            try
            {
                // Uses System.Text.Json here rather than Newtonsoft. Deserialization errors are
                // swallowed, and the callback always answers OK.
                AdpValidationResultPayload? jsPayload = System.Text.Json.JsonSerializer.Deserialize<AdpValidationResultPayload>(payload);

                if (jsPayload != null)
                    new NormalizedValidationEventResults(jsPayload).Reached();
            }
            catch (Exception) { }
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        [JavaScriptCallback("AdpDialogWindowDimensions")]
        public static string LogAdpDialogWindowDimensions(string payload)
        {
            try
            {
                // Same swallow-and-OK pattern. Only a non-null payload updates the stored dialog
                // properties.
                AdpDialogWindowDimensions? jsPayload = System.Text.Json.JsonSerializer.Deserialize<AdpDialogWindowDimensions>(payload);

                if (jsPayload != null)
                    WindowedDialogs.SetInstanceProps(jsPayload);
            }
            catch (Exception) { }
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }
        [JavaScriptCallback("RM_ExportRainfallLibrary")]
        public static string ExportRainfallLibrary(string payload)
        {
            RainfallLibraryService.ExportRainfallLibrary();
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        [JavaScriptCallback("RM_ExportRainfallSet")]
        public static string ExportRainfallSet(string payload)
        {
            // A null id becomes an empty string before export.
            string id = JsonConvert.DeserializeObject<string>(payload) ?? string.Empty;
            RainfallLibraryService.ExportRainfallSet(id);
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        [JavaScriptCallback("GetAuthToken")]
        public static string GetAuthToken(string payload)
        {
            // The token is requested with the data:read scope and returned inside an object with a
            // single token field.
            string token = ServiceUtils.GetO2Tk("data:read");
            return Utils.ReturnIPCResponse(IPCCode.OK, new { token });
        }

        [JavaScriptCallback("RM_ImportRainfallLibrary")]
        public static string ImportRainfallSet(string payload)
        {
            RainfallLibraryService.ImportInput input = JsonConvert.DeserializeObject<RainfallLibraryService.ImportInput>(payload)!;
            // Only the overwriteData flag from the input is passed to the import.
            RainfallLibraryService.ImportRainfallLibrary(input.overwriteData);
            return Utils.ReturnIPCResponse(IPCCode.OK);
        }

        [JavaScriptCallback("GetRunoffMethodology")]
        public static string GetRunoffMethodology(string payload)
        {
            // Uses the same first-system rule as OnCommandEnded, so First throws when the payload
            // has no systems.
            var methodologies = RunoffMethodologyUtils.GetMethodologies(
                DrainageSiteMapping.ConvertToAPSJsonPayload(gDrainageSystemReader.DS)
                .Value.DrainageSystems.First()
                .Value.Inflows.Values
                );
            return Utils.ReturnIPCResponse(IPCCode.OK, methodologies);
        }

        [JavaScriptCallback("GetInvalidChannels")]
        public static string GetInvalidChannels(string payload)
        {
            // Converted from DS on each call; the same helper feeds the invalid channels in
            // OnCommandEnded.
            var drainageModel = DrainageSiteMapping.ConvertToAPSJsonPayload(gDrainageSystemReader.DS);

            return Utils.ReturnIPCResponse(
                IPCCode.OK,
                Utils.GetInvalidChannels(drainageModel)
                );
 
        }
    }
}
