/*
 * Runs an external console program, whose path is given to the constructor, once per drawing in a
 * file list, with several processes running at once in work slots. OnDoWork applies the skip
 * filters to each file. Then repair waits for a free slot, settles that slot's previous result and
 * starts a new process for the file. handleResult judges each finished, timed-out or unresponsive
 * process by the file's write time and logs the result through Logger. Suspend makes the loop
 * store the next index so that Resume can continue from there, and after the last file a polling
 * loop waits for all slots before the logs are distributed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace C3D_BatchSave
{

    class AcCoreWorker : System.ComponentModel.BackgroundWorker
    {
        /// <summary>
        /// Files are handled in list order, and each file's index is the progress percentage passed
        /// to ReportProgress.
        /// </summary>
        private List<string> mFilePaths;
        private string mAccoreConsoleLocation;
        private string mScriptFileName;
        private string mLanguage;

        /// <summary>
        /// These status texts go both to Logger and to ReportProgress; SkipByIncomp and
        /// SkipByNoneCivil get a parenthesised detail appended in skip.
        /// </summary>
        public static readonly string Succeed = "succeed";
        public static readonly string SaveFailed = "save failed";
        public static readonly string Timeout = "time out";
        public static readonly string NoResponding = "no responding";
        public static readonly string UserCancelled = "cancelled";
        public static readonly string SkipByDate = "skipped (file date check)";
        public static readonly string SkipBySucceed = "skipped (saved last time)";
        public static readonly string SkipByReadonly = "skipped (read only)";
        public static readonly string SkipByIncomp = "skipped (incompatible version)";
        public static readonly string SkipByNoneCivil = "skipped (not civil dwg)";


        /// <summary>
        /// Flags shared between the UI thread and the worker thread; every read and write goes
        /// through a lock on the mLock instance.
        /// </summary>
        private class LockedSettings
        {
            public bool bSuspended;
            public bool bShowCmd;
        }

        private string mSelectedProfileName = "";
        /// <summary>
        /// Total run time allowed per process, in milliseconds; the constructor overwrites this
        /// default of 600000 ms (10 minutes).
        /// </summary>
        private int mTimeoutMiliSec = 600000;
        /// <summary>
        /// A process that stops responding for 240000 ms (4 minutes) in a row is killed; the
        /// constructor leaves this value unchanged.
        /// </summary>
        private int mTimoutNoResponse = 240000;
        private LockedSettings mLock = new LockedSettings();

        private bool mSkipLastSuc = true;
        private bool mSkipReadonly = true;
        private bool mSkipIncompatible = true;
        private bool mSkipNoneCivil = true;

        private bool mDeleteBak = true;

        /// <summary>
        /// DateTime.MinValue means no bound; skip compares against it to decide whether the date
        /// filter is active.
        /// </summary>
        private DateTime mSkipBefore = DateTime.MinValue;
        private DateTime mSkipAfter = DateTime.MinValue;


        /// <summary>
        /// The expected drawing version without its leading 'R', or null, which turns off the
        /// incompatible-version check.
        /// </summary>
        private string? macadver;
        private int mReadLengthFromDrawing;

        private bool mLoadBundles;

        [System.ComponentModel.DefaultValue(null)]
        public System.DateTime SkipDrawingBeforeTime
        {
            get
            {
                return mSkipBefore;
            }
            // Writes are ignored while the worker is running, so every option stays fixed for a
            // whole run; the option properties below follow the same pattern.
            set
            {
                if (!IsBusy)
                {
                    mSkipBefore = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue(null)]
        public System.DateTime SkipDrawingAfterTime
        {
            get
            {
                return mSkipAfter;
            }
            set
            {
                if (!IsBusy)
                {
                    mSkipAfter = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool SkipLastSucceed
        {
            get
            {
                return mSkipLastSuc;
            }
            set
            {
                if (!IsBusy)
                {
                    mSkipLastSuc = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool SkipReadonly
        {
            get
            {
                return mSkipReadonly;
            }
            set
            {
                if (!IsBusy)
                {
                    mSkipReadonly = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool SkipNoneCivil
        {
            get
            {
                return mSkipNoneCivil;
            }
            set
            {
                if (!IsBusy)
                {
                    mSkipNoneCivil = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool SkipIncompatible
        {
            get
            {
                return mSkipIncompatible;
            }
            set
            {
                if (!IsBusy)
                {
                    mSkipIncompatible = value;
                }
            }
        }


        [System.ComponentModel.DefaultValue(true)]
        public bool DeleteBak
        {
            get
            {
                return mDeleteBak;
            }
            set
            {
                if (!IsBusy)
                {
                    mDeleteBak = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool LoadBundles
        {
            get
            {
                return mLoadBundles;
            }
            set
            {
                if (!IsBusy)
                {
                    mLoadBundles = value;
                }
            }
        }


        /// <summary>
        /// An nProc outside 1..20 falls back to 4 slots, so both 0 and 25 give 4; the slots start
        /// out null and are created on first use.
        /// </summary>
        public AcCoreWorker(List<string> filePaths,
            string ac,
            string acadVersion,
            string scr,
            string profile,
            int ntimeout,
            int nProc,
            string language,
            int readLength)
        {
            mFilePaths = filePaths;
            mAccoreConsoleLocation = ac;
            mScriptFileName = scr;
            mSelectedProfileName = profile;
            mLanguage = language;
            mReadLengthFromDrawing = readLength;
            mTimeoutMiliSec = ntimeout;
            if (nProc <= 0 || nProc > 20)
            {
                nProc = 4;
            }
            mWorkSlots = new WorkSlot[nProc];
            initacadver(acadVersion);
        }

        /// <summary>
        /// Only a value that starts with 'R' sets macadver, to the text after the 'R'; null, empty
        /// or any other value leaves it null.
        /// </summary>
        private void initacadver(string acadVersion)
        {
            macadver = null;
            if (string.IsNullOrEmpty(acadVersion))
            {
                return;
            }

            if (acadVersion[0] == 'R')
            {
                macadver = acadVersion.Substring(1);
            }
        }

        /// <summary>
        /// This only raises the flag; OnDoWork checks it after each dispatched file, so running
        /// processes keep going.
        /// </summary>
        public void Suspend()
        {
            lock (mLock)
            {
                mLock.bSuspended = true;
            }
        }

        /// <summary>
        /// RunWorkerAsync throws while IsBusy, so call this only after the suspended run has
        /// returned; OnDoWork then continues from mindex.
        /// </summary>
        public void Resume()
        {
            RunWorkerAsync();
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool Suspended
        {
            get
            {
                lock (mLock)
                {
                    return mLock.bSuspended;
                }
            }
            set
            {
                lock (mLock)
                {
                    mLock.bSuspended = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool ShowCmd
        {
            get
            {
                lock (mLock)
                {
                    return mLock.bShowCmd;
                }
            }
            set
            {
                lock (mLock)
                {
                    mLock.bShowCmd = value;
                }
            }
        }

        private int mindex;
        private int nfixed;
        private int nfailed;
        private int nskipped;

        public int FixedCount { get { return nfixed; } }
        public int FailedCount { get { return nfailed; } }
        public int SkippedCount { get { return nskipped; } }
        /// <summary>
        /// Clamped at zero so the count can't go negative; with 10 files and 3 fixed, 2 failed and
        /// 1 skipped it returns 4.
        /// </summary>
        public int UnhandledCount
        {
            get
            {
                if (mFilePaths.Count >= nfixed + nfailed + nskipped)
                {
                    return mFilePaths.Count - nfixed - nfailed - nskipped;
                }
                return 0;
            }
        }

        /// <summary>
        /// eSuc only means the process exited; handleResult still decides whether the save happened
        /// by checking the file's write time.
        /// </summary>
        private enum WorkResult : short
        {
            eNone = -1,
            eSuc,
            eNoResponse,
            eTimeOut
        }

        /// <summary>
        /// One parallel lane, holding the running process, its file, the polling timers, the
        /// captured output and the file's original attributes so that read-only can be restored.
        /// </summary>
        private class WorkSlot : IDisposable
        {
            public Process? process;

            public string FilePath
            {
                get;
                private set;
            }

            public DateTime FileModTime
            {
                get;
                private set;
            }

            public WorkResult eResult = WorkResult.eNone;

            public int iFileIndex;


            /// <summary>
            /// Both counters grow in 500 ms steps, and only inside the polling loops of
            /// waitIdleWorkSlot and OnDoWork.
            /// </summary>
            public int nExecuteTime;
            public int nNoResponseTime;

            public List<string> cmdOutputLogArray = new List<string>();

            System.IO.FileAttributes InitialAttributes;

            public WorkSlot(string file, int index)
            {
                Init(file, index);
            }

            /// <summary>
            /// Dispose runs first so the previous file gets its read-only flag back before the slot
            /// moves on. The write time is taken before the run so that handleResult can detect a
            /// save. The read-only flag is cleared so the console process can write the file.
            /// </summary>
            public void Init(string file, int index)
            {
                Dispose();
                process = null;
                FilePath = file;
                eResult = WorkResult.eNone;
                nExecuteTime = 0;
                nNoResponseTime = 0;
                iFileIndex = index;
                FileModTime = File.GetLastWriteTime(FilePath);
                InitialAttributes = File.GetAttributes(FilePath);
                if ((InitialAttributes & System.IO.FileAttributes.ReadOnly) != 0)
                {
                    File.SetAttributes(FilePath, InitialAttributes & ~System.IO.FileAttributes.ReadOnly);
                }
                cmdOutputLogArray.Clear();
            }


            public void Process_OutputDataReceived(object sender, DataReceivedEventArgs e)
            {
                // Process raises this on its own thread; when the stream ends, Data is null and
                // only a bare line break is added.
                cmdOutputLogArray.Add(e.Data + "\r\n");
            }


            /// <summary>
            /// Attributes are put back only when the file was read-only at first; FilePath is then
            /// cleared, so a second call does nothing.
            /// </summary>
            public void Dispose()
            {
                if (!string.IsNullOrEmpty(FilePath)
                    && (InitialAttributes & System.IO.FileAttributes.ReadOnly) != 0)
                {
                    File.SetAttributes(FilePath, InitialAttributes);
                    FilePath = null!;
                }
            }

        }

        private WorkSlot[] mWorkSlots;


        protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
        {

            // A suspend that arrives before any file has been dispatched just clears the flag and
            // ends the run without doing any work.
            if (mindex == 0 && Suspended)
            { 
                  Suspended = false;
                  return;
            }

            if (Suspended)
            {
                Suspended = false;
            }


            for (int i = mindex; i < mFilePaths.Count; i++)
            {
                if (skip(mFilePaths[i], i))
                {
                    continue;
                }

                repair(mFilePaths[i], i);

                // For lists of 2000 files or more (0x7d0), one collection is forced at the
                // midpoint; with 3000 files it runs at i == 1500.
                if (mFilePaths.Count >= 0x7d0 && i == mFilePaths.Count / 2)
                {
                    GC.Collect();
                }

                // Skipped files reach continue before this point, so cancellation and suspension
                // are only noticed after a file has actually been started.
                if (WorkerSupportsCancellation && CancellationPending)
                {
                    cancleWorks();
                    break;
                }

                if (Suspended)
                {
                    // Saves the index after the file just dispatched, so Resume does not start it
                    // twice.
                    mindex = ++i;
                    break;
                }
            }

            // Running slots are left as they are; their results are settled when the resumed run
            // reuses those slots or reaches the final polling loop.
            if (Suspended)
            {
                return;
            }


            // Every 500 ms each slot's process is checked for exit, no-response and total time, in
            // that order. handleResult sets process to null, so a settled slot counts as idle on
            // the next pass. The loop ends once no slot has a process left.
            bool bAllWorkIdle = false;
            while (!bAllWorkIdle)
            {
                System.Threading.Thread.Sleep(500);

                bAllWorkIdle = true;
                for (int i = 0; i < mWorkSlots.Length; i++)
                {
                    if (mWorkSlots[i] != null)
                    {
                        if (mWorkSlots[i].process != null)
                        {
                            if (mWorkSlots[i].process.HasExited)
                            {
                                mWorkSlots[i].eResult = WorkResult.eSuc;
                                handleResult(mWorkSlots[i]);
                            }
                            else if (mWorkSlots[i].nNoResponseTime >= mTimoutNoResponse)
                            {
                                mWorkSlots[i].eResult = WorkResult.eNoResponse;
                                handleResult(mWorkSlots[i]);
                            }
                            else if (mWorkSlots[i].nExecuteTime >= mTimeoutMiliSec)
                            {
                                mWorkSlots[i].eResult = WorkResult.eTimeOut;
                                handleResult(mWorkSlots[i]);
                            }
                            else
                            {
                                mWorkSlots[i].nExecuteTime += 500;
                                if (mWorkSlots[i].process.Responding)
                                {
                                    mWorkSlots[i].nNoResponseTime = 0;
                                }
                                else
                                {
                                    mWorkSlots[i].nNoResponseTime += 500;
                                }
                                bAllWorkIdle = false;
                            }
                        }
                    }
                }
            }

            // Restores any read-only attributes before Logger distributes the collected log for
            // this script.
            foreach (var slot in mWorkSlots) slot?.Dispose();
            Logger.Inst.DistributeLog(this.mScriptFileName);
        }

        private bool skip(string path, int index)
        {
            // Fast path: with every filter off, the file is never read or inspected.
            if (!mSkipLastSuc && !mSkipReadonly && !mSkipIncompatible && !mSkipNoneCivil && mSkipBefore == DateTime.MinValue && mSkipAfter == DateTime.MinValue)
            {
                return false;
            }

            ProcessedInfo log;

            DateTime fmtime = File.GetLastWriteTime(path);
            if (mSkipLastSuc && Logger.Inst.IsFixedLastTime(path, out log))
            {
                // The stored date is compared as text against the current write time's ToString,
                // which follows the current culture, and the script must match too. The file is
                // skipped only when both match.
                if ((fmtime.ToString() == log.ProcessedDate
                && mScriptFileName == log.ProcessedScript))
                {
                    Logger.Inst.Log(SkipBySucceed, path, mScriptFileName, null, -1);
                    if (this.WorkerReportsProgress)
                    {
                        this.ReportProgress(index, SkipBySucceed);
                    }

                    nskipped++;

                    return true;
                }
            }

            if (mSkipReadonly && (File.GetAttributes(path) & System.IO.FileAttributes.ReadOnly) != 0)
            {
                Logger.Inst.Log(SkipByReadonly, path, mScriptFileName, null, -1);
                if (this.WorkerReportsProgress)
                {
                    this.ReportProgress(index, SkipByReadonly);
                }

                nskipped++;
                return true;
            }

            // Both bounds are strict, so a file written exactly at a bound is still processed.
            if (mSkipBefore != DateTime.MinValue && fmtime < mSkipBefore)
            {
                Logger.Inst.Log(SkipByDate, path, mScriptFileName, null, -1);
                if (this.WorkerReportsProgress)
                {
                    this.ReportProgress(index, SkipByDate);
                }

                nskipped++;

                return true;
            }


            if (mSkipAfter != DateTime.MinValue && fmtime > mSkipAfter)
            {
                Logger.Inst.Log(SkipByDate, path, mScriptFileName, null, -1);
                if (this.WorkerReportsProgress)
                {
                    this.ReportProgress(index, SkipByDate);
                }

                nskipped++;

                return true;
            }

            // The drawing is only read for its version when one of the two checks needs it. If
            // both apply, the incompatible-version reason wins. A version line without "0:" is
            // treated as not civil.
            if (mSkipNoneCivil || (mSkipIncompatible && macadver != null))
            {
                string? versionLine = null;
                string? skipReason = null;
                string vStr = Utils.GetDWGVersion(path, out versionLine);
                
                if (vStr != null && mSkipIncompatible && macadver != null && macadver != vStr)
                {
                    skipReason = SkipByIncomp + "(" + vStr + ")";
                }
                else if (versionLine != null && mSkipNoneCivil && !(versionLine.Contains("0:")))
                {
                    skipReason = SkipByNoneCivil + "(" + versionLine + ")";
                }

                if (skipReason != null)
                {
                    Logger.Inst.Log(skipReason, path, mScriptFileName, null, -1);
                    if (this.WorkerReportsProgress)
                    {
                        this.ReportProgress(index, skipReason);
                    }

                    nskipped++;

                    return true;
                }
            }

            return false;
        }

        private void repair(string path, int index)
        {

            
            // The slot's earlier file is logged here, before Init reuses the slot for the new
            // path.
            int idle = waitIdleWorkSlot();
            handleResult(mWorkSlots[idle]);

            if (mWorkSlots[idle] == null)
            {
                mWorkSlots[idle] = new WorkSlot(path, index);
            }
            else
            {
                mWorkSlots[idle].Init(path, index);
            }

            ProcessStartInfo procStartInfo = new ProcessStartInfo(mAccoreConsoleLocation);
            procStartInfo.CreateNoWindow = true;

            // With ShowCmd the shell starts the program and output is not captured; otherwise
            // stdout is redirected and decoded as UTF-16.
            procStartInfo.UseShellExecute = this.ShowCmd;
            if (!this.ShowCmd)
            {
                procStartInfo.RedirectStandardOutput = true;
                procStartInfo.StandardOutputEncoding = System.Text.Encoding.Unicode;
            }


            // Gives for example /i "file" /s "script" /p "profile" /product "C3D" /l "language".
            string arg = string.Format("/i \"{0}\" /s \"{1}\" /p \"{2}\" /product \"{3}\" /l \"{4}\"",
                                        path,
                                        mScriptFileName,
                                        mSelectedProfileName,
                                        "C3D",
                                        mLanguage);

            if (mLoadBundles)
            {
                // Loads bundles from the folder that holds the script file.
                arg += " /al \"" + System.IO.Path.GetDirectoryName(mScriptFileName) + "\"";
            }


            procStartInfo.Arguments = arg;

            mWorkSlots[idle].process = Process.Start(procStartInfo);

            if (!this.ShowCmd)
            {
                mWorkSlots[idle].process.BeginOutputReadLine();
                mWorkSlots[idle].process.OutputDataReceived += mWorkSlots[idle].Process_OutputDataReceived;
            }


            if (this.WorkerReportsProgress)
            {
                // A null user state tells the progress handler that this file has started rather
                // than finished.
                this.ReportProgress(index, null);
            }
        }

        /// <summary>
        /// Blocks until a slot is free. It returns the first empty slot, or the first slot whose
        /// process has exited or gone past a limit, with eResult set to match. Otherwise it sleeps
        /// 500 ms and advances the timers of the processes still running, so time spent in skip is
        /// never counted.
        /// </summary>
        private int waitIdleWorkSlot()
        {
            while (true)
            {
                for (int i = 0; i < mWorkSlots.Length; i++)
                {
                    if (mWorkSlots[i] == null || mWorkSlots[i].process == null)
                    {
                        return i;
                    }
                    else if (mWorkSlots[i].process.HasExited)
                    {
                        mWorkSlots[i].eResult = WorkResult.eSuc;
                        return i;
                    }
                    else if (mWorkSlots[i].nNoResponseTime >= mTimoutNoResponse)
                    {
                        mWorkSlots[i].eResult = WorkResult.eNoResponse;
                        return i;
                    }
                    else if (mWorkSlots[i].nExecuteTime >= mTimeoutMiliSec)
                    {
                        mWorkSlots[i].eResult = WorkResult.eTimeOut;
                        return i;
                    }
                }

                System.Threading.Thread.Sleep(500);

                for (int i = 0; i < mWorkSlots.Length; i++)
                {
                    if (mWorkSlots[i] != null)
                    {
                        if (mWorkSlots[i].process != null)
                        {
                            if (!mWorkSlots[i].process.HasExited)
                            {
                                mWorkSlots[i].nExecuteTime += 500;
                                if (mWorkSlots[i].process.Responding)
                                {
                                    mWorkSlots[i].nNoResponseTime = 0;
                                }
                                else
                                {
                                    mWorkSlots[i].nNoResponseTime += 500;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// An eNone result leaves status null, so nothing is logged and the slot keeps its process.
        /// The last argument passed to Log is the running fixed or failed total after this file.
        /// </summary>
        private void handleResult(WorkSlot work)
        {
            if (work == null)
            {
                return;
            }

            string status = null!;

            bool y = false;
            bool bSucceed = false;


            switch (work.eResult)
            {
                case WorkResult.eSuc:
                    // An unchanged write time after exit counts as a failed save, for example
                    // "save failed(errorno:1)" for exit code 1.
                    if (work.FileModTime == File.GetLastWriteTime(work.FilePath))
                    {
                        if (work.process != null)
                        {
                            status = string.Format("{0}(errorno:{1})", SaveFailed, work.process.ExitCode);
                        }
                        else
                        {
                            status = SaveFailed;
                        }
                        nfailed++;
                    }
                    else
                    {
                        bSucceed = true;
                        status = Succeed;
                        nfixed++;
                        y = true;
                    }
                    break;
                case WorkResult.eTimeOut:
                    {
                        status = Timeout;
                        nfailed++;
                        // Timed-out and unresponsive processes are killed before the slot is
                        // released.
                        work.process.Kill();
                        break;
                    }
                case WorkResult.eNoResponse:
                    {
                        status = NoResponding;
                        nfailed++;
                        work.process.Kill();
                        break;
                    }
            }

            if (status != null)
            {
                work.process = null;
                var sb = new StringBuilder();
                foreach (var msg in work.cmdOutputLogArray)
                {
                    sb.Append(msg);
                }

                if (bSucceed)
                {
                    Logger.Inst.Log(status, work.FilePath, mScriptFileName, sb.ToString(), nfixed);
                }
                else
                {
                    Logger.Inst.Log(status, work.FilePath, mScriptFileName, sb.ToString(), nfailed);
                }
            }

            if (y && mDeleteBak)
            {
                try
                {
                    // For example C:\a\b.dwg maps to C:\a\b.bak; failures while deleting are
                    // ignored, so the result stays success.
                    var bak = System.IO.Path.ChangeExtension(work.FilePath, "bak");
                    if (File.Exists(bak))
                    {
                        File.Delete(bak);
                    }
                }
                catch (Exception)
                {
                    //ignore this;
                }
            }
        }

        /// <summary>
        /// Exited processes still get their results logged, but running ones are killed without a
        /// log entry. Every slot is disposed and set to null, so the polling loop in OnDoWork finds
        /// nothing to wait for.
        /// </summary>
        private void cancleWorks()
        {
            for (int i = 0; i < mWorkSlots.Length; i++)
            {
                if (mWorkSlots[i] != null)
                {
                    if (mWorkSlots[i].process == null)
                    {
                        mWorkSlots[i].Dispose();
                        continue;
                    }

                    if (mWorkSlots[i].process.HasExited)
                    {
                        mWorkSlots[i].eResult = WorkResult.eSuc;
                        handleResult(mWorkSlots[i]);
                    }
                    else
                    {
                        mWorkSlots[i].process.Kill();
                    }

                    mWorkSlots[i].Dispose();
                    mWorkSlots[i] = null!;
                }
            }
        }
    }
}
