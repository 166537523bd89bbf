/*
 * Submits a drainage site to the validation service, then polls that run until it reports a final
 * status, and turns the status into an IPC response string. StartValidation and
 * GetValidationResults share the static ValidationId. It is set once the service returns a run ID,
 * read on every poll and in debug info, and cleared after polling returns. Failed or warning runs
 * trigger a second request for details, and a default-roughness warning is appended for each
 * connection listed in ManningsnWarnings. Inputs, details and results are written to files keyed
 * by the run ID.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Autodesk.Civil.IDDA.API.Data;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Command;
using Autodesk.Civil.IDDA.Data;
using Autodesk.Civil.IDDA.Data.Result;
using static Autodesk.Civil.IDDA.Data.Result.AnalysisStatus;
using Autodesk.Civil.IDDA.Resources;

using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.Service
{
    public static class ValidationService
    {
        /// <summary>
        /// Run ID of the pending validation, or null when none is pending. It is cleared only after
        /// polling returns normally, so an exception leaves it set and the next StartValidation
        /// resumes polling that run instead of submitting again.
        /// </summary>
        private static string ValidationId;

        public static void ResetValidationId()
        {
            ValidationId = null;
        }

        /// <summary>
        /// Starts a validation process for the given drainage site and handles the validation results.
        /// </summary>
        /// <param name="drainageSite">The drainage site to validate.</param>
        /// <param name="token">The <see cref="CancellationToken"/> to signal cancellation of the validation process.</param>
        /// <returns>The validation results as an IPC response string.</returns>
        public static string StartValidation(DrainageSite drainageSite, CancellationToken token)
        {
            // A leftover ID means an earlier call ended without clearing it, so this call only
            // resumes polling and skips the upload and the input logging.
            if (ValidationId != null)
            {
                var validationOutput = GetValidationResults(token, drainageSite);
                ValidationId = null;
                return validationOutput;
            }

            // Start validation
            var validationResult = IDDAClient.StartValidation(DrainageSiteMapping.ToApsJsonText(drainageSite));
            // A null reply throws before any ID is stored, so no run is left pending.
            if (validationResult == null)
            {
                throw new IPCException(IPCCode.INVALID_RESPONSE, null, GetDebugInfo());
            }

            // Get validation ID
            ValidationId = JsonConvert.DeserializeObject<StartValidationResponse>(validationResult)?.validationRunId;
            // A reply without a validationRunId throws, with the raw reply as the detail.
            if (string.IsNullOrEmpty(ValidationId))
            {
                throw new IPCException(IPCCode.INVALID_RESPONSE, null, validationResult);
            }

            AnalysisCommand.SyncCtrl.Invoke(new Logger.LogInfoDelegate(Logger.LogInfo),
                                            new object[] { Resources.Resources.VALIDATION_ID + ValidationId });

            // Two input files are logged under the run ID: the service input and the mapped JSON
            // text that was submitted.
            AnalysisCommand.SyncCtrl.Invoke(new Utils.LogAnalysisDataIntoFileDelegate(Utils.LogAnalysisDataIntoFile),
                                            new object[] { drainageSite.GetServiceInput(), ValidationId, "validation-input.json" });

            AnalysisCommand.SyncCtrl.Invoke(new Utils.LogAnalysisDataIntoFileDelegate(Utils.LogAnalysisDataIntoFile),
                                            new object[] { DrainageSiteMapping.ToApsJsonText(drainageSite), ValidationId, "validation-input-aps.json" });

            // Tells the web view that the upload finished before polling begins.
            var message = new Dictionary<string, bool> { { "isDataUploaded", true } };
            WebInterop.acjsInvokeAsync("validationRequestStatus", JsonConvert.SerializeObject(message));

            // Poll for validation results
            var validationOutputEnd = GetValidationResults(token, drainageSite);
            // Also cleared when polling returns a cancellation result, so a cancelled run is not
            // resumed.
            ValidationId = null;

            return validationOutputEnd;
        }

        /// <summary>
        /// Retrieves the validation results for a given cancellation token and drainage site.
        /// </summary>
        /// <param name="token">The cancellation token used to cancel the operation.</param>
        /// <param name="drainageSite">The drainage site for which the validation results are retrieved.</param>
        /// <returns>The validation results as a string.</returns>
        private static string GetValidationResults(CancellationToken token, DrainageSite drainageSite)
        {
            // Polling needs a run ID, so calling it without one throws instead of querying.
            if (ValidationId == null)
            {
                throw new IPCException(IPCCode.INVALID_RESPONSE, null, GetDebugInfo());
            }

            var jsonSerializerSettings = new JsonSerializerSettings();

            // Validation polling loop
            while (!token.IsCancellationRequested)
            {
                // Each pass fetches the run status once. A status other than SUCCEEDED, FAILED or
                // SUCCEEDED_WITH_WARNINGS, or a body that deserializes to null, falls through. The
                // loop then asks again until a final status arrives or the token is cancelled.
                var validationOutput = IDDAClient.GetValidationResults(ValidationId);

                // Checks the token again after the request, so a reply that arrives after
                // cancellation is discarded and an error string is returned instead of an
                // exception.
                if (token.IsCancellationRequested)
                {
                    return Utils.ReturnIPCError(IPCCode.PROCESSING_CANCELLED, null);
                }

                if (validationOutput == null)
                {
                    throw new IPCException(IPCCode.VALIDATION_RESULTS_FAILED, null, GetDebugInfo());
                }

                var analysisValidation = JsonConvert.DeserializeObject<ValidationRunStatus>(validationOutput, jsonSerializerSettings);

                // A clean success becomes SUCCEEDED_WITH_WARNINGS when ManningsnWarnings lists any
                // connection GUIDs. This sends it through the details branch below, so the
                // roughness warnings reach the caller.
                if (analysisValidation?.analysisValidation.status == "SUCCEEDED" &&
                    ManningsnWarnings.connectionGuids.Count > 0)
                {
                    analysisValidation.analysisValidation.status = "SUCCEEDED_WITH_WARNINGS";
                }

                // Both outcomes fetch the details document from the path that the status gives.
                // The status is still returned as IPC SUCCESS, with the details carried in
                // failureReason.
                if (analysisValidation?.analysisValidation.status == "FAILED"
                    || analysisValidation?.analysisValidation.status == "SUCCEEDED_WITH_WARNINGS")
                {
                    // Fetch additional information
                    var detailsOutput = IDDAClient.GetValidationResultDetails(analysisValidation.analysisValidation.detail.path);
                    if (detailsOutput == null)
                    {
                        throw new IPCException(IPCCode.VALIDATION_DETAILS_FAILED, null, GetDebugInfo());
                    }

                    AnalysisCommand.SyncCtrl.Invoke(new Utils.LogAnalysisDataIntoFileDelegate(Utils.LogAnalysisDataIntoFile),
                                                    new object[] { detailsOutput, ValidationId, "validation-details.json" });

                    var errorOutput = JsonConvert.DeserializeObject<ValidationStatus>(detailsOutput, jsonSerializerSettings);
                    if (errorOutput == null)
                    {
                        throw new IPCException(IPCCode.VALIDATION_DETAILS_FAILED, null, GetDebugInfo());
                    }

                    // A developer error in the details aborts with VALIDATION_DEV_ERROR, passing
                    // the status reply rather than the details.
                    if (Utils.HasDevError(errorOutput))
                    {
                        throw new IPCException(IPCCode.VALIDATION_DEV_ERROR,
                                               validationOutput,
                                               validationOutput);
                    }

                    if (ManningsnWarnings.connectionGuids.Count > 0)
                    {
                        // Creates the network section when the details have none, so that warnings
                        // can be appended.
                        errorOutput.drainageNetworks ??= new ErrorsWarnings();

                        var temp = new List<WarningWithPath>();

                        // Each warning uses the network that holds its own connection, or
                        // "unknownNetwork" if no network holds it. Example: GUIDs A and B, with
                        // A in network N and B in network M, give two "Default Value Used"
                        // warnings. Their paths name N and M, and they end at the coefficient of
                        // connection A and of connection B.
                        foreach (var coID in ManningsnWarnings.connectionGuids)
                        {
                            string networkGuid = drainageSite.drainageNetworks.FirstOrDefault(dn => dn.connections.Any(c => c.guid == coID))?.guid ?? "unknownNetwork";

                            temp.Add(new WarningWithPath()
                            {
                                errorPath =
                                $"$['$value']['drainageSystems']['{networkGuid}']['connections']['{coID}']['water.connection']['$value']['velocityCalculation']['$value']['coefficient']",
                                warning = new Warning()
                                {
                                    type = "Default Value Used",
                                    detail = new WarningDetail()
                                    {
                                        description = ""
                                    }
                                }
                            });
                        }

                        var networkWarnings = errorOutput.drainageNetworks.warnings.ToList();
                        networkWarnings.AddRange(temp);
                        errorOutput.drainageNetworks.warnings = networkWarnings.ToArray();
                    }

                    // Both the FAILED and the warning outcome are tracked as a failed validation.
                    AdpTrackValidationAnalysis.ValidationResult = AdpTrackValidationAnalysis.VALIDATION_FAILED;
                    analysisValidation.analysisValidation.failureReason = errorOutput;

                    return Utils.ReturnIPCResponse(IPCCode.SUCCESS, analysisValidation.analysisValidation);
                }

                if (analysisValidation?.analysisValidation.status == "SUCCEEDED")
                {
                    AnalysisCommand.SyncCtrl.Invoke(new Utils.LogAnalysisDataIntoFileDelegate(Utils.LogAnalysisDataIntoFile),
                                                    new object[] { validationOutput, ValidationId, "validation-result.json" });
                    return Utils.ReturnIPCResponse(IPCCode.SUCCESS, analysisValidation.analysisValidation);
                }
            }

            // Reached only when the token is cancelled before a final status arrives.
            return Utils.ReturnIPCError(IPCCode.PROCESSING_CANCELLED, null);
        }

        /// <summary>
        /// Builds the detail text for exceptions: JSON holding the current run ID (an empty string
        /// when none is set) and the current UTC time to the second.
        /// </summary>
        private static string GetDebugInfo()
        {
            return JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "validationId", ValidationId ?? "" },
                { "utcTime", System.DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") }
            });
        }
    }
}
