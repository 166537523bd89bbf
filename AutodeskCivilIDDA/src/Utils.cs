/*
 * Host-side helpers for the drainage analysis add-in. They pick a drainage object from the
 * pickfirst set or a prompt, and report the theme, language and unit system to the web UI and
 * build its address. They also wrap results in the retCode JSON sent back over IPC, log analysis
 * payloads and network counts, make unique file and folder names, highlight a drainage system,
 * open help, folders and links, and read validation and channel errors. The class keeps no fields;
 * each method reads the active document, the working database, environment variables, the registry
 * or static dictionaries such as MultiSlopeDictionary when it is called.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.Civil.IDDA.API.Data.AnalysisModel;
using Autodesk.Civil.IDDA.Client;
using Autodesk.Civil.IDDA.Data;
using static Autodesk.Civil.IDDA.Data.Result.AnalysisStatus;
using Autodesk.Civil.IDDA.Data.Utils;
using Autodesk.Civil.IDDA.Resources;
using Autodesk.Civil.IDDA.Service;
using Microsoft.Win32;
using Autodesk.Civil.IDDA.API.Data.DataApi;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Civil = Autodesk.Civil.ApplicationServices.CivilApplication;
using CivilDb = Autodesk.Civil.DatabaseServices;
using Environment = System.Environment;
using GSettings = Autodesk.Civil.Settings;
using MessageBox = System.Windows.MessageBox;

namespace Autodesk.Civil.IDDA;

public static class Utils
{
    /// <summary>
    /// Selects the folder that GetApplicationFolder returns, either drainage-analysis/ or
    /// rainfall-manager/.
    /// </summary>
    public enum ApplicationType
    {
        DrainageAnalysis,
        RainfallManager
    }

    /// <summary>
    /// Has the same signature as LogAnalysisDataIntoFile, so that method can be passed wherever
    /// this delegate is taken.
    /// </summary>
    public delegate void LogAnalysisDataIntoFileDelegate(string content, string analysisId, string fileName);


    /// <summary>
    /// Uses the first object of the pickfirst set when it is a drainage object; otherwise it
    /// prompts for a single entity. A cancelled or failed prompt returns ObjectId.Null, because
    /// pickedId still holds the Null from the first step.
    /// </summary>
    public static ObjectId SelectDrainageObject()
    {
        var pickedId = GetDrainageObjectFromSelection();
        if (!pickedId.IsNull) return pickedId;

        var activeDocument = Application.DocumentManager.MdiActiveDocument;
        var ed = activeDocument.Editor;
        // Empties the pickfirst set, which held no usable drainage object, before the prompt runs.
        ed.SetImpliedSelection([]);
        var options = new PromptEntityOptions($"\n{Resources.Resources.PROMPT_TO_PICK_DRAINAGE_OBJECT}");

        var rejectText =
            $"\n{Resources.Resources.REJECT_OBJECT_NOT_DRAINAGE_OBJECT}\n";

        options.SetRejectMessage(rejectText);
        // With exactMatch set to false, classes derived from Part, Catchment, StormWaterControl
        // and Channel are accepted as well.
        options.AddAllowedClass(typeof(CivilDb.Part), false);
        options.AddAllowedClass(typeof(CivilDb.Catchment), false);
        options.AddAllowedClass(typeof(CivilDb.StormWaterControl), false);
        options.AddAllowedClass(typeof(CivilDb.Channel), false);

        var entityResult = ed.GetEntity(options);
        if (entityResult.Status == PromptStatus.OK) pickedId = entityResult.ObjectId;

        return pickedId;
    }

    private static ObjectId GetDrainageObjectFromSelection()
    {
        var activeDocument = Application.DocumentManager.MdiActiveDocument;
        var ed = activeDocument.Editor;
        var psr = ed.SelectImplied();

        // A missing or empty pickfirst set gives ObjectId.Null, which sends SelectDrainageObject
        // on to its prompt.
        if (psr.Status != PromptStatus.OK) return ObjectId.Null;

        var selsetIds = psr.Value.GetObjectIds();
        return GetDrainageObjectFromObjects(selsetIds);
    }

    private static ObjectId GetDrainageObjectFromObjects(ObjectId[] objects)
    {
        // Because && binds tighter than ||, this reads: no objects, or a first object that is none
        // of Part, Catchment, StormWaterControl or Channel. Part, StormWaterControl and Channel
        // also accept derived classes, while Catchment must match exactly. Only the first object
        // is examined.
        if (objects.Length < 1 || !objects[0].ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(CivilDb.Part))) &&
            objects[0].ObjectClass != RXObject.GetClass(typeof(CivilDb.Catchment)) &&
            !objects[0].ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(CivilDb.StormWaterControl))) &&
            !objects[0].ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(CivilDb.Channel))))
            return ObjectId.Null;
        // When several objects are selected, only the first is used and a warning is logged.
        if (objects.Length > 1) Logger.LogWarn(Resources.Resources.ONLY_ACCEPT_FIRST_SELECTED_OBJECT ?? "");
        return objects[0];
    }

    public static string GetTheme()
    {
        const string SYSTEM_VAR_COLOR_THEME = "COLORTHEME";
        const short SYSTEM_VAR_COLOR_THEME_LIGHT = 1;

        var colorTheme = Application.UIBindings.SystemVariables[SYSTEM_VAR_COLOR_THEME];
        // COLORTHEME 1 gives "light"; any other value, or a missing variable, gives "dark".
        // ObservableThemedImageSource makes the same test for the ribbon images.
        return colorTheme != null && (short)colorTheme.Value == SYSTEM_VAR_COLOR_THEME_LIGHT ? "light" : "dark";
    }


    public static string GetLanguage()
    {
        // This is the UI culture name, for example "en-US".
        return CultureInfo.CurrentUICulture.Name;
    }

    public static string GetUnitSystem()
    {
        // Meter drawings give "metric". Other units give "imperial" when the drawing uses the
        // international foot and "imperial-us" otherwise.
        return UnitConversion.GetDrawingUnit() == GSettings.DrawingUnitType.WORLDUNIT_METER
            ? "metric"
            : UnitConversion.IsInternationalFoot()
                ? "imperial"
                : "imperial-us";
    }

    private static string GetApplicationFolder(ApplicationType applicationType)
    {
        // Any other value throws NotSupportedException.
        return applicationType switch
        {
            ApplicationType.DrainageAnalysis => "drainage-analysis/",
            ApplicationType.RainfallManager => "rainfall-manager/",
            _ => throw new NotSupportedException("Not supported application")
        };
    }

    public static Uri GetWebUIUri(ApplicationType applicationType, string? rainfallId)
    {
        // When IDDA_WEBUI_LOCALHOST_PORT is set, the result is a localhost address on that port
        // for either application, and rainfallId is not sent.
        var localHostPort = Environment.GetEnvironmentVariable("IDDA_WEBUI_LOCALHOST_PORT");
        if (string.IsNullOrEmpty(localHostPort))
        {
            var webUiProdFolder = Environment.GetEnvironmentVariable("IDDA_WEBUI_PROD_FOLDER");
            if (string.IsNullOrEmpty(webUiProdFolder)) webUiProdFolder = "web-ui/";
            var applicationFolder = GetApplicationFolder(applicationType);

            // Example: with IDDA_WEBUI_PROD_FOLDER unset and DrainageAnalysis, the page is
            // web-ui/drainage-analysis/index.html inside the folder of the executing assembly.
            var webUiUri = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!,
                $"{webUiProdFolder}{applicationFolder}", "index.html");
            var uriBuilder = new UriBuilder("file:///" + Uri.UnescapeDataString(webUiUri));
            if (!string.IsNullOrEmpty(rainfallId)) uriBuilder.Query = $"rainfallId={rainfallId}";
            return uriBuilder.Uri;
        }

        return new Uri($"http://localhost:{localHostPort}");
    }

    /// <summary>
    /// Behaves like the two-argument overload with no rainfallId, so no query is added.
    /// </summary>
    public static Uri GetWebUIUri(ApplicationType applicationType)
    {
        return GetWebUIUri(applicationType, null);
    }

    public static void LogAnalysisDataIntoFile(string content, string analysisId, string fileName)
    {
        // Any exception while creating the folders or writing the file is caught and ignored, so
        // the caller carries on.
        try
        {
            // Nothing is written when logging is off or when any argument is null or empty.
            if (!Logger.IsLogEnabled()) return;
            if (string.IsNullOrEmpty(content) || string.IsNullOrEmpty(analysisId) ||
                string.IsNullOrEmpty(fileName)) return;

            // The file goes to <temp>/IDDA/<analysisId>/<fileName>, and an existing file of that
            // name is overwritten.
            var iddaLogFolder = Path.Combine(Path.GetTempPath(), "IDDA");
            if (!Directory.Exists(iddaLogFolder)) Directory.CreateDirectory(iddaLogFolder);

            var iddaLogFolderAnalysisId = Path.Combine(iddaLogFolder, analysisId);
            if (!Directory.Exists(iddaLogFolderAnalysisId)) Directory.CreateDirectory(iddaLogFolderAnalysisId);

            var filePath = Path.Combine(iddaLogFolderAnalysisId, fileName);
            File.WriteAllText(filePath, content);
            Logger.LogInfo($"{Resources.Resources.LOG_ANALYSIS_DATA}{filePath}");
        }
        catch (Exception)
        {
        }
    }

    public static void LogDrainageSystemInfo(DrainageSystemReader? reader)
    {
        // Only the last drainage network is reported. When there are no networks, a new
        // DrainageNetwork is read instead.
        if (!Logger.IsLogEnabled()) return;

        Logger.LogInfo(Resources.Resources.DRAINAGE_OBJECTS_ANALYSIS);
        var lastDN = reader.DS.drainageNetworks.Count > 0
            ? reader.DS.drainageNetworks[^1]
            : new DrainageNetwork();
        Logger.LogInfo(Resources.Resources.PIPE_COUNT + lastDN.connections.Count);
        Logger.LogInfo(Resources.Resources.STRUCTURE_COUNT + lastDN.structures.Count);
        Logger.LogInfo(Resources.Resources.CATCHMENT_COUNT + lastDN.inflows.Count);
        // The line reads like "<count text>2 (Pond A, Pond B)". With no storm water controls it
        // ends with the NONE text in brackets.
        var pondCounts = $"{Resources.Resources.POND_COUNT}{lastDN.stormWaterControls.Count}";
        var pondNames = string.Empty;
        if (lastDN.stormWaterControls.Count == 0)
        {
            pondNames += Resources.Resources.NONE;
        }
        else
        {
            StringBuilder? s = null;
            if (lastDN.stormWaterControls.Count > 0)
            {
                // Names are read through the database's current top transaction. Without one,
                // every entity is null, pondNames stays empty and the bracketed part is left off.
                var tran = lastDN.stormWaterControls[0].oid.Database.TransactionManager.TopTransaction;
                // A control whose entity cannot be opened as a Civil entity is skipped; the others
                // are joined with ", " in list order.
                foreach (var (swc, ent) in lastDN.stormWaterControls.Cast<StormWaterControl>()
                             .Select(swc =>
                                 new { swc, ent = tran?.GetObject(swc.oid, OpenMode.ForRead) as CivilDb.Entity })
                             .Select(c => (c.swc, c.ent)))
                    if (ent != null)
                        s = s == null ? new StringBuilder(ent.Name) : s.AppendFormat(", {0}", ent.Name);

                if (s != null) pondNames = s.ToString();
            }
        }

        if (!string.IsNullOrEmpty(pondNames)) pondCounts += $" ({pondNames})";

        Logger.LogInfo(pondCounts);
    }

    public static void ShowMessageBox(string msg, string caption, MessageBoxImage image)
    {
        MessageBox.Show(msg, caption, MessageBoxButton.OK, image);
    }

    public static string ReturnIPCResponse(IPCCode code, object? retValue = null)
    {
        // Serializes to JSON such as {"retCode": code, "retValue": value}; a null retValue is
        // written as null.
        var retObj = new Dictionary<string, object?>
        {
            { "retCode", code },
            { "retValue", retValue }
        };
        return Newtonsoft.Json.JsonConvert.SerializeObject(retObj);
    }

    public static string ReturnIPCError(IPCCode code, string retErrorString = null)
    {
        // A null error string is sent as "", so retErrorString always has a string value.
        var retObj = new Dictionary<string, object?>
        {
            { "retCode", code },
            { "retErrorString", retErrorString ?? "" }
        };
        return Newtonsoft.Json.JsonConvert.SerializeObject(retObj);
    }

    public static string ApiResponseToIPC(ApiResponse apiResponse)
    {
        // A non-null Message always selects the error form, and any Data is then dropped.
        if (apiResponse.Message != null) return ReturnIPCError(apiResponse.Code, apiResponse.Message);

        return ReturnIPCResponse(apiResponse.Code, apiResponse.Data);
    }

    public static bool CheckRequiredModules()
    {
        // Returns true only when the host's service dictionary holds a service under this exact
        // name.
        var swmckExist = SystemObjects.ServiceDictionary.Contains("BelretecStormWaterControl130");
        return swmckExist;
    }

    public static string GetUniqueFilePath(string filePath)
    {
        if (File.Exists(filePath))
            // If file exists, create a new file path with an incremented number appended
        {
            var directory = Path.GetDirectoryName(filePath) ?? "";
            var fileWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
            var fileExtension = Path.GetExtension(filePath);

            // Example: if report.csv and report(1).csv both exist, the result is report(2).csv in
            // the same folder.
            var fileCounter = 1;
            while (File.Exists(Path.Combine(directory, $"{fileWithoutExtension}({fileCounter}){fileExtension}")))
                fileCounter++;

            return Path.Combine(directory, $"{fileWithoutExtension}({fileCounter}){fileExtension}");
        }

        return filePath;
    }

    public static string GetUniqueDirectoryPath(string basePath)
    {
        // If the folder does not exist, return the base path.
        if (!Directory.Exists(basePath)) return basePath;

        var counter = 1;
        string folderPath;

        do
        {
            // Example: with "Results" and "Results (1)" both present, the result is "Results (2)".
            // Unlike GetUniqueFilePath, a space comes before the bracket.
            folderPath = $"{basePath} ({counter++})";
        } while (Directory.Exists(folderPath));

        return folderPath;
    }

    public static string GetFileWithExtension(this string filePath, string extension)
    {
        // Accepts "csv" as well as ".csv". The comparison is case-sensitive, so "a.CSV" with
        // ".csv" gives "a.CSV.csv", and "a.txt" gives "a.txt.csv".
        if (!extension.StartsWith(".")) extension = "." + extension;

        return Path.GetExtension(filePath) == extension
            ? filePath
            : filePath + extension;
    }

    public static void HighlightDrainageSystem(DrainageSystemReader? reader, bool highlight)
    {
        // Opens each model read-only in one transaction on the working database. Models that are
        // invalid, erased or in another database are skipped.
        using var transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
        foreach (var dn in reader.DS.drainageNetworks)
        foreach (var model in dn.getAllModels())
            if (model.oid.IsValid())
                if (HostApplicationServices.WorkingDatabase == model.oid.Database)
                {
                    var ent = transaction.GetObject(model.oid, OpenMode.ForRead) as Entity;
                    if (highlight) ent?.Highlight();
                    else ent?.Unhighlight();
                }
    }

    public static string? GetHelpBaseUrl()
    {
        // Reads HelpBaseURL under the machine product root key; a missing key or value gives null.
        using var key = Registry.LocalMachine
            .OpenSubKey(HostApplicationServices.Current.MachineRegistryProductRootKey);
        var value = key?.GetValue("HelpBaseURL")
            ?.ToString();
        return value ?? null;
    }

    public static void OpenHelp(string language, string contextId)
    {
        const string helpDefaultUrl = "https://help.vendor.example/view/";
        // Without a registry value the built-in default base is used. The address then ends in
        // CIV3D/<release>/<language>/?contextId=<id>&pl=<language>.
        var helpBaseUrl = GetHelpBaseUrl() ?? helpDefaultUrl;
        var releaseMarketVersion = HostApplicationServices.Current.releaseMarketVersion;
        Application.InvokeHelp($"{helpBaseUrl}CIV3D/{releaseMarketVersion}/{language}/?contextId={contextId}&pl={language}");
    }

    public static void OpenFolder(string path)
    {
        // A path that is not an existing directory is ignored silently.
        if (Directory.Exists(path))
            Process.Start(new ProcessStartInfo
            {
                UseShellExecute = true,
                FileName = "explorer.exe",
                Arguments = path
            });
    }

    public static void OpenLink(string link)
    {
        // Passes the link to the host's help invoker, the same call OpenHelp uses.
        Application.InvokeHelp(link);
    }

    public static bool HasDevError(this ValidationStatus validationStatus)
    {
        bool ShouldShowMessageBox = false;
        // A null status counts as having no developer error.
        if (validationStatus == null) return false;

        string[] DEV_ERRORS = ["JSON failed schema", "Zero Value Missing", "Non-Zero Beginning"];
        // A section counts when its error list has an entry whose type is one of the three
        // DEV_ERRORS; null sections, lists and entries are passed over. All three sections are
        // checked, and the result is true if any of them matches.
        var errCheck = (ErrorsWarnings errors) =>
        {
            if (errors == null) return false;
            return errors.errors?.Any(error => error != null && DEV_ERRORS.Contains(error.error?.type)) == true;
        };

        ShouldShowMessageBox |= errCheck(validationStatus.analysisCriteria);
        ShouldShowMessageBox |= errCheck(validationStatus.drainageNetworks);
        ShouldShowMessageBox |= errCheck(validationStatus.schema);

        return ShouldShowMessageBox;
    }

    public static string GetDrawingPath()
    {
        var doc = Application.DocumentManager.CurrentDocument;
        // An unsaved drawing has no folder, so the user's Documents folder is returned instead.
        return doc.IsNamedDrawing ? Path.GetDirectoryName(doc.Name) : Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
    }

    public static string ParseException<T>(Exception ex)
    {
        // The message text depends on the exception type. A ParsingException shows its own
        // message, IO and OleDb errors show fixed texts, and anything else shows the general parse
        // failure text.
        if (ex is ParsingException exp) ShowMessageBox(exp.Message, Resources.Resources.ERROR, MessageBoxImage.Error);
        else if (ex is IOException) ShowMessageBox(Resources.Resources.FAILED_TO_PARSE_OPEN, Resources.Resources.ERROR, MessageBoxImage.Error);
        else if (ex is OleDbNotAvailableException) ShowMessageBox(Resources.Resources.OLEDB_NOT_AVAILABLE, Resources.Resources.ERROR, MessageBoxImage.Error);
        else ShowMessageBox(Resources.Resources.FAILED_TO_PARSE, Resources.Resources.ERROR, MessageBoxImage.Error);
        // Returns retCode 601 together with an empty list of T, keeping the same retCode and
        // retValue JSON shape that ReturnIPCResponse produces.
        List<T> ids = new();
        return Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, object>
        {
            { "retCode", 601 },
            { "retValue", ids }
        });
    }

    public static List<InvalidChannel> GetInvalidChannels(InputTopClass apsPayload)
    {
        // Selects the channels whose multi-slope list exists but is empty.
        var emptyMultiSlopeGuids = MultiSlopeDictionary.channelGuidToMultiSlope
            .Where(kvp => kvp.Value != null && kvp.Value.Count == 0)
            .Select(kvp => kvp.Key)
            .ToList();

        // Only the first drainage system is searched, and First throws if there is none. Each
        // matched connection's WaterConnection must be a hydraulic connection info object, or the
        // cast throws.
        return apsPayload.Value.DrainageSystems.First().Value.Connections.Values
            .Where(conn => emptyMultiSlopeGuids.Contains(conn.Id))
            .Select(conn => new InvalidChannel
            {
                id = conn.Id,
                name = ((Autodesk_aec_water_component_hydraulicConnection_1_0_0_infoObj)conn.WaterConnection).Value.Name
            })
            .ToList();
    }
}
