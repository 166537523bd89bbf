/*
 * Writes log lines to the command line of the active AutoCAD document, tagging each line with its
 * level and the local time. Nothing is written when no document is active. IsLogEnabled reads a
 * system variable, but none of the Log methods check it.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Autodesk.Civil.IDDA.Client
{
    public static class Logger
    {
        public delegate void LogInfoDelegate(string message);

        private enum Level
        {
            Info,
            Warn,
            Error
        }

        private static void Log(Level level, string message)
        {
            Document activeDocument = Application.DocumentManager.MdiActiveDocument;
            if (activeDocument != null)
            {
                string time = DateTime.Now.ToLongTimeString();
                // Produces a line such as "[ERROR] <long time>: message" ending in a newline.
                string dataFormat = $"[{level.ToString().ToUpperInvariant()}] {time}: {message}\n";

                var editor = activeDocument.Editor;
                editor.WriteMessage(dataFormat);
            }
        }

        public static void LogInfo(string message)
        {
            Log(Level.Info, message);
        }

        public static void LogWarn(string message)
        {
            Log(Level.Warn, message);
        }

        public static void LogError(string message)
        {
            Log(Level.Error, message);
        }

        public static bool IsLogEnabled()
        {
            // QAFLAGS set to 399 allows logging to be turned on without recompiling.
            return (int)Application.GetSystemVariable("QAFLAGS") == 399;
        }
    }
}
