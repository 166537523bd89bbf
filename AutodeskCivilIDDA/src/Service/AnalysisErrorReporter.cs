/*
 * Keeps the most recent analysis error code and log in static fields and, on request, lets the
 * user save them as a JSON file. StoreErrorLog must run before SaveErrorLog for anything to be
 * written. ClearErrorLog resets both fields, so SaveErrorLog returns false again until the next
 * store.
 */
using Autodesk.Civil.IDDA.Service;

using Autodesk.AutoCAD.Windows;

using Autodesk.Civil.IDDA.API.Data.DataApi;
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Resources;

using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.IO;
using WinForms = System.Windows.Forms;

namespace Autodesk.Civil.IDDA.Service
{
    internal static class AnalysisErrorReporter
    {
        private static IPCCode? errorCode;
        private static string errorLog;

        public static void ClearErrorLog()
        {
            errorCode = null;
            errorLog = string.Empty;
        }

        public static void StoreErrorLog(IPCCode _errorCode, string _errorLog)
        {
            errorCode = _errorCode;
            errorLog = _errorLog;
        }

        public static bool SaveErrorLog()
        {
            // With no stored code, the method returns false without showing any dialog.
            if (!errorCode.HasValue)
            {
                return false;
            }

            object exceptionObject = null;
            try
            {
                // A log that parses as a JSON object is nested as structured JSON. Text that does
                // not parse, including an empty log, is kept as a plain string instead.
                exceptionObject = JObject.Parse(errorLog ?? "");
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                exceptionObject = errorLog;
            }
            

            Dictionary<string, object> exceptionData = new Dictionary<string, object>
            {
                { "errorCode", errorCode },
                { "errorLog", exceptionObject ?? "" }
            };

            try
            {
                string downloadFolder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\Downloads";
                // The time uses hyphens instead of colons so it can appear in a Windows file name.
                string currentDateTimeStamp = DateTime.Now.ToString("yyyy-MM-ddTHH-mm-ss");

                SaveFileDialog dialog = new SaveFileDialog(Resources.Resources.DRAINAGE_ANALYSIS_SAVE_FAILED_RESULT_TITLE, $"{downloadFolder}\\{Resources.Resources.DRAINAGE_ANALYSIS_ERROR_LOG}_{currentDateTimeStamp}", "json", Resources.Resources.DRAINAGE_ANALYSIS_SAVE_FAILED_RESULT_TITLE, SaveFileDialog.SaveFileDialogFlags.DoNotWarnIfFileExist);
                if (dialog.ShowDialog() == WinForms.DialogResult.OK)
                {                    
                    // The chosen name passes through Utils.GetUniqueFilePath before the serialized
                    // code and log are written.
                    File.WriteAllText(Utils.GetUniqueFilePath(dialog.Filename), Newtonsoft.Json.JsonConvert.SerializeObject(exceptionData));
                    return true;
                }
            }
            catch (Exception e)
            {
                // Dialog or write failures are logged and end as false, the same result as
                // cancelling the dialog.
                Logger.LogError(Resources.Resources.ERROR_SAVING_FAILED_RESULT + e.Message);
            }

            return false;
        }
    }
}
