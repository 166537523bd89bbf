/*
 * Report output location; the default folder name embeds the local date at construction.
 */
using System;

namespace Autodesk.Civil.IDDA.Data.Reporting
{
    public class ExportPaths
    {
        public string folderName { get; set; } = DateTime.Now.ToString("yyyy-MM-dd") + "_Drainage Analysis Report";

        public string folderPath { get; set; } = "";
    }
}
