/*
 * Searches a folder recursively in the background for files with one extension and reports each
 * match as the ReportProgress user state, leaving out files under excluded paths. A drive root is
 * searched one top-level directory at a time, so an error in one directory does not stop the
 * others; any other folder is searched as a whole. Cancellation is checked before each directory
 * and before each file, and Complete is set in finally however the search ends.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace C3D_BatchSave
{
    class FindFileWorker : System.ComponentModel.BackgroundWorker
    {
        private string mfolder;
        private string mext;

        private class LockSetting
        {
            public bool bComplete;
        }

        private LockSetting msetting = new LockSetting();

        public string Folder { get { return mfolder; } }

        [System.ComponentModel.DefaultValue(false)]
        public bool Complete
        {
            get
            {
                lock (msetting)
                {
                    return msetting.bComplete;
                }
            }
            private set
            {
                lock (msetting)
                {
                    msetting.bComplete = value;
                }
            }
        }


        private List<string> mExcludes;

        /// <summary>
        /// Only excludes strictly longer than the folder and starting with it (ordinal,
        /// case-sensitive) are kept: with folder C:\data, C:\data\old stays, while D:\x and C:\data
        /// itself are dropped.
        /// </summary>
        public FindFileWorker(string folder, List<string>? exludes, string ext)
        {
            mfolder = folder;
            mExcludes = new List<string>();
            mext = ext;
            Complete = false;

            if (exludes != null)
            {
                foreach (string p in exludes)
                {
                    if (p.Length > mfolder.Length && p.StartsWith(folder, StringComparison.Ordinal))
                    {
                        mExcludes.Add(p);
                    }
                }
            }
        }

        protected override void OnDoWork(System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                List<string> subdirs = new List<string>();
                // True for a root such as C:\, where the path and its root are the same.
                if (Path.GetPathRoot(mfolder) == mfolder)
                {
                    var dirs = Directory.GetDirectories(mfolder);
                    foreach (var dir in dirs)
                    {
                        DirectoryInfo caDirInfo = new DirectoryInfo(dir);
                        // A directory is dropped only when it is both hidden and system; having
                        // just one of these flags still keeps it.
                        if ((caDirInfo.Attributes & System.IO.FileAttributes.Hidden) == 0 || (caDirInfo.Attributes & System.IO.FileAttributes.System) == 0)
                        {


                            subdirs.Add(dir);
                        }
                    }
                }
                else
                {
                    subdirs.Add(mfolder);
                }

                string filter = "*." + mext;
                foreach (string s in subdirs)
                {
                    if (CancellationPending)
                    {
                        break;
                    }

                    try
                    {
                        // AttributesToSkip = 0 includes hidden and system files, and
                        // IgnoreInaccessible skips folders that can't be read instead of throwing.
                        var filePathSeq = Directory.EnumerateFiles(s, filter, new EnumerationOptions { RecurseSubdirectories = true, IgnoreInaccessible = true, AttributesToSkip = 0, MatchType = MatchType.Win32 });

                        foreach (var filePath in filePathSeq)
                        {
                            if (CancellationPending)
                            {
                                break;
                            }

                            if (mExcludes.Count == 0 || shouldInclude(filePath))
                            {
                                // ReportProgress throws unless WorkerReportsProgress is set, so
                                // the owner must enable it before starting.
                                this.ReportProgress(0, filePath);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        //ignore this.
                    }
                }
            }
            catch (Exception)
            {
                //ignore this.
            }
            finally
            {
                Complete = true;
            }
        }

        /// <summary>
        /// A plain ordinal prefix test, so an exclude of C:\data\old also matches
        /// C:\data\older\x.dwg.
        /// </summary>
        private bool shouldInclude(string str)
        {
            foreach (string folder in mExcludes)
            {
                if (str.StartsWith(folder, StringComparison.Ordinal))
                {
                    return false;
                }
            }
            return true;
        }

    }




}
