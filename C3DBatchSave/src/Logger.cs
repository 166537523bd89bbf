using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace C3D_BatchSave
{
    /// <summary>
    /// One record of the log: what happened to one drawing with one script. ProcessedDate is the
    /// drawing's last write time, as text, when the record was written.
    /// </summary>
    class ProcessedInfo
    {
        public string Status { get; set; }
        public string FilePath { get; set; }
        public string ProcessedScript { get; set; }
        public string ProcessedDate { get; set; }
    }

    /// <summary>
    /// The shared batch log. Each record is one line of tab-separated fields: time, status,
    /// drawing, script, the drawing's write time and the running count. ResetLog keeps the records
    /// of the last run that wrote any, so IsFixedLastTime can tell which drawings that run saved.
    /// The console output of each drawing goes to its own file in the detail folder.
    /// </summary>
    class Logger
    {
        private static readonly Logger mInst = new Logger();
        public static Logger Inst { get { return mInst; } }

        private readonly object mLock = new object();
        private string mDetailFolder;
        private bool mDistribute;
        private Dictionary<string, ProcessedInfo> mLastRecords = new Dictionary<string, ProcessedInfo>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Full path of the current log file.
        /// </summary>
        public string Location { get; private set; }

        /// <summary>
        /// An empty log location means the tool's folder in the roaming application data; an empty
        /// detail folder means a Details folder beside the log. distributeLog is True or False.
        /// </summary>
        public void InitParams(string logLocation, string logName, string distributeLog, string detailedLogLocation)
        {
            if (string.IsNullOrEmpty(logLocation))
            {
                logLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk", "C3DBatchSaveTool");
            }
            this.Location = Path.Combine(logLocation, string.IsNullOrEmpty(logName) ? "C3D_BatchSave.log" : logName);
            this.mDetailFolder = string.IsNullOrEmpty(detailedLogLocation) ? Path.Combine(logLocation, "Details") : detailedLogLocation;
            bool.TryParse(distributeLog, out this.mDistribute);
        }

        /// <summary>
        /// Starts an empty log. The records of the log being replaced become the last run's
        /// records, unless it holds none: then the run before it stays the last run.
        /// </summary>
        public void ResetLog()
        {
            lock (this.mLock)
            {
                if (File.Exists(this.Location))
                {
                    var records = ReadRecords(this.Location);
                    if (records.Count > 0)
                    {
                        this.mLastRecords = new Dictionary<string, ProcessedInfo>(StringComparer.OrdinalIgnoreCase);
                        foreach (var record in records)
                        {
                            this.mLastRecords[record.FilePath] = record;
                        }
                    }
                    // The log is made read-only when the window closes during a batch.
                    File.SetAttributes(this.Location, FileAttributes.Normal);
                }
                Directory.CreateDirectory(Path.GetDirectoryName(this.Location));
                File.WriteAllText(this.Location, "");
            }
        }

        /// <summary>
        /// Writes one record; detail, the console output, goes to the drawing's detail file. count
        /// is the running saved or failed count, -1 for a skipped drawing.
        /// </summary>
        public void Log(string status, string path, string script, string detail, int count)
        {
            string modified = File.Exists(path) ? File.GetLastWriteTime(path).ToString() : "";
            string line = string.Join("\t", DateTime.Now.ToString(), status, path, script, modified, count.ToString());
            lock (this.mLock)
            {
                try
                {
                    File.AppendAllText(this.Location, line + Environment.NewLine);
                    if (!string.IsNullOrEmpty(detail))
                    {
                        Directory.CreateDirectory(this.mDetailFolder);
                        string name = path.Replace(':', '_').Replace('\\', '_').Replace('/', '_') + ".log";
                        File.WriteAllText(Path.Combine(this.mDetailFolder, name), detail);
                    }
                }
                catch (IOException)
                {
                    //a log that can't be written doesn't stop the batch.
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>
        /// True when the last run saved the drawing, or skipped it as saved the time before.
        /// </summary>
        public bool IsFixedLastTime(string path, out ProcessedInfo info)
        {
            lock (this.mLock)
            {
                return this.mLastRecords.TryGetValue(path, out info)
                    && (info.Status == AcCoreWorker.Succeed || info.Status == AcCoreWorker.SkipBySucceed);
            }
        }

        /// <summary>
        /// When DistributeLog is set, copies the records made with the script, given by full path
        /// or file name, into each drawing's folder: the file is named after the log and the script.
        /// </summary>
        public void DistributeLog(string script)
        {
            if (!this.mDistribute || !File.Exists(this.Location))
            {
                return;
            }
            string name = Path.GetFileNameWithoutExtension(this.Location) + "_" + Path.GetFileNameWithoutExtension(script) + ".log";
            lock (this.mLock)
            {
                var byFolder = File.ReadAllLines(this.Location).Select(l => l.Split('\t'))
                    .Where(f => f.Length >= 6 && string.Equals(Path.GetFileName(f[3]), Path.GetFileName(script), StringComparison.OrdinalIgnoreCase))
                    .GroupBy(f => Path.GetDirectoryName(f[2]));
                foreach (var folder in byFolder)
                {
                    try
                    {
                        File.WriteAllLines(Path.Combine(folder.Key, name), folder.Select(f => string.Join("\t", f)));
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                }
            }
        }

        private static List<ProcessedInfo> ReadRecords(string file)
        {
            return File.ReadLines(file).Select(l => l.Split('\t')).Where(f => f.Length >= 6)
                .Select(f => new ProcessedInfo { Status = f[1], FilePath = f[2], ProcessedScript = f[3], ProcessedDate = f[4] }).ToList();
        }
    }
}
