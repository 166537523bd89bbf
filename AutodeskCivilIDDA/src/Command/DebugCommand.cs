/*
 * Hidden developer commands that drive the drainage analysis by hand, and each one does nothing
 * unless logging is enabled. The network commands select an object, fill a DrainageSystemReader
 * and take its DrainageSite service input, then either save it as JSON or send it to
 * IDDAClient.StartAnalysis. The analysis id printed by those commands is what the status and
 * result commands ask for when they query IDDAClient. The last two commands set the process
 * culture and store the notification mode setting.
 */
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Data;
using System.IO;
using System.Threading;
using System.Globalization;
using Autodesk.Civil.IDDA.Resources;
using Autodesk.Civil.IDDA.Service;

namespace Autodesk.Civil.IDDA.Command
{
    public class DebugCommand
    {
        /// <summary>
        /// Saves the selected network's service input to a file so it can be inspected, or replayed
        /// later through BelretecDrainageAnalyzeFile.
        /// </summary>
        [CommandMethod("DrainageAnalysisTest", "BelretecDrainageDumpModel", CommandFlags.NoPaperSpace)]
        public void DrainageDumpModel()
        {
            // Every command here starts with this gate, so with logging off it returns silently
            // before any prompt.
            if (!Logger.IsLogEnabled()) { return; }

            ObjectId networkId = Utils.SelectDrainageObject();
            // A null id means no drainage object was chosen, so there is nothing to read.
            if (networkId.IsNull)
                return;

            DrainageSystemReader sysReader = new DrainageSystemReader();
            // The reader is reset and then filled from the selected network, and DS is read only
            // after this sequence.
            sysReader.clearReader();
            sysReader.readFromDatabase(networkId);

            Utils.LogDrainageSystemInfo(sysReader);

            DrainageSite ds = sysReader.DS;

            SaveFileDialog saveFile = new SaveFileDialog("Save Input Json File...", "",
                "json",
                "",
                SaveFileDialog.SaveFileDialogFlags.DefaultIsFolder);

            // ShowModal returns a nullable bool, so only an explicit true writes the file, and
            // WriteAllText overwrites any existing file of that name.
            if (saveFile.ShowModal() == true)
            {
                System.IO.File.WriteAllText(saveFile.Filename, ds.GetServiceInput());
            }
        }

        /// <summary>
        /// Sends a saved input file to the service unchanged, without touching the drawing, and
        /// prints the new analysis id for the status and result commands.
        /// </summary>
        [CommandMethod("DrainageAnalysisTest", "BelretecDrainageAnalyzeFile", CommandFlags.NoPaperSpace)]
        public void DrainageAnalyzeFile()
        {
            if (!Logger.IsLogEnabled()) { return; }

            OpenFileDialog saveFile = new OpenFileDialog("Open Input Json File...", "",
                "json",
                "",
                OpenFileDialog.OpenFileDialogFlags.DefaultIsFolder);

            if (saveFile.ShowModal() == true)
            {
                string analysisId = IDDAClient.StartAnalysis(System.IO.File.ReadAllText(saveFile.Filename));
                // A null id means the start did not succeed, so nothing is printed.
                if (null != analysisId)
                {
                    Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(analysisId);
                }
            }
        }

        /// <summary>
        /// Reads the network the same way as BelretecDrainageDumpModel, but sends the input straight to
        /// the service instead of to a file.
        /// </summary>
        [CommandMethod("DrainageAnalysisTest", "BelretecDrainageAnalyzeNetworkNoUI", CommandFlags.NoPaperSpace)]
        public void DrainageAnalyzeNetworkNoUI()
        {
            if (!Logger.IsLogEnabled()) { return; }

            ObjectId networkId = Utils.SelectDrainageObject();
            if (networkId.IsNull)
                return;

            DrainageSystemReader sysReader = new DrainageSystemReader();
            sysReader.clearReader();
            sysReader.readFromDatabase(networkId);

            Utils.LogDrainageSystemInfo(sysReader);

            string analysisId = IDDAClient.StartAnalysis(sysReader.DS.GetServiceInput());
            if (null != analysisId)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(analysisId);
            }
        }

        /// <summary>
        /// The id entered here is the one printed by the analyze commands, and it is passed on
        /// exactly as typed.
        /// </summary>
        [CommandMethod("DrainageAnalysisTest", "BelretecDrainageGetAnalysisStatus", CommandFlags.NoPaperSpace)]
        public static void DrainageGetAnalysisStatus()
        {
            if (!Logger.IsLogEnabled()) { return; }

            PromptResult result = Application.DocumentManager.MdiActiveDocument.Editor.GetString(
                new PromptStringOptions("Analysis Id: "));
            // Cancel or any other non-OK status ends the command before any service call.
            if (result.Status != PromptStatus.OK)
            {
                return;
            }

            string analysisStatus = IDDAClient.GetAnalysis(result.StringResult);
            if (null != analysisStatus)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(analysisStatus);
            }
        }

        [CommandMethod("DrainageAnalysisTest", "BelretecDrainageGetAnalysisResult", CommandFlags.NoPaperSpace)]
        public static void DrainageGetAnalysisResult()
        {
            if (!Logger.IsLogEnabled()) { return; }

            PromptResult result = Application.DocumentManager.MdiActiveDocument.Editor.GetString(
                new PromptStringOptions("Analysis Id: "));
            if (result.Status != PromptStatus.OK)
            {
                return;
            }

            string analysisResult = IDDAClient.GetAnalysisResult(result.StringResult);
            if (null != analysisResult)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(analysisResult);
            }
        }

        /// <summary>
        /// Fetches the same text as BelretecDrainageGetAnalysisResult but saves it to a file, and the
        /// dialog opens only when a result came back.
        /// </summary>
        [CommandMethod("DrainageAnalysisTest", "BelretecDrainageDumpAnalysisResult", CommandFlags.NoPaperSpace)]
        public static void DrainageDumpAnalysisResult()
        {
            if (!Logger.IsLogEnabled()) { return; }

            PromptResult result = Application.DocumentManager.MdiActiveDocument.Editor.GetString(
                new PromptStringOptions("Analysis Id: "));
            if (result.Status != PromptStatus.OK)
            {
                return;
            }

            string analysisResult = IDDAClient.GetAnalysisResult(result.StringResult);
            if (null != analysisResult)
            {
                SaveFileDialog saveFile = new SaveFileDialog("Save Input Json File...", "",
                    "json",
                    "",
                    SaveFileDialog.SaveFileDialogFlags.DefaultIsFolder);

                if (saveFile.ShowModal() == true)
                {
                    System.IO.File.WriteAllText(saveFile.Filename, analysisResult);
                }
            }
        }

        /// <summary>
        /// Switches formatting and UI culture for the whole process, so localized strings can be
        /// checked in another language.
        /// </summary>
        [CommandMethod("DrainageAnalysisTest", "BelretecOverrideLanguage", CommandFlags.NoPaperSpace)]
        public void OverrideLanguage()
        {
            if (!Logger.IsLogEnabled()) { return; }

            PromptResult result = Application.DocumentManager.MdiActiveDocument.Editor.GetString(
                new PromptStringOptions("Locale: "));
            if (result.Status == PromptStatus.OK)
            {
                // GetCultureInfo throws CultureNotFoundException for a name it does not know.
                CultureInfo locale;
                try { locale = CultureInfo.GetCultureInfo(result.StringResult); }
                catch (CultureNotFoundException)
                {
                    Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Unknown locale: " + result.StringResult);
                    return;
                }
                CultureInfo.CurrentCulture = locale;
                Thread.CurrentThread.CurrentUICulture = locale;
                CultureInfo.CurrentUICulture = locale;
                // The default thread cultures apply to threads created later, which the
                // current-thread settings above do not reach.
                CultureInfo.DefaultThreadCurrentCulture = locale;
                CultureInfo.DefaultThreadCurrentUICulture = locale;
                // Resource lookups use this culture explicitly, so strings from Resources follow
                // the new locale.
                Resources.Resources.Culture = locale;
            }

            // This line also runs when the prompt was cancelled, and it then reports the unchanged
            // current UI culture.
            Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Locale Updated: " + CultureInfo.CurrentUICulture.Name);
        }

        [CommandMethod("DrainageAnalysisTest", "BelretecSetNotificationsMode", CommandFlags.NoPaperSpace)]
        public void SetNotificationsMode()
        {
            if (!Logger.IsLogEnabled()) { return; }

            var ed = Application.DocumentManager.MdiActiveDocument.Editor;
            // The limits make the prompt reject any integer other than 0 or 1, so the answer maps
            // directly to polling or realtime.
            var pio = new PromptIntegerOptions("Set Notifications Mode [0=Polling, 1=Realtime]: ")
            {
                AllowNone = false,
                LowerLimit = 0,
                UpperLimit = 1,
                DefaultValue = 0
            };

            var result = ed.GetInteger(pio);
            if (result.Status == PromptStatus.OK)
            {
                // The bool is stored as its text, True or False, under the RealtimeNotifications
                // entry.
                bool useRealtime = (result.Value == 1);

                // Save the value into settings
                RegistryInteractor.SaveItem(RegistryInteractorEntry.RealtimeNotifications, $"{useRealtime}");

                ed.WriteMessage("\nNotifications mode set to " + (useRealtime ? "Realtime" : "Polling") + ".");
            }
            else
            {
                // Reached on cancel or any non-OK input, and the stored setting is left as it was.
                ed.WriteMessage("\nNotifications mode unchanged.");
            }
        }
    }
}
