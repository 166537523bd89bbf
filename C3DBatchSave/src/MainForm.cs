/*
 * Runs the batch window's life cycle. The constructor copies an older shared configuration into
 * the user's roaming folder when needed and opens that mapped file. Load then lists the installed
 * releases and scripts and restores the saved choices. A Start leads to collect, which launches
 * FindFileWorker searches and polls them with a 50 ms timer until all finish or 30 minutes pass;
 * startWorker then hands mFilePaths to one AcCoreWorker. Its progress and completion events update
 * the bar and label on the UI thread, and mworker stays set while a batch runs or is paused so
 * Start can resume it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Linq;
using Microsoft.Win32;
using Autodesk.DesktopConnector.API;
namespace C3D_BatchSave
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public partial class MainForm : Form
	{
        /// <summary>
        /// Mapped configuration opened in the constructor. Every AppSettings lookup assumes its key
        /// exists in that file, because indexing a missing key yields null and reading .Value then
        /// throws.
        /// </summary>
        private Configuration appConfig;
        /// <summary>
        /// When true, OnShown presses Start by itself, and problems are written to label_message
        /// instead of message boxes, so an unattended run does not stop on a dialog.
        /// </summary>
        private bool mAutoStart;
        /// <summary>
        /// The running or paused batch; null when idle. RunWorkerCompleted keeps it when the worker
        /// ended suspended, so the next Start click can resume it. FindFileWorker_ProgressChanged
        /// ignores search results while it is set.
        /// </summary>
        private AcCoreWorker mworker;
        /// <summary>
        /// File searches started by collect, two per included folder. FindFileTimer_Tick empties
        /// this list when it hands over to startWorker.
        /// </summary>
        private List<FindFileWorker> mfinders;
        /// <summary>
        /// Maps the product version text shown in comboBox_c3dversion to the full path of that
        /// release's console executable. Entries exist only for releases whose executable was found
        /// on disk.
        /// </summary>
        private Dictionary<string, string> mAccoreConsoleLocations;
        /// <summary>
        /// Maps the same product version text to the registry release subkey name that
        /// setSupportSearchPath and AcCoreWorker both need.
        /// </summary>
        private Dictionary<string, string> mProduct2AcadVersion;
        private string mCurrScriptFolderPath;
        /// <summary>
        /// Script file name, as listed in comboBox_Script, mapped to its full path; loadAllScripts
        /// rebuilds it.
        /// </summary>
        private Dictionary<string, string> mScriptDic;
        /// <summary>
        /// Major version text mapped to the dotted minimum file version from the C3DVersions
        /// section; CompareFileVersion reads it.
        /// </summary>
        private Dictionary<string, string> mC3DVersionDic;
        /// <summary>
        /// Locale identifier mapped to LanguageInfo; used to turn the hex locale in a registry
        /// subkey name into a culture name.
        /// </summary>
        private Dictionary<int, LanguageInfo> mAllLauguagesInfo;
        /// <summary>
        /// Stays 0 when ReadLength is missing or not an integer, because TryParse writes 0 on
        /// failure.
        /// </summary>
        private int mReadLengthFromDrawing;
        private readonly string configFileFolder = "C3DBatchSaveTool";
        // 新的配置文件完整路径（位于当前登录用户的漫游AppData内）
        private readonly string configFileDir = "";
        /// <summary>
        /// Search budget in milliseconds. It is -1 before any search, 1800000 when collect starts,
        /// lowered by 50 each tick, and 0 once the search is over. A positive value together with
        /// listed finders tells handleSuspend and OnClosing that files are still being gathered.
        /// </summary>
        private int mfindfileTimeCounter = -1;
        /// <summary>
        /// Drawing paths reported by the finders and handed to AcCoreWorker.
        /// Mworker_ProgressChanged uses the worker's progress value as an index into this list.
        /// </summary>
        private List<string> mFilePaths = new List<string>();
        /// <summary>
        /// The SelectDll and LooseFile names are joined to the install folder by the version
        /// checks.
        /// </summary>
        private string mSelectDllName = "";
        private string mLooseFileName = "";
        /// <summary>
        /// copyFiles compares this value with strict, ignoring case; any other value selects the
        /// looser check.
        /// </summary>
        private string mCivilVersionCheckMode = "";
        // To record the profile name of Civil3D whose registries we modified.
        private string mSelectedProfileName = "";
        // To record the language of Civil3D
        private string mLanguage = "en-US";
        /// <summary>
        /// Remembers the last script folder chosen; saveUISettings writes its DirectoryPath back as
        /// DefaultOpenDirOfScript.
        /// </summary>
        private MyFolderBrowserDialog dlgSelectScript = new MyFolderBrowserDialog();
        /// <summary>
        /// Shared by the include and exclude buttons, so both open in the last folder picked; it is
        /// saved as DefaultOpenDirOfDrawing.
        /// </summary>
        private MyFolderBrowserDialog dlgAddDwg = new MyFolderBrowserDialog();
        private Logger logger = Logger.Inst;

		/// <summary>
		/// Builds the controls, the tooltips and the language table, and only then opens the
		/// per-user configuration. The four settings read below must be present in that file, or
		/// the constructor throws.
		/// </summary>
		public MainForm(bool bAutoStart)
		{
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            this.mAutoStart = bAutoStart;
			InitializeComponent();
            inittooltips();
            initLanguageInfo();
            // 计算并迁移配置到漫游AppData
            this.configFileDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Autodesk", this.configFileFolder);
            // Must run before OpenMappedExeConfiguration below: when the roaming file does not
            // exist yet, the copy made here is the file that gets opened.
            MigrateConfigFromProgramData();
            // 打开映射的配置文件（AppData）
            string appExePath = Path.Combine(configFileDir, "C3D_BatchSave.dll.config");
            // Mapping ExeConfigFilename makes ConfigurationManager read this roaming file, and
            // later save to it, instead of the executable's own config.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = appExePath };
            appConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            this.mSelectDllName = appConfig.AppSettings.Settings["SelectDll"].Value;
            this.mLooseFileName = appConfig.AppSettings.Settings["LooseFile"].Value;
            this.mCivilVersionCheckMode = appConfig.AppSettings.Settings["CivilVersionCheckPolicy"].Value;
            // To get the read length from drawing.
            string readLengthAsStr = appConfig.AppSettings.Settings["ReadLength"].Value;
            // This is used to determine the read length
            // of our comparison string when comparing between the registered values and the ones in Civil3D.
            int.TryParse(readLengthAsStr, out mReadLengthFromDrawing);
            
            // Designer items are cleared so the lists show only loaded data. Single selection
            // matches the Remove buttons, which delete only SelectedIndex.
            comboBox_Script.Items.Clear();
            listBox_Includes.Items.Clear();
            listBox_Includes.SelectionMode = SelectionMode.One;
            listBox_Exclude.Items.Clear();
            listBox_Exclude.SelectionMode = SelectionMode.One;
		}

        /// <summary>
        /// Runs after Load, so Load has already disabled Start when no console executable was
        /// found. The Enabled check therefore stops an unattended run from starting without one.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this.mAutoStart)
            {
                if (this.button_Start.Enabled)
                {
                    this.button_Start.PerformClick();
                }
            }
        }

        /// <summary>
        /// Reads the version table and the installed releases first, because every later step and
        /// Start itself depend on mAccoreConsoleLocations. When none is found it reports the
        /// problem (in the label for unattended runs) and disables the batch buttons, leaving Help,
        /// Quit and the script controls usable.
        /// </summary>
        void MainForm_Load(object sender, EventArgs e)
        {
            this.loadC3DVersions();
            this.loadPlatforms();
            // A null dictionary means the registry read found nothing; an empty one means no
            // release had the console executable.
            if (mAccoreConsoleLocations == null || mAccoreConsoleLocations.Count == 0)
            {
                string errorMsg = Properties.Resources.Msg_NoCivilInstallation;
                if (mAutoStart)
                {
                    label_message.Text = errorMsg;
                }
                else
                {
                    MessageBox.Show(errorMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Start is disabled as well, so OnShown will not auto-start a run that has no
                // executable.
                button_Add.Enabled = false;
                button_Log.Enabled = false;
                button_Remove.Enabled = false;
                button_AddExclude.Enabled = false;
                button_RemoveExclude.Enabled = false;
                button_AllDir.Enabled = false;
                button_Start.Enabled = false;
                return;
            }

            // An empty DefaultOpenDirOfScript falls back to the Scripts folder beside the roaming
            // config, which is where MigrateConfigFromProgramData copies scripts.
            mCurrScriptFolderPath = appConfig.AppSettings.Settings["DefaultOpenDirOfScript"].Value;
            if(string.IsNullOrEmpty(mCurrScriptFolderPath))
            {
                mCurrScriptFolderPath = Path.Combine(configFileDir, "Scripts");
            }
            textBox_ScriptFolder.Text = mCurrScriptFolderPath;
            this.loadAllScripts();
            dlgSelectScript.DirectoryPath = this.mCurrScriptFolderPath;
            // Reading .Value assumes the DefaultOpenDirOfDrawing key exists in the mapped config.
            dlgAddDwg.DirectoryPath = appConfig.AppSettings.Settings["DefaultOpenDirOfDrawing"].Value;
            this.loadUiSettings();
            // The date handlers are attached only after loadUiSettings has set the pickers and
            // checkboxes, so restoring saved values cannot raise the invalid-range warning.
            this.dateTimePicker_after.ValueChanged += DateTime_ValueChanged;
            this.dateTimePicker_before.ValueChanged += DateTime_ValueChanged;
            this.checkBox_skipAfter.CheckedChanged += DateTime_ValueChanged;
            this.checkBox_SkipBefore.CheckedChanged += DateTime_ValueChanged;

            // To initialize the parameters of our logging system.
            string logLocation = appConfig.AppSettings.Settings["LogLocation"].Value;
            string logName = appConfig.AppSettings.Settings["LogName"].Value;
            string distributeLog = appConfig.AppSettings.Settings["DistributeLog"].Value;
            string detailedLogLocation = appConfig.AppSettings.Settings["DetailLogFolder"].Value;
            // The logger is a shared instance. ResetLog right after setup starts the session with
            // a fresh log, and button_Start_Click resets it again before each batch.
            this.logger.InitParams(logLocation, logName, distributeLog, detailedLogLocation);
            this.logger.ResetLog();
        }

        /// <summary>
        /// The tooltip texts come from the localized resources, so they follow the UI language.
        /// </summary>
        private void inittooltips()
        {
            this.toolTip1.SetToolTip(this.checkBox_DeleteBak, Properties.Resources.ToolTips_Chkbox_DeleteBak);
            this.toolTip1.SetToolTip(this.checkBox_InComp, Properties.Resources.ToolTips_Chkbox_InComp);
            this.toolTip1.SetToolTip(this.checkBox_MultiProc, Properties.Resources.ToolTips_Chkbox_MultiProc);
            this.toolTip1.SetToolTip(this.checkBox_nonecivil, Properties.Resources.ToolTips_Chkbox_NoneCivil);
            this.toolTip1.SetToolTip(this.checkBox_ShowCmd, Properties.Resources.ToolTips_Chkbox_ShowCmd);
            this.toolTip1.SetToolTip(this.checkBox_SkipLastSuc, Properties.Resources.ToolTips_Chkbox_SkipLastSuc);
            this.toolTip1.SetToolTip(this.checkBox_skipAfter, Properties.Resources.ToolTips_Chkbox_SkipAfter);
            this.toolTip1.SetToolTip(this.checkBox_SkipBefore, Properties.Resources.ToolTips_Chkbox_SkipBefore);
            this.toolTip1.SetToolTip(this.checkBox_SkipReadonly, Properties.Resources.ToolTips_Chkbox_SkipReadonly);
            this.toolTip1.SetToolTip(this.checkBox_Timeout, Properties.Resources.ToolTips_Chkbox_Timeout);
            this.toolTip1.SetToolTip(this.checkBox_LoadBundles, Properties.Resources.ToolTips_Chkbox_LoadBundles);
        }

        /// <summary>
        /// Copies the previous machine-wide configuration into the roaming folder only once: it
        /// returns at once when the roaming config already exists or when no old config is found.
        /// The config file is copied without overwriting. The Scripts folder is copied only when
        /// the target Scripts folder is absent, and then only .scr and .lsp files. Every failure is
        /// swallowed so that startup goes on with whatever file is present.
        /// </summary>
        private void MigrateConfigFromProgramData()
        {
            try
            {
                // 旧位置：ProgramData（公共应用数据）
                string oldConfigFileDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Autodesk", this.configFileFolder);
                string oldMappedConfig = Path.Combine(oldConfigFileDir, "C3D_BatchSave.dll.config");
                string newMappedConfig = Path.Combine(this.configFileDir, "C3D_BatchSave.dll.config");

                // 如果新位置已存在则跳过迁移
                if (File.Exists(newMappedConfig))
                {
                    return;
                }

                // 如果旧位置存在配置，则尝试迁移
                if (File.Exists(oldMappedConfig))
                {
                    // 确保新目录存在
                    if (!Directory.Exists(this.configFileDir))
                    {
                        Directory.CreateDirectory(this.configFileDir);
                    }

                    // 迁移映射配置到新位置
                    File.Copy(oldMappedConfig, newMappedConfig, false);

                    // 迁移 Scripts 目录（如果存在且新位置不存在则迁移）
                    string oldScripts = Path.Combine(oldConfigFileDir, "Scripts");
                    string newScripts = Path.Combine(this.configFileDir, "Scripts");
                    if (Directory.Exists(oldScripts) && !Directory.Exists(newScripts))
                    {
                        try
                        {
                            // A failed scripts copy is ignored separately, so the already copied
                            // config file is kept.
                            CopyDirectory(oldScripts, newScripts, true, ".scr", ".lsp");
                        }
                        catch (Exception)
                        {
                            // 忽略 Scripts 复制失败，允许手动重新放置
                        }
                    }
                }
            }
            catch (Exception)
            {
                // 任何迁移失败都不应阻塞程序启动，保持静默
            }
        }

        /// <summary>
        /// 复制目录（可选递归，并可通过扩展名过滤）
        /// </summary>
        /// <param name="sourceDir">源目录</param>
        /// <param name="destDir">目标目录</param>
        /// <param name="recursive">是否递归处理子目录</param>
        /// <param name="fileExtensionFilters">可选的扩展名过滤（例如 ".scr", ".lsp"），为空时复制全部文件</param>
        private void CopyDirectory(string sourceDir, string destDir, bool recursive, params string[] fileExtensionFilters)
        {
            // Creates destDir first, so even folders whose files are all filtered out appear in
            // the copy. Extensions are compared ignoring case against the last extension only:
            // 'Setup.SCR' matches '.scr' but 'a.scr.bak' does not. Existing target files are never
            // overwritten, because File.Copy throws and the per-file catch skips that file, as it
            // does any other single failure.
            Directory.CreateDirectory(destDir);
            // 复制所有文件（可按扩展名过滤）
            foreach (string file in Directory.GetFiles(sourceDir))
            {
                try
                {
                    string fileName = Path.GetFileName(file);
                    if (fileExtensionFilters != null && fileExtensionFilters.Length != 0)
                    {
                        string extension = Path.GetExtension(file);
                        if (!fileExtensionFilters.Any(f => extension.Equals(f, StringComparison.OrdinalIgnoreCase)))
                        {
                            continue;
                        }
                    }
                    string destFile = Path.Combine(destDir, fileName);
                    File.Copy(file, destFile, false);
                }
                catch (Exception)
                {
                    // 忽略单个文件复制失败
                }
            }
            // 递归处理子目录
            if (recursive)
            {
                foreach (string subDir in Directory.GetDirectories(sourceDir))
                {
                    string dirName = Path.GetFileName(subDir);
                    string destSubDir = Path.Combine(destDir, dirName);
                    try
                    {
                        // Passes the same filters down, so every level keeps only the listed
                        // extensions, and a failing subfolder does not stop its siblings.
                        CopyDirectory(subDir, destSubDir, recursive, fileExtensionFilters);
                    }
                    catch (Exception)
                    {
                        // 忽略单个子目录复制失败
                    }
                }
            }
        }

        /// <summary>
        /// Turns every setting control on or off together while a search or batch runs.
        /// checkBox_ShowCmd stays enabled in both states, so console visibility can still be
        /// changed mid-run through checkBox_ShowCmd_CheckedChanged. Start and Quit are not changed
        /// here.
        /// </summary>
        private void enableControls(bool bEnable)
        {
            button_ScriptAddFolder.Enabled = bEnable;
            button_ScriptEdit.Enabled = bEnable;
            button_Help.Enabled = bEnable;
            button_Remove.Enabled = bEnable;
            button_Add.Enabled = bEnable;
            button_AllDir.Enabled = bEnable;
            button_AddExclude.Enabled = bEnable;
            button_RemoveExclude.Enabled = bEnable;
            button_Log.Enabled = bEnable;
            checkBox_ShowCmd.Enabled = true;
            checkBox_SkipBefore.Enabled = bEnable;
            checkBox_SkipLastSuc.Enabled = bEnable;
            checkBox_Timeout.Enabled = bEnable;
            checkBox_MultiProc.Enabled = bEnable;
            checkBox_SkipReadonly.Enabled = bEnable;
            checkBox_skipAfter.Enabled = bEnable;
            checkBox_nonecivil.Enabled = bEnable;
            checkBox_InComp.Enabled = bEnable;
            checkBox_DeleteBak.Enabled = bEnable;
            checkBox_LoadBundles.Enabled = bEnable;
            dateTimePicker_after.Enabled = bEnable;
            numericUpDown_Timeout.Enabled = bEnable;
            dateTimePicker_before.Enabled = bEnable;
            numericUpDown_ProcCount.Enabled = bEnable;
            comboBox_c3dversion.Enabled = bEnable;
            comboBox_Script.Enabled = bEnable;
        }

        /// <summary>
        /// Called from FindFileTimer_Tick once the search ends. It does nothing while a worker
        /// already exists. When no files were found it re-enables the controls and stops. Otherwise
        /// it turns the UI options into AcCoreWorker settings and starts the worker.
        /// </summary>
        private void startWorker()
        {
            if (mworker != null) return;

            // An empty search result goes straight back to the idle UI without creating a worker.
            if (mFilePaths.Count == 0)
            {
                this.enableControls(true);
                return;
            }

            // Both combo selections must be non-null and present in the dictionaries, or the
            // indexers below throw.
            string c3dversion = this.comboBox_c3dversion.SelectedItem.ToString();
            string accorepath = this.mAccoreConsoleLocations[c3dversion];
            string acadVersion = this.mProduct2AcadVersion[c3dversion];
            this.enableControls(false);

            // int.MaxValue milliseconds stands for no limit. With the box checked, minutes become
            // milliseconds: 20 gives 20 × 60000 = 1,200,000. The designer caps the box at 60, so
            // the largest value is 3,600,000.
            int timeout = int.MaxValue;
            if (checkBox_Timeout.Checked)
            {
                timeout = decimal.ToInt32(numericUpDown_Timeout.Value);
                timeout *= 60000;
            }
            
            // One process unless multi-process is checked. A count outside 1 to 20, which the
            // designer range already prevents, falls back to 5.
            int procCount = 1;
            if (checkBox_MultiProc.Checked)
            {
                procCount = decimal.ToInt32(numericUpDown_ProcCount.Value);
            }
            if (procCount <= 0 || procCount > 20)
                procCount = 5;

            string scriptKey = comboBox_Script.SelectedItem as string;
            string scriptFileInfo = this.mScriptDic[scriptKey];
            // mSelectedProfileName and mLanguage were set moments earlier by setSupportSearchPath
            // in button_Start_Click.
            this.mworker = new AcCoreWorker(mFilePaths, accorepath, acadVersion, scriptFileInfo,
                this.mSelectedProfileName, timeout, procCount, this.mLanguage, this.mReadLengthFromDrawing);
            this.mworker.SkipReadonly = this.checkBox_SkipReadonly.Checked;
            this.mworker.SkipLastSucceed = this.checkBox_SkipLastSuc.Checked;
            this.mworker.SkipIncompatible = this.checkBox_InComp.Checked;
            this.mworker.SkipNoneCivil = this.checkBox_nonecivil.Checked;
            this.mworker.ShowCmd = this.checkBox_ShowCmd.Checked;
            this.mworker.DeleteBak = this.checkBox_DeleteBak.Checked;
            this.mworker.LoadBundles = checkBox_LoadBundles.Checked;

            // Both flags must be set before RunWorkerAsync: ReportProgress throws without the
            // first, and the CancelAsync call in OnClosing throws without the second.
            this.mworker.WorkerReportsProgress = true;
            this.mworker.WorkerSupportsCancellation = true;
            this.mworker.RunWorkerCompleted += Mworker_RunWorkerCompleted;
            this.mworker.ProgressChanged += Mworker_ProgressChanged;

            // The picker minimum, 1 January 1990, serves as 'no date', so only a later value is
            // passed on.
            if (this.checkBox_SkipBefore.Checked && this.dateTimePicker_before.Value > new DateTime(1990, 1, 1))
                this.mworker.SkipDrawingBeforeTime = this.dateTimePicker_before.Value;

            // The after date is kept only when it is later than whatever SkipDrawingBeforeTime the
            // worker now holds, so an inverted range never reaches the worker.
            if (this.checkBox_skipAfter.Checked && this.dateTimePicker_after.Value > this.mworker.SkipDrawingBeforeTime)
            {
                this.mworker.SkipDrawingAfterTime = this.dateTimePicker_after.Value;
            }

            // Starting the worker before the progress bar is set up is fine here: ProgressChanged
            // is posted to this UI thread and cannot run until this method returns.
            this.mworker.RunWorkerAsync();
            this.progressBar_Processes.Maximum = this.mFilePaths.Count;
            this.progressBar_Processes.Value = 0;
            StringBuilder fileMsg = new StringBuilder();
            // Shows 1 of Count for the first path; mFilePaths is not empty here because of the
            // check at the top.
            fileMsg.AppendFormat(Properties.Resources.Msg_FixingDrawing + "\n ", this.progressBar_Processes.Value + 1, this.progressBar_Processes.Maximum);
            fileMsg.Append(mFilePaths[0]);
            this.label_message.Text = fileMsg.ToString();
        }

        /// <summary>
        /// ProgressPercentage carries the index of the file being processed, not a percentage. When
        /// it reaches Count, for example 10 at the end of a 10-file run, the name stays empty and
        /// the bar shows full. The text shows index + 1 of Maximum.
        /// </summary>
        private void Mworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progvaule = e.ProgressPercentage;
            string filename = string.Empty;
            if (progvaule < this.mFilePaths.Count)
            {
                filename = this.mFilePaths[progvaule];
            }

            this.progressBar_Processes.Value = progvaule;
            StringBuilder fileMsg = new StringBuilder();
            fileMsg.AppendFormat(Properties.Resources.Msg_FixingDrawing + "\n ", progvaule + 1, this.progressBar_Processes.Maximum);
            fileMsg.Append(filename);
            this.label_message.Text = fileMsg.ToString();
        }

        /// <summary>
        /// Picks the suspended or the completed wording, then appends only the counts that are
        /// above zero. A suspended worker stays in mworker so the next Start click resumes it; a
        /// finished one is dropped so the next Start builds a new one. In both cases the button
        /// reads Start and the controls come back.
        /// </summary>
        private void Mworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            StringBuilder statusText = null; 
            if (this.mworker.Suspended)
                statusText = new StringBuilder(Properties.Resources.Msg_FixingSuspend + "\n ");
            else
            {
                // The bar is forced to full only on completion; a paused run keeps its last
                // position.
                this.progressBar_Processes.Value = this.progressBar_Processes.Maximum;
                statusText = new StringBuilder(Properties.Resources.Msg_FixingComplete + "\n ");
            }

            if (this.mworker.FixedCount > 0)
            {
                statusText.AppendFormat(Properties.Resources.Msg_NumDrawingSaved + " ", this.mworker.FixedCount);
            }

            if (this.mworker.SkippedCount > 0)
            { 
                statusText.AppendFormat(Properties.Resources.Msg_NumDrawingSkipped + " ", this.mworker.SkippedCount);
            }

            if (this.mworker.FailedCount > 0)
            { 
                statusText.AppendFormat(Properties.Resources.Msg_NumDrawingFailed + " ", this.mworker.FailedCount);
            }

            if (this.mworker.UnhandledCount > 0)
            {
                statusText.AppendFormat(Properties.Resources.Msg_NumDrawingUnHandled, this.mworker.UnhandledCount);
            }

            this.label_message.Text = statusText.ToString();
            if (!this.mworker.Suspended)
            {
                // Dropping the finished worker lets startWorker, which returns early while mworker
                // is set, create a new one next time.
                this.mworker = null;
                this.button_Start.Text = "Start";
                this.enableControls(true);
            }
            else
            {
                this.button_Start.Text = "Start";
                // handleSuspend disabled Start when pausing; enabling it here is what lets the
                // user resume.
                this.button_Start.Enabled = true;
                this.enableControls(true);
            }
        }

        /// <summary>
        /// Returns the listed folders with redundant entries dropped, so no folder is searched
        /// twice. Comparison is ordinal, so folders that differ only in case count as different.
        /// </summary>
        private List<string> getfolders(bool bInc)
        {
            ListBox listbox = bInc ? listBox_Includes : listBox_Exclude;
            // Callers get null, not an empty list, when nothing is listed.
            if (listbox.Items.Count == 0)
                return null;

            List<string> folders = new List<string>(listbox.Items.Count);
            foreach (var item in listbox.Items)
            {
                folders.Add(item.ToString());
            }
            // Remove folders that lie under another listed folder.
            for (var i = folders.Count - 1; i >= 0; i--)
            {
                var valid = false;
                for (var j = 0; j < folders.Count; j++)
                {
                    // valid marks folder i as covered by another entry. Because the loop walks
                    // from the end, of two identical entries only the later one is removed: once
                    // it is gone, the earlier one has no twin left. The separator is trimmed and
                    // added again so that both 'C:\' and 'C:\Data' work as parents: 'C:\Data\Old'
                    // is dropped under either, but 'C:\DataX' is not dropped under 'C:\Data'.
                    if (i != j && (folders[i].Equals(folders[j], StringComparison.Ordinal) ||
                        folders[i].StartsWith(folders[j].TrimEnd('\\') + "\\", StringComparison.Ordinal)))
                    {
                        valid = true;
                        break;
                    }
                }
                if (valid)
                {
                    folders.RemoveAt(i);
                }
            }

            return folders;
        }

        /// <summary>
        /// Cuts the product version down to the text before its first dot, so a version ending in
        /// 2016.1 becomes one ending in 2016, and a version with no dot is used whole. A policy of
        /// strict, in any case, selects checkCivilVersion; every other value selects
        /// checkLooseFileVersion. Either check returns false with errormsg set when the
        /// installation needs attention.
        /// </summary>
        private bool copyFiles(string c3dver, string destloc, out string errormsg)
        {
            string majorversion = c3dver;
            int idot = c3dver.IndexOf(".", StringComparison.Ordinal);
            if (idot != -1)
            {
                majorversion = c3dver.Substring(0, idot);
            }
            bool bSuc = false;

            if (this.mCivilVersionCheckMode.ToLower().Equals("strict"))
            {
                bSuc = this.checkCivilVersion(majorversion, destloc, out errormsg);
            }
            else
            {
                bSuc = this.checkLooseFileVersion(majorversion, destloc, out errormsg);
            }

            return bSuc;
        }

        /// <summary>
        /// Copy related file to civil3D installation-folder if the file version is lower. If the registry value exists
        /// but the sp version does not exist in Civil3D, accept it. This check scheme is strict.
        /// </summary>
        /// <param name="majorVersion">e.g. Civil 2014 or Civil 2015</param>
        /// <param name="destloc">the installation path of civil3d</param>
        /// <param name="errormsg">If copy file failed or all file version did not match, out the detail reason</param>
        private bool checkCivilVersion(string majorVersion, string destloc, out string errormsg)
        {
            // For the first pair of version strings matched below, the SelectDll file must exist
            // and be at least the version configured for majorVersion. Only when it equals that
            // version exactly must the loose file also exist; if the loose file is not newer than
            // that version, it is overwritten from LooseFiles\<majorVersion> under the start-up
            // folder. For the second pair only the DLL minimum is enforced, and any other version
            // passes. CompareFileVersion needs a C3DVersions entry for majorVersion.
            errormsg = null;

            if (majorVersion == "Civil 2014" || majorVersion == "Civil 2015")
            {
                string spVer = "";
                if (majorVersion == "Civil 2014")
                    spVer = "SP2";
                else
                    spVer = "SP3";

                // The DLL is looked for in the same folder as the console executable.
                string dllfile = Path.Combine(destloc, this.mSelectDllName);

                if (!File.Exists(dllfile))
                {
                    errormsg = string.Format(Properties.Resources.Msg_NotExistFile, dllfile) + " " +
                        string.Format(Properties.Resources.Msg_UpgradeVersion, majorVersion, spVer);
                    return false;
                }

                FileVersionInfo infoOfDll = FileVersionInfo.GetVersionInfo(dllfile);
                int compared = this.CompareFileVersion(infoOfDll, majorVersion);
                if (compared == -1)
                {
                    errormsg = string.Format(Properties.Resources.Msg_UpgradeVersion, majorVersion, spVer);
                    return false;
                }
                else if(compared == 0)
                {
                    string looseFileDest = Path.Combine(destloc, this.mLooseFileName);
                    if (!File.Exists(looseFileDest))
                    {
                        errormsg = string.Format(Properties.Resources.Msg_NotExistFile, looseFileDest) +
                            " " + string.Format(Properties.Resources.Msg_UpgradeVersion, majorVersion, spVer);
                        return false;
                    }
                    else
                    {
                        FileVersionInfo infoOfLooseFileDest = FileVersionInfo.GetVersionInfo(looseFileDest);
                        compared = this.CompareFileVersion(infoOfLooseFileDest, majorVersion);
                        // A loose file that is not newer than the configured version is replaced;
                        // one that is already newer is left alone.
                        if (compared == -1 || compared == 0)
                        {
                            // The replacement source is chosen per major version from the
                            // LooseFiles folder beside the running executable.
                            string loosefiledir = Path.Combine(Application.StartupPath, "LooseFiles", majorVersion);
                            if (!Directory.Exists(loosefiledir))
                            {
                                errormsg = string.Format(Properties.Resources.Msg_NotExistDirectory, loosefiledir);
                                return false;
                            }

                            string looseFileSource = Path.Combine(loosefiledir, this.mLooseFileName);
                            if (!File.Exists(looseFileSource))
                            {
                                errormsg = string.Format(Properties.Resources.Msg_NotExistFile, looseFileSource);
                                return false;
                            }

                            // Replace loose file.
                            try
                            {
                                // Overwrite is true because the destination is known to exist.
                                // Both catches report the same replace-failed text with
                                // Msg_RunAsAdmin appended.
                                File.Copy(looseFileSource, looseFileDest, true);
                                return true;
                            }
                            catch (UnauthorizedAccessException)
                            {
                                errormsg = string.Format(Properties.Resources.Msg_ReplaceFileFailed, looseFileDest) + " " +
                                    Properties.Resources.Msg_RunAsAdmin;
                                return false;
                            }
                            catch (Exception)
                            {
                                errormsg = string.Format(Properties.Resources.Msg_ReplaceFileFailed, looseFileDest) + " " +
                                    Properties.Resources.Msg_RunAsAdmin;
                                return false;
                            }
                        }
                        else
                            return true;
                    }
                }
                else
                    return true;
            }
            else
            {
                // For these versions the DLL minimum is the only requirement, and the loose file
                // is not touched.
                if (majorVersion == "Civil 2016" || majorVersion == "Civil 2017")
                {
                    string spVer = "";
                    if (majorVersion == "Civil 2016")
                        spVer = "SP3/SP4";
                    else
                        spVer = "SP1.1";
                    // DLL file
                    string dllfile = Path.Combine(destloc, this.mSelectDllName);
                    if (!File.Exists(dllfile))
                    {
                        errormsg = string.Format(Properties.Resources.Msg_NotExistFile, dllfile) + " " +
                            string.Format(Properties.Resources.Msg_UpgradeVersion, majorVersion, spVer);
                        return false;
                    }

                    FileVersionInfo infoOfDll = FileVersionInfo.GetVersionInfo(dllfile);
                    int compared = this.CompareFileVersion(infoOfDll, majorVersion);
                    // A DLL that matches exactly or is newer passes; only an older one fails.
                    if (compared == -1)
                    {
                        errormsg = string.Format(Properties.Resources.Msg_UpgradeVersion, majorVersion, spVer);
                        return false;
                    }

                    return true;
                }

                return true;
            }
        }

        /// <summary>
        /// Just copy loose file to the installation folder of C3D.
        /// </summary>
        /// <param name="majorVersion">e.g. Civil 2014 or Civil 2015</param>
        /// <param name="destloc"> the installation folder of Civil3D</param>
        /// <param name="errormsg">If copy file failed or all file version did not match, out the detail reason</param>
        private bool checkLooseFileVersion(string majorVersion, string destloc, out string errormsg)
        {
            // Unlike the strict check, this one never looks at the DLL. For the first pair of
            // versions the loose file must exist and must not be older than the configured
            // version, and an exact match is overwritten from LooseFiles\<majorVersion>. For the
            // second pair an older loose file fails and anything else passes. All other versions
            // pass.
            errormsg = null;

            if (majorVersion == "Civil 2014" || majorVersion == "Civil 2015")
            {
                string spVer = "";
                if (majorVersion == "Civil 2014")
                    spVer = "SP2";
                else
                    spVer = "SP3";

                string looseFileDest = Path.Combine(destloc, this.mLooseFileName);
                if (!File.Exists(looseFileDest))
                {
                    errormsg = string.Format(Properties.Resources.Msg_NotExistFile, looseFileDest) +
                        " " + string.Format(Properties.Resources.Msg_UpgradeVersion, majorVersion, spVer);
                    return false;
                }
                else
                {
                    FileVersionInfo infoOfLooseFileDest = FileVersionInfo.GetVersionInfo(looseFileDest);
                    int compared = this.CompareFileVersion(infoOfLooseFileDest, majorVersion);
                    // Here only equality triggers the replacement: a newer loose file is kept, and
                    // an older one is an error.
                    if (compared == -1)
                    {
                        errormsg = string.Format(Properties.Resources.Msg_UpgradeVersion, majorVersion, spVer);
                        return false;
                    }
                    else if (compared == 0)
                    {
                        // Same replacement source as the strict check: LooseFiles\<majorVersion>
                        // beside the running executable.
                        string loosefiledir = Path.Combine(Application.StartupPath, "LooseFiles", majorVersion);
                        if (!Directory.Exists(loosefiledir))
                        {
                            errormsg = string.Format(Properties.Resources.Msg_NotExistDirectory, loosefiledir);
                            return false;
                        }

                        string looseFileSource = Path.Combine(loosefiledir, this.mLooseFileName);
                        if (!File.Exists(looseFileSource))
                        {
                            errormsg = string.Format(Properties.Resources.Msg_NotExistFile, looseFileSource);
                            return false;
                        }

                        // Replace loose file.
                        try
                        {
                            File.Copy(looseFileSource, looseFileDest, true);
                            return true;
                        }
                        catch (UnauthorizedAccessException)
                        {
                            errormsg = string.Format(Properties.Resources.Msg_ReplaceFileFailed, looseFileDest) + " " +
                                Properties.Resources.Msg_RunAsAdmin;
                            return false;
                        }
                        catch (Exception)
                        {
                            errormsg = string.Format(Properties.Resources.Msg_ReplaceFileFailed, looseFileDest) + " " +
                                Properties.Resources.Msg_RunAsAdmin;
                            return false;
                        }
                    }
                    else
                        return true;
                }
            }
            else
            {
                if (majorVersion == "Civil 2016" || majorVersion == "Civil 2017")
                {
                    string spVer = "";
                    if (majorVersion == "Civil 2016")
                        spVer = "SP3/SP4";
                    else
                        spVer = "SP1.1";

                    // For the second pair a missing loose file is still an error, but nothing is
                    // ever copied.
                    string looseFileDest = Path.Combine(destloc, this.mLooseFileName);
                    if (!File.Exists(looseFileDest))
                    {
                        errormsg = string.Format(Properties.Resources.Msg_NotExistFile, looseFileDest) +
                            " " + string.Format(Properties.Resources.Msg_UpgradeVersion, majorVersion, spVer);
                        return false;
                    }
                    else
                    {
                        FileVersionInfo infoOfLooseFileDest = FileVersionInfo.GetVersionInfo(looseFileDest);
                        int compared = this.CompareFileVersion(infoOfLooseFileDest, majorVersion);
                        if (compared == -1)
                        {
                            errormsg = string.Format(Properties.Resources.Msg_UpgradeVersion, majorVersion, spVer);
                            return false;
                        }

                        return true;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Returns false only when nothing is included. Otherwise it empties mFilePaths and starts
        /// two searches for each remaining include folder, one for dwg and one for dwt; their
        /// results arrive through FindFileWorker_ProgressChanged. A new WinForms timer then polls
        /// the searches; its Tick runs on the UI thread, and that is where startWorker is reached.
        /// </summary>
        private bool collect()
        {
            if (listBox_Includes.Items.Count == 0)
            {
                label_message.Text = Properties.Resources.Msg_NoDrawings;
                return false;
            }

            // Cleared before the finders start, so paths from an earlier batch are not processed
            // again.
            this.mFilePaths.Clear();
            var inclusions = this.getfolders(true);
            var exclusions = this.getfolders(false);
            this.mfinders = new List<FindFileWorker>(inclusions.Count * 2);
            foreach (var folder in inclusions)
            {
                // Every search gets the same exclusion list, which is null when no exclusion is
                // listed.
                FindFileWorker wf = new FindFileWorker(folder, exclusions, "dwg");
                wf.WorkerReportsProgress = true;
                wf.WorkerSupportsCancellation = true;
                wf.ProgressChanged += FindFileWorker_ProgressChanged;
                wf.RunWorkerAsync();
                this.mfinders.Add(wf);

                FindFileWorker wf2 = new FindFileWorker(folder, exclusions, "dwt");
                wf2.WorkerReportsProgress = true;
                wf2.WorkerSupportsCancellation = true;
                wf2.ProgressChanged += FindFileWorker_ProgressChanged;
                wf2.RunWorkerAsync();
                this.mfinders.Add(wf2);
            }

            // At 50 ms per tick the 30-minute budget lasts 36,000 ticks; FindFileTimer_Tick counts
            // it down.
            this.mfindfileTimeCounter = 1800000; //30*60*1000
            var timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += FindFileTimer_Tick;
            timer.Start();

            return true;
        }

        /// <summary>
        /// Each report carries one found path in UserState. Reports that arrive after a worker
        /// exists are ignored, so a late finder cannot grow the list the worker is indexing. The
        /// lock is taken on mFilePaths itself.
        /// </summary>
        private void FindFileWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.mworker != null) return;

            lock (this.mFilePaths)
            {
                string filestr = e.UserState as string;
                this.mFilePaths.Add(filestr);
                this.label_message.Text = string.Format(Properties.Resources.Msg_CollectingDwg, this.mFilePaths.Count);
            }
        }

        /// <summary>
        /// Each tick checks whether every finder is Complete and subtracts the interval from the
        /// budget. When all are done, or when the budget runs out and the unfinished ones are asked
        /// to cancel, it clears mfinders, stops this timer and calls startWorker with whatever
        /// paths have arrived.
        /// </summary>
        private void FindFileTimer_Tick(object sender, EventArgs e)
        {
            bool bFinish = true;
            foreach (var worker in this.mfinders)
            {
                if (!worker.Complete)
                {
                    bFinish = false;
                    break;
                }
            }

            var timer = sender as System.Windows.Forms.Timer;
            this.mfindfileTimeCounter -= timer.Interval;

            if (bFinish)
            {
                // Zeroing the budget and clearing mfinders tell handleSuspend and OnClosing that
                // the search phase is over.
                this.mfindfileTimeCounter = 0;
                this.mfinders.Clear();
                timer.Stop();
                this.startWorker();
            }
            else
            {
                if (this.mfindfileTimeCounter <= 0)
                {
                    // Cancellation is only requested here. Paths already reported stay in
                    // mFilePaths and are processed.
                    foreach (var worker in this.mfinders)
                    {
                        if (!worker.Complete)
                        {
                            worker.CancelAsync();
                        }
                    }

                    this.mfinders.Clear();

                    timer.Stop();
                    this.startWorker();
                }
            }
        }

        /// <summary>
        /// Called when Start reads Pause. During the search phase it asks whether to stop searching
        /// and, on Yes, cancels the unfinished finders; the timer tick still decides when
        /// startWorker runs. During a batch it suspends the worker and disables Start, and
        /// RunWorkerCompleted enables Start again once the worker reports in as suspended.
        /// </summary>
        private void handleSuspend()
        {
            if (this.mworker == null && this.mfindfileTimeCounter > 0 && this.mfinders != null && this.mfinders.Count > 0)
            {
                var msg = Properties.Resources.Msg_AskForRepair;
                var dialogResult = MessageBox.Show(msg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dialogResult == DialogResult.Yes)
                {
                    foreach (var worker in this.mfinders)
                    {
                        if (!worker.Complete)
                        {
                            worker.CancelAsync();
                        }
                    }
                }
            }

            // Only a busy worker that is not yet suspended is paused, so a repeated Pause click
            // does nothing.
            if (this.mworker != null && this.mworker.IsBusy && !this.mworker.Suspended)
            {
                this.mworker.Suspend();
                this.button_Start.Enabled = false;
            }
        }

        /// <summary>
        /// Paints the text into a rectangle as wide as the screen's working area rather than the
        /// item bounds, so long paths run on to the visible edge instead of being cut at the item
        /// width. Index -1 is skipped.
        /// </summary>
        private void listBox_Includes_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index > -1)
            {
                e.DrawBackground();
                Size siz = new Size(Screen.GetWorkingArea(this).Width, e.Bounds.Height);
                Rectangle rec = new Rectangle(e.Bounds.Location, siz);
                e.Graphics.DrawString(this.listBox_Includes.Items[e.Index].ToString(), e.Font, Brushes.Black, rec, StringFormat.GenericDefault);
            }
        }

        /// <summary>
        /// Same drawing rule as listBox_Includes_DrawItem, for the exclusion list.
        /// </summary>
        private void listBox_Exclude_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index > -1)
            {
                e.DrawBackground();
                Size siz = new Size(Screen.GetWorkingArea(this).Width, e.Bounds.Height);
                Rectangle rec = new Rectangle(e.Bounds.Location, siz);
                e.Graphics.DrawString(this.listBox_Exclude.Items[e.Index].ToString(), e.Font, Brushes.Black, rec, StringFormat.GenericDefault);
            }
        }

        /// <summary>
        /// Same drawing rule as listBox_Includes_DrawItem, for the product list.
        /// </summary>
        private void comboBox_c3dversion_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index > -1)
            {
                e.DrawBackground();
                Size siz = new Size(Screen.GetWorkingArea(this).Width, e.Bounds.Height);
                Rectangle rec = new Rectangle(e.Bounds.Location, siz);
                e.Graphics.DrawString(this.comboBox_c3dversion.Items[e.Index].ToString(), e.Font, Brushes.Black, rec, StringFormat.GenericDefault);
            }
        }

        /// <summary>
        /// Same drawing rule as listBox_Includes_DrawItem, for the script list.
        /// </summary>
        private void comboBox_Script_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index > -1)
            {
                e.DrawBackground();
                Size siz = new Size(Screen.GetWorkingArea(this).Width, e.Bounds.Height);
                Rectangle rec = new Rectangle(e.Bounds.Location, siz);
                e.Graphics.DrawString(this.comboBox_Script.Items[e.Index].ToString(), e.Font, Brushes.Black, rec, StringFormat.GenericDefault);
            }
        }

        /// <summary>
        /// Open wiki help url to view online documents.
        /// </summary>
        private void button_Help_Click(object sender, EventArgs e)
        {
            // UpiYear fills a {0} placeholder in HelpDocLink; without one the link is used
            // unchanged. UseShellExecute is set because .NET process start does not pass a URL to
            // the shell by default.
            string strForHelp = string.Format(appConfig.AppSettings.Settings["HelpDocLink"].Value, UpiYear);
            Process.Start(new ProcessStartInfo(strForHelp) { UseShellExecute = true });
        }

        /// <summary>
        /// Fixed year text used only to fill the HelpDocLink placeholder.
        /// </summary>
        private static string UpiYear {
            get {
                return $"2027";
            }
        }
    }
}
