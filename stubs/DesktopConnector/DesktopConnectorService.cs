// Stand-in for the desktop connector API: tells which files lie in a connector workspace folder.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.DesktopConnector.API
{
    public static class DesktopConnectorService
    {
        /// <summary>
        /// The local folders the connector keeps in sync; none is set up on this machine.
        /// </summary>
        private static readonly List<string> workspaceFolders = new List<string>();

        /// <summary>
        /// One answer per file, in order: true when the file lies under a workspace folder.
        /// </summary>
        public static List<bool> AreFilesInWorkspace(List<string> files)
        {
            return files.Select(file => workspaceFolders.Any(folder =>
                Path.GetFullPath(file).StartsWith(Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar))).ToList();
        }
    }
}
