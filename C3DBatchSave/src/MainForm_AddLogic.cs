/*
 * Supplies the handlers and helpers behind the batch window: folder and script choices, the Start,
 * Pause and Resume button, closing, saved settings, and registry work. A Start click first writes
 * the script folder into the selected profile's support and trusted paths, then checks installed
 * file versions through copyFiles, and only then resets the log and calls collect. Installed
 * releases are read from the machine hive, while profile paths are written under the current user.
 * Settings round-trip through the mapped configuration as strings, tick counts and ';'-joined
 * folder lists.
 */
namespace C3D_BatchSave
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Globalization;
    using System.IO;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using Microsoft.Win32;
    using System.Security.Principal;
    using Autodesk.DesktopConnector.API;

    /// <summary>
    /// Description of MainForm.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Adds the chosen folder unless the list already holds exactly the same text. The
        /// comparison is ordinal and case-sensitive, so 'C:\Data' and 'c:\data' can both be listed;
        /// getfolders later drops only identical or nested entries.
        /// </summary>
        private void button_Add_Click(object sender, EventArgs e)
        {
            this.dlgAddDwg.Title = Properties.Resources.Title_OpenDialogIncludeDwg;
            if (this.dlgAddDwg.ShowDialog(this) != DialogResult.OK)
                return;

            string newfolder = this.dlgAddDwg.DirectoryPath;
            bool select = false;
            foreach (var item in this.listBox_Includes.Items)
            {
                string strInclude = item.ToString();
                if (strInclude.Equals(newfolder))
                {
                    select = true;
                    break;
                }
            }

            if (!select)
            {
                this.listBox_Includes.Items.Add(newfolder);
            }
        }

        /// <summary>
        /// Removes only the selected entry. With nothing selected, SelectedIndex is -1 and the
        /// click does nothing.
        /// </summary>
        private void button_Remove_Click(object sender, EventArgs e)
        {
            int removeIndex = this.listBox_Includes.SelectedIndex;
            if (removeIndex < 0)
            {
                return;
            }

            this.listBox_Includes.Items.RemoveAt(removeIndex);
        }

        /// <summary>
        /// Does for the exclusion list what button_Add_Click does, with the same case-sensitive
        /// duplicate test. It reuses dlgAddDwg, so it opens where the last include or exclude pick
        /// was made.
        /// </summary>
        private void button_AddExclude_Click(object sender, EventArgs e)
        {
            this.dlgAddDwg.Title = Properties.Resources.Title_OpenDialogExcludeDwg;
            if (this.dlgAddDwg.ShowDialog(this) != DialogResult.OK)
                return;
            string newfolder = this.dlgAddDwg.DirectoryPath;
            bool select = false;
            foreach (var item in this.listBox_Exclude.Items)
            {
                string strExclude = item.ToString();
                if (strExclude.Equals(newfolder))
                {
                    select = true;
                    break;
                }
            }

            if (!select)
            {
                this.listBox_Exclude.Items.Add(newfolder);
            }
        }

        /// <summary>
        /// Like button_Remove_Click, this acts only on a selected exclusion.
        /// </summary>
        private void button_RemoveExclude_Click(object sender, EventArgs e)
        {
            int removeIndex = this.listBox_Exclude.SelectedIndex;
            if (removeIndex < 0) return;

            this.listBox_Exclude.Items.RemoveAt(removeIndex);
        }

        /// <summary>
        /// Replaces the inclusions with drive roots: ready fixed drives that isMappedDrive does not
        /// flag, plus ready network drives. Drives that are not ready and drives of other types,
        /// such as removable ones, are left out.
        /// </summary>
        private void button_AllDir_Click(object sender, EventArgs e)
        {
            this.listBox_Includes.Items.Clear();
            DriveInfo[] drivers = DriveInfo.GetDrives();
            foreach (DriveInfo driver in drivers)
            {
                if (!driver.IsReady) continue;

                if ((driver.DriveType == DriveType.Fixed && !isMappedDrive(driver.Name)) || driver.DriveType == DriveType.Network)
                    this.listBox_Includes.Items.Add(driver.Name);
            }
        }

        /// <summary>
        /// Changing the script folder reloads comboBox_Script from it. The folder is saved later
        /// through dlgSelectScript.DirectoryPath, not through mCurrScriptFolderPath.
        /// </summary>
        private void button_ScriptAddFolder_Click(object sender, EventArgs e)
        {
            this.dlgSelectScript.Title = Properties.Resources.Title_OpenDialogSelectScript;
            if (this.dlgSelectScript.ShowDialog(this) != DialogResult.OK)
                return;

            this.mCurrScriptFolderPath = this.dlgSelectScript.DirectoryPath;
            textBox_ScriptFolder.Text = this.mCurrScriptFolderPath;
            this.loadAllScripts();
        }

        /// <summary>
        /// Opens the selected script's full path in Notepad and waits for the editor to exit so the
        /// list can be refreshed. Exited is raised only because EnableRaisingEvents is set before
        /// Start.
        /// </summary>
        private void button_ScriptEdit_Click(object sender, EventArgs e)
        {
            string key = this.comboBox_Script.SelectedItem as string;
            int selectedIndex = this.comboBox_Script.SelectedIndex;
            if (selectedIndex != -1)
            {
                string scriptFileInfo = this.mScriptDic[key];
                // Open this file with NOTEPAD
                Process openProc = new Process();
                openProc.StartInfo.FileName = "NOTEPAD.exe";
                openProc.StartInfo.Arguments = scriptFileInfo;
                openProc.EnableRaisingEvents = true;
                openProc.Exited += Proc_Exited;
                openProc.Start();
            }
        }

        /// <summary>
        /// Exited fires on a thread-pool thread, so the reload is sent to the UI thread with
        /// Invoke. The selected name is captured before loadAllScripts resets the selection to the
        /// first item, and is then set again.
        /// </summary>
        private void Proc_Exited(object sender, EventArgs e)
        {
            base.Invoke(new Action(() =>
            {
                string key = this.comboBox_Script.SelectedItem as string;
                this.loadAllScripts();
                this.comboBox_Script.SelectedItem = key;
            }));

            return;
        }

        /// <summary>
        /// One handler serves Start, Pause and Resume. Interactive runs refuse to start while any
        /// process named acad is running. setSupportSearchPath runs before the button text is
        /// checked, so the registry paths are written on every click, including Pause and Resume
        /// clicks. A new batch then needs copyFiles to pass before the log is reset and collect
        /// starts the search.
        /// </summary>
        private void button_Start_Click(object sender, EventArgs e)
        {
            if (!this.mAutoStart)
            {
                Process[] autocadProcs = Process.GetProcessesByName("acad");
                if (autocadProcs != null && autocadProcs.Length > 0)
                {
                    MessageBox.Show(Properties.Resources.Msg_AskToShutdownAcad, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // The script check comes before any registry write, so an empty script list stops
            // here.
            string key = this.comboBox_Script.SelectedItem as string;
            if (string.IsNullOrEmpty(key))
            {
                MessageBox.Show(Properties.Resources.Msg_AskToSelectScript, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string versionOfCivil = this.comboBox_c3dversion.SelectedItem.ToString();
            string pathOfScript = this.textBox_ScriptFolder.Text;
            this.mSelectedProfileName = "";
            // This call also sets mLanguage and mSelectedProfileName, which startWorker passes to
            // AcCoreWorker. Any result other than success stops the click with a message;
            // NotExistsKey comes up when the current-user hive has no entry for the release.
            ErrorCode isSet = setSupportSearchPath(versionOfCivil, pathOfScript, out this.mSelectedProfileName);
            switch (isSet)
            {
                case ErrorCode.setSupportedPathFailed:
                    MessageBox.Show(string.Format(Properties.Resources.Msg_AskToAddSupportPath, pathOfScript),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                case ErrorCode.setTrustedPathFailed:
                    MessageBox.Show(string.Format(Properties.Resources.Msg_AskToAddTrustedPath, pathOfScript),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                case ErrorCode.setBothPathFailed:
                    MessageBox.Show(string.Format(Properties.Resources.Msg_AskToAddSupportPath, pathOfScript) + "\n\n" +
                        string.Format(Properties.Resources.Msg_AskToAddTrustedPath, pathOfScript),
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                case ErrorCode.NotExistsKey:
                    MessageBox.Show(Properties.Resources.Msg_AskToRunCivil, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                default:
                    break;
            }

            // Load already disabled Start when the dictionary is empty, so this is a second guard.
            if (mAccoreConsoleLocations == null || mAccoreConsoleLocations.Count == 0)
            {
                return;
            }


            // The literal button text is the state flag: Pause means a search or batch is active,
            // and the text Start together with a suspended worker means resume.
            if (button_Start.Text == "Pause")
            {
                this.handleSuspend();
                return;
            }
            else
            {
                if (this.mworker != null && this.mworker.Suspended)
                {
                    this.mworker.Resume();
                    this.enableControls(false);
                    this.button_Start.Text = "Pause";
                    return;
                }
            }


            // destloc is the folder holding the console executable; the version checks look for
            // and replace files there.
            string c3dver = this.comboBox_c3dversion.SelectedItem.ToString();
            string accorepath = this.mAccoreConsoleLocations[c3dver];
            string destloc = Path.GetDirectoryName(accorepath);
            string errorMsg;
            if (!this.copyFiles(c3dver, destloc, out errorMsg))
            {
                // Failures go to the status label on unattended runs and to a message box
                // otherwise.
                if (errorMsg != null)
                {
                    if (this.mAutoStart)
                    {
                        this.label_message.Text = errorMsg;
                    }
                    else
                    {
                        MessageBox.Show(errorMsg);
                    }
                }

                return;
            }

            this.logger.ResetLog();
            // collect returns false only when no folder is included, and the button then keeps
            // reading Start.
            if (this.collect())
            {
                this.button_Start.Text = "Pause";
                this.enableControls(false);
            }

            // After the search has been launched, this block lists every dwg and dwt under the
            // included folders that still exist, removes those also found under existing excluded
            // folders, asks the Desktop Connector service for their workspace state, and reads the
            // first file's version. Any exception is written to the console, and the search that
            // collect already started goes on.
            try
            {
                // Only whether the lower-cased script name is empty is tested here.
                string strScript = this.comboBox_Script.SelectedItem.ToString().ToLower();
                if (string.IsNullOrEmpty(strScript))
                    return;

                var inclusions = this.listBox_Includes.Items.Cast<string>().Where(Directory.Exists);
                var exclusions = this.listBox_Exclude.Items.Cast<string>().Where(Directory.Exists);
                List<string> allDWGDWTs = Utils.GetDWGDWTFromFolders(inclusions.ToList()).Except(Utils.GetDWGDWTFromFolders(exclusions.ToList())).ToList();

                var desktopConnectFileStatus = DesktopConnectorService.AreFilesInWorkspace(allDWGDWTs);
                if (allDWGDWTs.Any())
                {
                    string version;
                    Utils.GetDWGVersion(allDWGDWTs.First(), out version);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
            }
        }

        private void button_Quit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the shared logger's file in Notepad only when that file exists.
        /// </summary>
        private void button_Log_Click(object sender, EventArgs e)
        {
            if (File.Exists(Logger.Inst.Location))
            {
                Process.Start("notepad.exe", Logger.Inst.Location);
            }
        }

        /// <summary>
        /// 当点击关闭按钮时的判断逻辑
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Before Closed, Detect whether there are some unfinished works
            base.OnClosing(e);
            // While the search phase is active (no worker, budget above zero, finders listed): Yes
            // cancels the unfinished searches but keeps the form open; No keeps it open with the
            // searches running; Cancel leaves e.Cancel unset, so the window closes.
            if (this.mworker == null && this.mfindfileTimeCounter > 0 && this.mfinders != null && this.mfinders.Count > 0)
            {
                var msg = Properties.Resources.Msg_AskForRepairMore;
                var dialogResult = MessageBox.Show(msg, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dialogResult == DialogResult.Yes)
                {
                    e.Cancel = true;
                    foreach (var worker in this.mfinders)
                    {
                        if (!worker.Complete)
                        {
                            worker.CancelAsync();
                        }
                    }
                }
                else if (dialogResult == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
            else if (this.mworker != null)
            {
                // During a batch, Yes lets the form close and cancels the worker if it is busy,
                // while No keeps the form open. A paused worker that is not busy gets no cancel
                // call.
                if (this.mworker.IsBusy || this.mworker.Suspended)
                {
                    if (MessageBox.Show(Properties.Resources.Msg_AskForQuit, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        if (this.mworker.IsBusy)
                        {
                            this.mworker.CancelAsync();
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }

            // Settings are saved only when the close goes ahead.
            if (!e.Cancel)
            {
                this.saveUISettings();

                // mworker is cleared after a batch that finished without suspension, so log
                // distribution and the read-only flag apply only when closing during a running or
                // paused batch. DistributeLog receives the selected script name.
                if (File.Exists(Logger.Inst.Location) && this.mworker != null)
                {
                    label_message.Text = Properties.Resources.Msg_DistributingLog;
                    Logger.Inst.DistributeLog(this.comboBox_Script.SelectedItem.ToString());
                    // Make file readonly
                    FileAttributes attrs = File.GetAttributes(Logger.Inst.Location);
                    // The read-only flag is OR-ed into the existing attributes, so the other
                    // attributes are kept.
                    File.SetAttributes(Logger.Inst.Location, attrs | FileAttributes.ReadOnly);
                }
            }
        }

        #region Some action methods of Ui items

        /// <summary>
        /// 当DateTime控件的值改变时，判断跳过的时间范围是否有效
        /// </summary>
        private void DateTime_ValueChanged(object sender, EventArgs e)
        {
            // Unattended runs never show this warning. It fires only when both skip boxes are
            // checked and the before date is not earlier than the after date, so equal dates also
            // warn. The values are left as they are, and startWorker later drops an after date
            // that is not later.
            if (this.mAutoStart) return;

            // This is not allowed if skip drawing before time is later than skip drawing after time.
            if (this.checkBox_skipAfter.Checked && this.checkBox_SkipBefore.Checked &&
                this.dateTimePicker_before.Value >= this.dateTimePicker_after.Value)
            {
                MessageBox.Show(Properties.Resources.Msg_UnValidTime, this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Load C3D versions and their required file versions from the C3DVersions section.
        /// </summary>
        private void loadC3DVersions()
        {
            // Reads the C3DVersions section as name/value pairs and keeps the first value of each
            // key. When the section yields nothing, mC3DVersionDic stays null. The keys are major
            // version strings in the form copyFiles produces, and the values are dotted versions
            // that CompareFileVersion splits.
            var versionSection = appConfig.GetSection("C3DVersions");
            var dic = versionSection.GetAs<System.Collections.Specialized.NameValueCollection>();
            if (dic == null || dic.Count == 0)
                return;

            this.mC3DVersionDic = new Dictionary<string, string>();
            foreach (string key in dic.AllKeys)
            {
                this.mC3DVersionDic.Add(key, dic.GetValues(key).First());
            }
        }

        /// <summary>
        /// 获取当前注册表中所有AutoCAD版本，返回ProductInfo集合
        /// </summary>
        private List<ProductInfo> loadExistProductsFromRegistry()
        {
            // Walks each release subkey under the machine's product key, producing one ProductInfo
            // per release. The install location and ProductId come from the first subkey whose
            // name contains '0:'. The highest service pack entry under
            // ACAD-<ProductId>\ProductInfo supplies SPNum and Version. A release missing any of
            // these pieces is still listed, with empty fields. Any exception makes the whole
            // method return null.
            try
            {
                string entryVerForAcadLocation = "AcadLocation";
                string entryVerForProductKey = "ProductId";
                string entryVerForSpNum = "SPNum";
                string entryVerForProductInfo = "ProductInfo";
                string productsRegistryKey = "SOFTWARE\\Autodesk\\AutoCAD";

                // The 64-bit view is chosen on 64-bit Windows, so the native view is read even
                // when this process runs as 32-bit.
                RegistryKey rootRegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
                RegistryKey productsRegKey = rootRegKey.OpenSubKey(productsRegistryKey);
                if (productsRegKey == null)
                {
                    rootRegKey.Close();
                    return null;
                }
                string[] productsVersions = productsRegKey.GetSubKeyNames();
                if (productsVersions == null)
                {
                    productsRegKey.Close();
                    rootRegKey.Close();
                    return null;
                }

                List<ProductInfo> platforms = new List<ProductInfo>();
                foreach (string productsVersion in productsVersions)
                {
                    // Fields start empty so that a release with missing registry data can still be
                    // added without nulls.
                    ProductInfo verInfo = new ProductInfo() { AcadVersion = productsVersion, AcadLocation = "", SPNum = "", Version = "" };

                    RegistryKey subProdVerRegKey = productsRegKey.OpenSubKey(productsVersion);
                    if (subProdVerRegKey == null)
                    {
                        platforms.Add(verInfo);
                        continue;
                    }

                    string[] subVersionRegkeys = subProdVerRegKey.GetSubKeyNames();
                    if (subVersionRegkeys == null)
                    {
                        platforms.Add(verInfo);
                        subProdVerRegKey.Close();
                        continue;
                    }

                    foreach (string subverRegkey in subVersionRegkeys)
                    {
                        // Get a name by which subfolder contains the term 0
                        if (subverRegkey.Contains("0:") == true)
                        {
                            // Only the first matching subkey is used: every path out of this block
                            // ends in break.
                            RegistryKey themedversSubKey = subProdVerRegKey.OpenSubKey(subverRegkey);
                            object value = themedversSubKey.GetValue(entryVerForAcadLocation);
                            object prodkey = themedversSubKey.GetValue(entryVerForProductKey);

                            if (value != null)
                            {
                                verInfo.AcadLocation = value.ToString();
                            }

                            // We will break the loop below because we do not want to record more sp info.
                            if (prodkey == null)
                            {
                                themedversSubKey.Close();
                                break;
                            }
                            string productVersionKey = "ACAD-" + prodkey.ToString();
                            // The ACAD-<ProductId> key is a sibling of the matched subkey under
                            // the same release key.
                            RegistryKey productVersionKeyKey = subProdVerRegKey.OpenSubKey(productVersionKey);
                            if (productVersionKeyKey == null)
                            {
                                themedversSubKey.Close();
                                break;
                            }
                            RegistryKey productInfoKey = productVersionKeyKey.OpenSubKey(entryVerForProductInfo);
                            if (productInfoKey == null)
                            {
                                productVersionKeyKey.Close();
                                themedversSubKey.Close();
                                break;
                            }
                            string[] productInfoSubkeys = productInfoKey.GetSubKeyNames();
                            if (productInfoSubkeys == null || productInfoSubkeys.Length == 0)
                            {
                                productInfoKey.Close();
                                productVersionKeyKey.Close();
                                themedversSubKey.Close();
                                break;
                            }

                            List<KeyValuePair<string, string>> KeValuesProductInfo = new List<KeyValuePair<string, string>>();
                            foreach (string productInfoSubkey in productInfoSubkeys)
                            {
                                RegistryKey subProdInfoKey = productInfoKey.OpenSubKey(productInfoSubkey);
                                if (subProdInfoKey == null)
                                {
                                    continue;
                                }
                                // Entries without an SPNum value are skipped, so they can never be
                                // chosen as the newest.
                                object spkey = subProdInfoKey.GetValue(entryVerForSpNum);
                                if (spkey == null)
                                {
                                    subProdInfoKey.Close();
                                    continue;
                                }
                                // The product name is the last part of the key path
                                string extractVersion = subProdInfoKey.Name.Substring(subProdInfoKey.Name.LastIndexOf("\\", StringComparison.Ordinal) + 1);
                                // Everything before the marker text, found ignoring case, is
                                // dropped. A leaf name without the marker is skipped.
                                int markerIndex = extractVersion.IndexOf("Civil 3D", StringComparison.InvariantCultureIgnoreCase);
                                if (markerIndex < 0)
                                {
                                    subProdInfoKey.Close();
                                    continue;
                                }
                                extractVersion = extractVersion.Substring(markerIndex);
                                KeValuesProductInfo.Add(new KeyValuePair<string, string>(spkey.ToString(), extractVersion.Trim()));

                                subProdInfoKey.Close();
                            }

                            // Sorting the SPNum strings with VersionComparer in descending order
                            // puts the highest first, so that entry's SPNum and product name are
                            // kept.
                            var orderedKeyValuePairs = KeValuesProductInfo.OrderByDescending(obj => obj.Key, new VersionComparer()).ToList();
                            if (orderedKeyValuePairs.Count > 0)
                            {
                                verInfo.SPNum = orderedKeyValuePairs[0].Key;
                                verInfo.Version = orderedKeyValuePairs[0].Value;
                            }

                            productInfoKey.Close();
                            productVersionKeyKey.Close();
                            themedversSubKey.Close();

                            break;
                        }
                    }

                    platforms.Add(verInfo);
                    subProdVerRegKey.Close();
                }

                productsRegKey.Close();
                rootRegKey.Close();

                return platforms;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 装配Civil 3D的开发平台集合
        /// </summary>
        private void loadPlatforms()
        {
            // Offers only releases whose install folder holds the console executable. The product
            // Version text becomes both the combo item and the key of both dictionaries, so two
            // releases reporting the same Version make Dictionary.Add throw. When no release is
            // found the dictionaries stay null, which Load and Start treat as no installation.
            // A release that names no product (empty Version) is not offered.
            var productInfos = this.loadExistProductsFromRegistry();
            if (productInfos == null || productInfos.Count == 0)
                return;

            comboBox_c3dversion.Items.Clear();
            this.mAccoreConsoleLocations = new Dictionary<string, string>(productInfos.Count);
            this.mProduct2AcadVersion = new Dictionary<string, string>(productInfos.Count);
            foreach (var pversion in productInfos)
            {
                string acadVersion = pversion.AcadVersion;
                string accoreLocation = Path.Combine(pversion.AcadLocation, "accoreconsole.exe");
                if(File.Exists(accoreLocation) && pversion.Version.Length > 0)
                {
                    comboBox_c3dversion.Items.Add(pversion.Version);
                    this.mProduct2AcadVersion.Add(pversion.Version, acadVersion);
                    this.mAccoreConsoleLocations.Add(pversion.Version, accoreLocation);
                }
            }

            // The first product is selected by default; loadUiSettings may select the saved one
            // afterwards.
            if (comboBox_c3dversion.Items.Count != 0)
            {
                comboBox_c3dversion.SelectedIndex = 0;
            }
        }

        private void loadAllScripts()
        {
            try
            {
                // A missing folder leaves the previous script list untouched. Each non-empty
                // ScriptType entry is used as a search pattern in the script folder only, not in
                // its subfolders.
                if (!Directory.Exists(this.mCurrScriptFolderPath)) return;
                string[] scriptTypes = appConfig.AppSettings.Settings["ScriptType"].Value.Split(';').Where(s => !string.IsNullOrEmpty(s)).ToArray();

                var scFiles = scriptTypes.SelectMany(i => Directory.EnumerateFiles(this.mCurrScriptFolderPath, i, SearchOption.TopDirectoryOnly)).ToArray();
                // An existing non-empty dictionary is cleared in place; otherwise a new one, sized
                // to the file count, is created.
                if (this.mScriptDic != null && this.mScriptDic.Count > 0)
                {
                    this.mScriptDic.Clear();
                }
                else
                {
                    this.mScriptDic = new Dictionary<string, string>(scFiles.Count());
                }

                this.comboBox_Script.Items.Clear();
                foreach (string filePath in scFiles)
                {
                    FileInfo fInfo = new FileInfo(filePath);
                    string key = fInfo.Name;
                    // File names are the keys, so a file matched by two patterns makes Add throw.
                    // The empty catch then leaves the list filled up to that point.
                    this.mScriptDic.Add(key, filePath);
                    this.comboBox_Script.Items.Add(key);
                }

                // The first script is selected whenever at least one is found.
                if (scFiles.Count() != 0)
                {
                    this.comboBox_Script.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Load previous UI settings.
        /// </summary>
        private void loadUiSettings()
        {
            // Restores what saveUISettings wrote: folder lists split on ';', booleans read with
            // Boolean.TryParse, dates as DateTime tick counts and numbers as decimals. Blank or
            // unparsable values leave the designer defaults in place. It runs after loadPlatforms,
            // so the saved C3DVersion is matched against the real product list.
            string lastResult = appConfig.AppSettings.Settings["Include"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                this.listBox_Includes.Items.AddRange(lastResult.Split(';'));
            }

            lastResult = appConfig.AppSettings.Settings["Exclude"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                this.listBox_Exclude.Items.AddRange(lastResult.Split(';'));
            }

            bool checkboxresult;
            bool checkboxresultAfter;

            lastResult = appConfig.AppSettings.Settings["ShowCmdCheck"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                bool bChecked;
                if (Boolean.TryParse(lastResult, out bChecked))
                {
                    this.checkBox_ShowCmd.Checked = bChecked;
                }
            }

            lastResult = appConfig.AppSettings.Settings["SkipReadonlyCheck"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                bool bChecked;
                if (Boolean.TryParse(lastResult, out bChecked))
                {
                    this.checkBox_SkipReadonly.Checked = bChecked;
                }
            }

            lastResult = appConfig.AppSettings.Settings["SkipFixedCheck"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                bool bChecked;
                if (Boolean.TryParse(lastResult, out bChecked))
                {
                    this.checkBox_SkipLastSuc.Checked = bChecked;
                }
            }

            lastResult = appConfig.AppSettings.Settings["SkipBeforeCheck"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                bool bChecked;
                if (Boolean.TryParse(lastResult, out bChecked))
                {
                    this.checkBox_SkipBefore.Checked = bChecked;
                }
            }

            lastResult = appConfig.AppSettings.Settings["SkipAfterCheck"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                bool bChecked;
                if (Boolean.TryParse(lastResult, out bChecked))
                {
                    this.checkBox_skipAfter.Checked = bChecked;
                }
            }

            lastResult = appConfig.AppSettings.Settings["MultiProcCheck"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                bool bChecked;
                if (Boolean.TryParse(lastResult, out bChecked))
                {
                    this.checkBox_MultiProc.Checked = bChecked;
                }
            }

            lastResult = appConfig.AppSettings.Settings["TimeOutCheck"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                bool bChecked;
                if (Boolean.TryParse(lastResult, out bChecked))
                {
                    this.checkBox_Timeout.Checked = bChecked;
                }
            }

            lastResult = appConfig.AppSettings.Settings["IncompCheck"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                bool bChecked;
                if (Boolean.TryParse(lastResult, out bChecked))
                {
                    this.checkBox_InComp.Checked = bChecked;
                }
            }

            lastResult = appConfig.AppSettings.Settings["NoneCivilCheck"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                bool bChecked;
                if (Boolean.TryParse(lastResult, out bChecked))
                {
                    this.checkBox_nonecivil.Checked = bChecked;
                }
            }

            lastResult = appConfig.AppSettings.Settings["DelbakCheck"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                bool bChecked;
                if (Boolean.TryParse(lastResult, out bChecked))
                {
                    this.checkBox_DeleteBak.Checked = bChecked;
                }
            }

            lastResult = appConfig.AppSettings.Settings["LoadBundlesCheck"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                bool bChecked;
                if (Boolean.TryParse(lastResult, out bChecked))
                {
                    this.checkBox_LoadBundles.Checked = bChecked;
                }
            }

            // checkboxresult and checkboxresultAfter record whether a saved tick count was applied
            // to each picker; the end of the method reads them.
            checkboxresult = false;
            lastResult = appConfig.AppSettings.Settings["SkipBefore"].Value;
            long ticks;
            if (!string.IsNullOrEmpty(lastResult) && long.TryParse(lastResult, out ticks))
            {
                checkboxresult = true;
                this.dateTimePicker_before.Value = new DateTime(ticks);
            }

            checkboxresultAfter = false;
            lastResult = appConfig.AppSettings.Settings["SkipAfter"].Value;
            if (!string.IsNullOrEmpty(lastResult) && long.TryParse(lastResult, out ticks))
            {
                checkboxresultAfter = true;
                this.dateTimePicker_after.Value = new DateTime(ticks);
            }

            lastResult = appConfig.AppSettings.Settings["MultiProc"].Value;
            decimal decresult;
            if (!string.IsNullOrEmpty(lastResult) && decimal.TryParse(lastResult, out decresult))
            {
                // MultiProc and TimeOut are stored as decimal text, the same form saveUISettings
                // writes.
                this.numericUpDown_ProcCount.Value = decresult;
            }

            lastResult = appConfig.AppSettings.Settings["TimeOut"].Value;
            if (!string.IsNullOrEmpty(lastResult) && decimal.TryParse(lastResult, out decresult))
            {
                this.numericUpDown_Timeout.Value = decresult;
            }

            // IndexOf compares items by equality, so only an exact match of a version listed now
            // is selected. A saved version that is no longer installed is ignored.
            lastResult = appConfig.AppSettings.Settings["C3DVersion"].Value;
            if (!string.IsNullOrEmpty(lastResult))
            {
                var index = this.comboBox_c3dversion.Items.IndexOf(lastResult);
                if (index >= 0)
                {
                    this.comboBox_c3dversion.SelectedIndex = index;
                }
            }

            // Default the skip dates to today when none were saved
            if (!checkboxresult)
            {
                this.dateTimePicker_before.Value = DateTime.Today;
            }


            if (!checkboxresultAfter)
            {
                this.dateTimePicker_after.Value = DateTime.Today;
            }
        }

        /// <summary>
        /// 保存UI状态到AppSetting
        /// </summary>
        private void saveUISettings()
        {
            // Writes the UI back to the mapped config in the formats loadUiSettings reads: folders
            // joined with ';' and no trailing separator, booleans as True or False, dates as
            // ticks. Any failure, including a missing key, is swallowed, and if it happens before
            // Save nothing is written.
            try
            {
                StringBuilder inclusiondirs = new StringBuilder();
                foreach (var includefolder in this.listBox_Includes.Items)
                {
                    if(inclusiondirs.Length == 0)
                    {
                        inclusiondirs.Append(includefolder);
                    }
                    else
                    {
                        inclusiondirs.Append(";").Append(includefolder);
                    }
                }
                appConfig.AppSettings.Settings["Include"].Value = inclusiondirs.ToString();

                // The same builder is cleared and reused for the exclusion list.
                inclusiondirs.Clear();

                foreach (var excludedfolder in this.listBox_Exclude.Items)
                {
                    if (inclusiondirs.Length == 0)
                    {
                        inclusiondirs.Append(excludedfolder);
                    }
                    else
                    {
                        inclusiondirs.Append(";").Append(excludedfolder);
                    }
                }
                appConfig.AppSettings.Settings["Exclude"].Value = inclusiondirs.ToString();
                
                appConfig.AppSettings.Settings["ShowCmdCheck"].Value = this.checkBox_ShowCmd.Checked.ToString();
                appConfig.AppSettings.Settings["SkipReadonlyCheck"].Value = this.checkBox_SkipReadonly.Checked.ToString();
                appConfig.AppSettings.Settings["SkipFixedCheck"].Value = this.checkBox_SkipLastSuc.Checked.ToString();
                appConfig.AppSettings.Settings["SkipBeforeCheck"].Value = this.checkBox_SkipBefore.Checked.ToString();
                appConfig.AppSettings.Settings["SkipAfterCheck"].Value = this.checkBox_skipAfter.Checked.ToString();
                appConfig.AppSettings.Settings["MultiProcCheck"].Value = this.checkBox_MultiProc.Checked.ToString();
                appConfig.AppSettings.Settings["TimeOutCheck"].Value = this.checkBox_Timeout.Checked.ToString();
                appConfig.AppSettings.Settings["IncompCheck"].Value = this.checkBox_InComp.Checked.ToString();
                appConfig.AppSettings.Settings["NoneCivilCheck"].Value = this.checkBox_nonecivil.Checked.ToString();
                appConfig.AppSettings.Settings["DelbakCheck"].Value = this.checkBox_DeleteBak.Checked.ToString();
                appConfig.AppSettings.Settings["LoadBundlesCheck"].Value = this.checkBox_LoadBundles.Checked.ToString();
                appConfig.AppSettings.Settings["SkipBefore"].Value = this.dateTimePicker_before.Value.Ticks.ToString();
                appConfig.AppSettings.Settings["SkipAfter"].Value = this.dateTimePicker_after.Value.Ticks.ToString();
                appConfig.AppSettings.Settings["MultiProc"].Value = this.numericUpDown_ProcCount.Value.ToString();
                appConfig.AppSettings.Settings["TimeOut"].Value = this.numericUpDown_Timeout.Value.ToString();
                appConfig.AppSettings.Settings["DefaultOpenDirOfScript"].Value = this.dlgSelectScript.DirectoryPath;
                appConfig.AppSettings.Settings["DefaultOpenDirOfDrawing"].Value = this.dlgAddDwg.DirectoryPath;
                // C3DVersion is written only when a product is selected, so an empty product list
                // keeps the old value.
                if (this.comboBox_c3dversion.SelectedIndex >= 0)
                {
                    appConfig.AppSettings.Settings["C3DVersion"].Value = this.comboBox_c3dversion.SelectedItem.ToString();
                }
                appConfig.Save();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Set registry values describing the paths of support files specified by C3D.
        /// </summary>
        /// <param name="versionOfCivil">the selected Civil 3D product version</param>
        /// <param name="pathOfScript">the folder path of scripts</param>
        /// <param name="selectedProfieName">the profile whose registry values were modified</param>
        private ErrorCode setSupportSearchPath(string versionOfCivil, string pathOfScript, out string selectedProfieName)
        {
            // Writes pathOfScript into the chosen profile's support value (General\ACAD) and
            // trusted value (Variables\TRUSTEDPATHS) under the current user's key for the selected
            // release; the result code tells which write failed. A release missing from the map,
            // or with no registry name, fails both. If no matching subkey leads to a profile, the
            // loop ends and setBothPathFailed is returned.
            selectedProfieName = "";
            if (!this.mProduct2AcadVersion.ContainsKey(versionOfCivil)) 
                return ErrorCode.setBothPathFailed;

            string acadVersion = this.mProduct2AcadVersion[versionOfCivil];
            if (string.IsNullOrEmpty(acadVersion))
            {
                return ErrorCode.setBothPathFailed;
            }

            string prodRegistry = string.Format(@"SOFTWARE\Autodesk\AutoCAD\{0}", acadVersion);

            // Although the variable is named localMachineReg, this opens the current-user hive,
            // using the same view choice as the machine read.
            using (RegistryKey localMachineReg = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32))
            {
                using (RegistryKey autoCADProductKeys = localMachineReg.OpenSubKey(prodRegistry))
                {
                    try
                    {
                        if (autoCADProductKeys != null)
                        {
                            string[] saveAsLocales = autoCADProductKeys.GetSubKeyNames();
                            if (saveAsLocales != null && saveAsLocales.Count() != 0)
                            {
                                foreach (string saveAsLocale in saveAsLocales)
                                {
                                    if (saveAsLocale.Contains("0:") == true)
                                    {
                                        // The text after the first colon is read as hexadecimal:
                                        // '409' gives 1033, which the table maps to en-US. An
                                        // unparsable suffix leaves 0, which is not in the table; a
                                        // missing locale throws KeyNotFoundException, and the
                                        // catch turns that into setBothPathFailed. mLanguage keeps
                                        // the last value set even when later steps fail.
                                        string strForLocale = saveAsLocale.Substring(saveAsLocale.IndexOf(':') + 1);
                                        int locale;
                                        int.TryParse(strForLocale, NumberStyles.HexNumber, null, out locale);
                                        this.mLanguage = mAllLauguagesInfo[locale].CultureName;

                                        string profileKey = saveAsLocale + "\\Profiles";
                                        // Opened writable, because the chosen profile key below is
                                        // also opened for writing.
                                        using (RegistryKey profilesKey = autoCADProductKeys.OpenSubKey(profileKey, true))
                                        {
                                            if (profilesKey != null)
                                            {
                                                string[] allProfiles = profilesKey.GetSubKeyNames();
                                                if (allProfiles != null && allProfiles.Count() != 0)
                                                {
                                                    // The Profiles key's default value names the current
                                                    // profile. It is used when a matching subkey exists,
                                                    // ignoring case; otherwise the first profile subkey
                                                    // is taken.
                                                    object value = profilesKey.GetValue(null);
                                                    string currentProfileName = value == null ? "" : value.ToString();
                                                    if (allProfiles.Contains(currentProfileName, new MyCaseInSensitiveComparer()))
                                                    {
                                                        selectedProfieName = currentProfileName;
                                                    }
                                                    else
                                                    {
                                                        selectedProfieName = allProfiles[0];
                                                    }

                                                    using (RegistryKey aProfileKey = profilesKey.OpenSubKey(selectedProfieName, true))
                                                    {
                                                        if (aProfileKey != null)
                                                        {
                                                            // Both writes are always attempted, even when the
                                                            // first fails, so the result can report each one
                                                            // separately.
                                                            bool isSetSuccessForSupportFilePath = this.setRegistryValue(aProfileKey, 
                                                                "General", "ACAD", pathOfScript);
                                                            bool isSetSuccessForTultedFilePath = this.setRegistryValue(aProfileKey,
                                                                "Variables", "TRUSTEDPATHS", pathOfScript);

                                                            aProfileKey.Close();
                                                            profilesKey.Close();

                                                            if (isSetSuccessForSupportFilePath && isSetSuccessForTultedFilePath)
                                                                return ErrorCode.success;
                                                            else if (!isSetSuccessForSupportFilePath && isSetSuccessForTultedFilePath)
                                                                return ErrorCode.setSupportedPathFailed;
                                                            else if (isSetSuccessForSupportFilePath && !isSetSuccessForTultedFilePath)
                                                                return ErrorCode.setTrustedPathFailed;
                                                            else
                                                                return ErrorCode.setBothPathFailed;
                                                        }
                                                    }
                                                }
                                            }                                            
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A release key with no subkeys means the release has never
                                // created per-user settings, reported as NotExistsKey.
                                return ErrorCode.NotExistsKey;
                            }
                        }
                        else
                        {
                            return ErrorCode.NotExistsKey;
                        }                       
                    }
                    catch (Exception)
                    {
                        return ErrorCode.setBothPathFailed;
                    }
                }
            }
            
            // Reached when no subkey containing '0:' led to a writable profile.
            return ErrorCode.setBothPathFailed;
        }

        #endregion

        /// <summary>
        /// Sends the console-visibility choice to a live worker. enableControls keeps this box
        /// enabled during a batch, so the change can reach a running worker.
        /// </summary>
        private void checkBox_ShowCmd_CheckedChanged(object sender, EventArgs e)
        {
            if (this.mworker != null)
                this.mworker.ShowCmd = this.checkBox_ShowCmd.Checked;
        }

        #region Check Registry Values

        /// <summary>
        /// A zero return means the query failed.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "QueryDosDevice", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int QueryDosDevice(string devname, StringBuilder buffer, int bufSize);

        /// <summary>
        /// Drive names arrive as 'X:\', and the trailing backslash is trimmed because
        /// QueryDosDevice takes a bare device name such as 'X:'. A substituted drive, a letter
        /// assigned to a folder, reports a target starting with \??\, so such drives count as
        /// mapped and button_AllDir skips them; ordinary disks report a \Device\ path. A failed
        /// query returns false.
        /// </summary>
        static bool isMappedDrive(string drname)
        {
            StringBuilder sb = new StringBuilder(259);
            drname = drname.TrimEnd('\\');
            if (QueryDosDevice(drname, sb, sb.Capacity) == 0)
            {
                return false;
            }

            if (sb.ToString().StartsWith("\\??\\", StringComparison.Ordinal))
                return true;
            return false;
        }

        #endregion

        #region Check C3D version

        private bool NeedlessReplace(FileVersionInfo fileVersionSource, FileVersionInfo fileVersionDest)
        {
            if (string.IsNullOrEmpty(fileVersionSource.FileVersion) || string.IsNullOrEmpty(fileVersionDest.FileVersion))
            {
                return false;
            }

            if (fileVersionSource.FileVersion == fileVersionDest.FileVersion)
                return true;

            int[] ver1 = new int[] { fileVersionSource.FileMajorPart, fileVersionSource.FileMinorPart,
                fileVersionSource.FileBuildPart, fileVersionSource.FilePrivatePart };
            int[] ver2 = new int[] { fileVersionDest.FileMajorPart, fileVersionDest.FileMinorPart,
                fileVersionDest.FileBuildPart, fileVersionDest.FilePrivatePart };

            if (ver1 == null || ver1.Length == 0 || ver2 == null || ver2.Length == 0 || ver1.Length != ver2.Length) return false;

            int length = ver1.Length;
            for (int i = 0; i < length; i++)
            {
                if (ver1[i] < ver2[i]) return true;
                else if (ver1[i] > ver2[i]) return false;
            }

            return true;
        }

        /// <summary>
        /// Compare the file version of detected file path against the file verion speficied by C3D.
        /// </summary>
        /// <param name="fileVersionDest">the version info of the detected file</param>
        /// <param name="civilVersion">the target(C3D) version(e.g. Civil 2014)</param>
        /// <returns></returns>
        private int CompareFileVersion(FileVersionInfo fileVersionDest, string civilVersion)
        {
            string targVersion = this.mC3DVersionDic[civilVersion];
            string[] vers = targVersion.Split('.');
            int[] intVers = new int[vers.Length];
            for (int i = 0; i < vers.Length; i++)
            {
                intVers[i] = Convert.ToInt32(vers[i]);
            }

            // A null file version counts as older than required.
            if (fileVersionDest == null) return -1;

            int[] destFileVers = new int[]{fileVersionDest.FileMajorPart,fileVersionDest.FileMinorPart,fileVersionDest.FileBuildPart,
            fileVersionDest.FilePrivatePart};
            int ivers = intVers.Length;
            for(int i = 0; i < ivers; i++)
            {
                if (destFileVers[i] < intVers[i])
                    return -1;
                else if (destFileVers[i] > intVers[i])
                    return 1;
            }

            return 0;
        }

        #endregion

        #region Some helper methods for modifying registry values

        /// <summary>
        /// Creates targetKeyName under the profile when it is absent, then makes sure
        /// targetValueName holds scriptPath as one of its ';'-separated entries, ignoring case. A
        /// missing value becomes 'path;'. An existing list gets the path appended and closed with
        /// ';', so 'C:\Lib' with path 'C:\Scr' becomes 'C:\Lib;C:\Scr;'. A list that already
        /// contains the path is left unchanged. Any registry error returns false.
        /// </summary>
        private bool setRegistryValue(RegistryKey profileRgKey, string targetKeyName, string targetValueName, string scriptPath)
        {
            if (profileRgKey == null) return false;

            try
            {
                // The subkey names are checked with the case-insensitive comparer to decide
                // whether CreateSubKey is needed; the key is then opened again for writing.
                string[] albums = profileRgKey.GetSubKeyNames();
                if (albums == null || albums.Count() == 0 || !albums.Contains(targetKeyName, new MyCaseInSensitiveComparer()))
                {
                    profileRgKey.CreateSubKey(targetKeyName);
                }

                using (RegistryKey aSubKey = profileRgKey.OpenSubKey(targetKeyName, true))
                {
                    if (aSubKey != null)
                    {
                        string[] vnames = aSubKey.GetValueNames();
                        // A key with no values at all gets the path as its first entry.
                        if (vnames == null || vnames.Length == 0)
                        {
                            aSubKey.SetValue(targetValueName, scriptPath + ";");
                            return true;
                        }

                        if (!vnames.Contains(targetValueName, new MyCaseInSensitiveComparer()))
                        {
                            aSubKey.SetValue(targetValueName, scriptPath + ";");
                            return true;
                        }

                        // GetValue is not null here, because the name was found among the value
                        // names above.
                        string values = aSubKey.GetValue(targetValueName).ToString();
                        if (!string.IsNullOrEmpty(values))
                        {
                            string[] subpathes = values.Split(';');
                            if (subpathes != null && subpathes.Count() != 0)
                            {
                                // An entry already equal to the path, ignoring case, leaves the
                                // value untouched and still counts as success.
                                if (!subpathes.Contains(scriptPath, new MyCaseInSensitiveComparer()))
                                {
                                    values = values.TrimEnd(';') + ";" + scriptPath;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                values += ";" + scriptPath;
                            }
                        }
                        else
                        {
                            values = scriptPath;
                        }
                        // The trailing ';' is added after every append, so the stored list always
                        // ends with a separator.
                        aSubKey.SetValue(targetValueName, values + ";");

                        return true;
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Parse the languages supported by AutoCAD.
        /// </summary>
        private void initLanguageInfo()
        {
            // Builds the locale table once, before any registry read needs it.
            // setSupportSearchPath looks entries up by the integer dictionary key, so that key,
            // not the second constructor argument, is what must match the registry locale.
            // Dictionary.Add throws on a repeated key, so each locale can appear only once.
            this.mAllLauguagesInfo = new Dictionary<int, LanguageInfo>();
            this.mAllLauguagesInfo.Add(1078, new LanguageInfo("af-ZA", 1078, "Afrikaans - South Africa", "AFK"));
            this.mAllLauguagesInfo.Add(1052, new LanguageInfo("sq-AL", 1052, "Albanian - Albania", "SQI"));
            this.mAllLauguagesInfo.Add(5121, new LanguageInfo("ar-DZ", 5121, "Arabic - Algeria", "ARG"));
            this.mAllLauguagesInfo.Add(15361, new LanguageInfo("ar-BH", 15361, "Arabic - Bahrain", "ARH"));
            this.mAllLauguagesInfo.Add(3073, new LanguageInfo("ar-EG", 3073, "Arabic - Egypt", "ARE"));
            this.mAllLauguagesInfo.Add(2049, new LanguageInfo("ar-IQ", 2049, "Arabic - Iraq", "ARI"));
            this.mAllLauguagesInfo.Add(11265, new LanguageInfo("ar-JO", 11265, "Arabic - Jordan", "ARJ"));
            this.mAllLauguagesInfo.Add(13313, new LanguageInfo("ar-KW", 13313, "Arabic - Kuwait", "ARK"));
            this.mAllLauguagesInfo.Add(12289, new LanguageInfo("ar-LB", 12289, "Arabic - Lebanon", "ARB"));
            this.mAllLauguagesInfo.Add(4097, new LanguageInfo("ar-LY", 4097, "Arabic - Libya", "ARL"));
            this.mAllLauguagesInfo.Add(6145, new LanguageInfo("ar-MA", 6145, "Arabic - Morocco", "ARM"));
            this.mAllLauguagesInfo.Add(8193, new LanguageInfo("ar-OM", 8193, "Arabic - Oman", "ARO"));
            this.mAllLauguagesInfo.Add(16385, new LanguageInfo("ar-QA", 16385, "Arabic - Qatar", "ARQ"));
            this.mAllLauguagesInfo.Add(1025, new LanguageInfo("ar-SA", 1025, "Arabic - Saudi Arabia", "ARA"));
            this.mAllLauguagesInfo.Add(10241, new LanguageInfo("ar-SY", 10241, "Arabic - Syria", "ARS"));
            this.mAllLauguagesInfo.Add(7169, new LanguageInfo("ar-TN", 7169, "Arabic - Tunisia", "ART"));
            this.mAllLauguagesInfo.Add(14337, new LanguageInfo("ar-AE", 14337, "Arabic - United Arab Emirates", "ARU"));
            this.mAllLauguagesInfo.Add(9217, new LanguageInfo("ar-YE", 9217, "Arabic - Yemen", "ARY"));
            this.mAllLauguagesInfo.Add(1067, new LanguageInfo("hy-AM", 1067, "Armenian - Armenia", ""));
            this.mAllLauguagesInfo.Add(2092, new LanguageInfo("Cy-az-AZ", 2092, "Azeri (Cyrillic) - Azerbaijan", ""));
            this.mAllLauguagesInfo.Add(1068, new LanguageInfo("Lt-az-AZ", 1068, "Azeri (Latin) - Azerbaijan", ""));
            this.mAllLauguagesInfo.Add(1069, new LanguageInfo("eu-ES", 1069, "Basque - Basque", "EUQ"));
            this.mAllLauguagesInfo.Add(1059, new LanguageInfo("be-BY", 1059, "Belarusian - Belarus", "BEL"));
            this.mAllLauguagesInfo.Add(1026, new LanguageInfo("bg-BG", 1026, "Bulgarian - Bulgaria", "BGR"));
            this.mAllLauguagesInfo.Add(1027, new LanguageInfo("ca-ES", 1027, "Catalan - Catalan", "CAT"));
            this.mAllLauguagesInfo.Add(2052, new LanguageInfo("zh-CN", 2052, "Chinese - China", "CHS"));
            this.mAllLauguagesInfo.Add(3076, new LanguageInfo("zh-HK", 3076, "Chinese - Hong Kong SAR", "ZHH"));
            this.mAllLauguagesInfo.Add(5124, new LanguageInfo("zh-MO", 5124, "Chinese - Macau SAR", ""));
            this.mAllLauguagesInfo.Add(4100, new LanguageInfo("zh-SG", 4100, "Chinese - Singapore", "ZHI"));
            this.mAllLauguagesInfo.Add(1028, new LanguageInfo("zh-TW", 1028, "Chinese - Taiwan", "CHT"));
            this.mAllLauguagesInfo.Add(4, new LanguageInfo("zh-CHS", 4, "Chinese (Simplified)", ""));
            this.mAllLauguagesInfo.Add(31748, new LanguageInfo("zh-CHT", 31748, "Chinese (Traditional)", ""));
            this.mAllLauguagesInfo.Add(1050, new LanguageInfo("hr-HR", 1050, "Croatian - Croatia", "HRV"));
            this.mAllLauguagesInfo.Add(1029, new LanguageInfo("cs-CZ", 1029, "Czech - Czech Republic", "CSY"));
            this.mAllLauguagesInfo.Add(1030, new LanguageInfo("da-DK", 1030, "Danish - Denmark", "DAN"));
            this.mAllLauguagesInfo.Add(1125, new LanguageInfo("div-MV", 1125, "Dhivehi - Maldives", ""));
            this.mAllLauguagesInfo.Add(2067, new LanguageInfo("nl-BE", 2067, "Dutch - Belgium", "NLB"));
            this.mAllLauguagesInfo.Add(1043, new LanguageInfo("nl-NL", 1043, "Dutch - The Netherlands", ""));
            this.mAllLauguagesInfo.Add(3081, new LanguageInfo("en-AU", 3081, "English - Australia", "ENA"));
            this.mAllLauguagesInfo.Add(10249, new LanguageInfo("en-BZ", 10249, "English - Belize", "ENL"));
            this.mAllLauguagesInfo.Add(4105, new LanguageInfo("en-CA", 4105, "English - Canada", "ENC"));
            this.mAllLauguagesInfo.Add(9225, new LanguageInfo("en-CB", 9225, "English - Caribbean", ""));
            this.mAllLauguagesInfo.Add(6153, new LanguageInfo("en-IE", 6153, "English - Ireland", "ENI"));
            this.mAllLauguagesInfo.Add(8201, new LanguageInfo("en-JM", 8201, "English - Jamaica", "ENJ"));
            this.mAllLauguagesInfo.Add(5129, new LanguageInfo("en-NZ", 5129, "English - New Zealand", "ENZ"));
            this.mAllLauguagesInfo.Add(13321, new LanguageInfo("en-PH", 13321, "English - Philippines", ""));
            this.mAllLauguagesInfo.Add(7177, new LanguageInfo("en-ZA", 7177, "English - South Africa", "ENS"));
            this.mAllLauguagesInfo.Add(11273, new LanguageInfo("en-TT", 11273, "English - Trinidad and Tobago", "ENT"));
            this.mAllLauguagesInfo.Add(2057, new LanguageInfo("en-GB", 2057, "English - United Kingdom", "ENG"));
            this.mAllLauguagesInfo.Add(1033, new LanguageInfo("en-US", 1033, "English - United States", "ENU"));
            this.mAllLauguagesInfo.Add(12297, new LanguageInfo("en-ZW", 12297, "English - Zimbabwe", ""));
            this.mAllLauguagesInfo.Add(1061, new LanguageInfo("et-EE", 1061, "Estonian - Estonia", "ETI"));
            this.mAllLauguagesInfo.Add(1080, new LanguageInfo("fo-FO", 1080, "Faroese - Faroe Islands", "FOS"));
            this.mAllLauguagesInfo.Add(1065, new LanguageInfo("fa-IR", 1065, "Farsi - Iran", "FAR"));
            this.mAllLauguagesInfo.Add(1035, new LanguageInfo("fi-FI", 1035, "Finnish - Finland", "FIN"));
            this.mAllLauguagesInfo.Add(2060, new LanguageInfo("fr-BE", 2060, "French - Belgium", "FRB"));
            this.mAllLauguagesInfo.Add(3084, new LanguageInfo("fr-CA", 3084, "French - Canada", "FRC"));
            this.mAllLauguagesInfo.Add(1036, new LanguageInfo("fr-FR", 1036, "French - France", ""));
            this.mAllLauguagesInfo.Add(5132, new LanguageInfo("fr-LU", 5132, "French - Luxembourg", "FRL"));
            this.mAllLauguagesInfo.Add(6156, new LanguageInfo("fr-MC", 6156, "French - Monaco", ""));
            this.mAllLauguagesInfo.Add(4108, new LanguageInfo("fr-CH", 4108, "French - Switzerland", "FRS"));
            this.mAllLauguagesInfo.Add(1110, new LanguageInfo("gl-ES", 1110, "Galician - Galician", ""));
            this.mAllLauguagesInfo.Add(1079, new LanguageInfo("ka-GE", 1079, "Georgian - Georgia", ""));
            this.mAllLauguagesInfo.Add(3079, new LanguageInfo("de-AT", 3079, "German - Austria", "DEA"));
            this.mAllLauguagesInfo.Add(1031, new LanguageInfo("de-DE", 1031, "German - Germany", ""));
            this.mAllLauguagesInfo.Add(5127, new LanguageInfo("de-LI", 5127, "German - Liechtenstein", "DEC"));
            this.mAllLauguagesInfo.Add(4103, new LanguageInfo("de-LU", 4103, "German - Luxembourg", "DEL"));
            this.mAllLauguagesInfo.Add(2055, new LanguageInfo("de-CH", 2055, "German - Switzerland", "DES"));
            this.mAllLauguagesInfo.Add(1032, new LanguageInfo("el-GR", 1032, "Greek - Greece", "ELL"));
            this.mAllLauguagesInfo.Add(1095, new LanguageInfo("gu-IN", 1095, "Gujarati - India", ""));
            this.mAllLauguagesInfo.Add(1037, new LanguageInfo("he-IL", 1037, "Hebrew - Israel", "HEB"));
            this.mAllLauguagesInfo.Add(1081, new LanguageInfo("hi-IN", 1081, "Hindi - India", "HIN"));
            this.mAllLauguagesInfo.Add(1038, new LanguageInfo("hu-HU", 1038, "Hungarian - Hungary", "HUN"));
            this.mAllLauguagesInfo.Add(1039, new LanguageInfo("is-IS", 1039, "Icelandic - Iceland", "ISL"));
            this.mAllLauguagesInfo.Add(1057, new LanguageInfo("id-ID", 1057, "Indonesian - Indonesia", ""));
            this.mAllLauguagesInfo.Add(1040, new LanguageInfo("it-IT", 1040, "Italian - Italy", ""));
            this.mAllLauguagesInfo.Add(2064, new LanguageInfo("it-CH", 2064, "Italian - Switzerland", "ITS"));
            this.mAllLauguagesInfo.Add(1041, new LanguageInfo("ja-JP", 1041, "Japanese - Japan", "JPN"));
            this.mAllLauguagesInfo.Add(1099, new LanguageInfo("kn-IN", 1099, "Kannada - India", ""));
            this.mAllLauguagesInfo.Add(1087, new LanguageInfo("kk-KZ", 1087, "Kazakh - Kazakhstan", ""));
            this.mAllLauguagesInfo.Add(1111, new LanguageInfo("kok-IN", 1111, "Konkani - India", ""));
            this.mAllLauguagesInfo.Add(1042, new LanguageInfo("ko-KR", 1042, "Korean - Korea", "KOR"));
            this.mAllLauguagesInfo.Add(1088, new LanguageInfo("ky-KZ", 1088, "Kyrgyz - Kazakhstan", ""));
            this.mAllLauguagesInfo.Add(1062, new LanguageInfo("lv-LV", 1062, "Latvian - Latvia", "LVI"));
            this.mAllLauguagesInfo.Add(1063, new LanguageInfo("lt-LT", 1063, "Lithuanian - Lithuania", "LTH"));
            this.mAllLauguagesInfo.Add(1071, new LanguageInfo("mk-MK", 1071, "Macedonian (FYROM)", "MKD"));
            this.mAllLauguagesInfo.Add(2110, new LanguageInfo("ms-BN", 2110, "Malay - Brunei", ""));
            this.mAllLauguagesInfo.Add(1086, new LanguageInfo("ms-MY", 1086, "Malay - Malaysia", ""));
            this.mAllLauguagesInfo.Add(1102, new LanguageInfo("mr-IN", 1102, "Marathi - India", ""));
            this.mAllLauguagesInfo.Add(1104, new LanguageInfo("mn-MN", 1104, "Mongolian - Mongolia", ""));
            this.mAllLauguagesInfo.Add(1044, new LanguageInfo("nb-NO", 1044, "Norwegian (Bokmål) - Norway", ""));
            this.mAllLauguagesInfo.Add(2068, new LanguageInfo("nn-NO", 2068, "Norwegian (Nynorsk) - Norway", ""));
            this.mAllLauguagesInfo.Add(1045, new LanguageInfo("pl-PL", 1045, "Polish - Poland", "PLK"));
            this.mAllLauguagesInfo.Add(1046, new LanguageInfo("pt-BR", 1046, "Portuguese - Brazil", "PTB"));
            this.mAllLauguagesInfo.Add(2070, new LanguageInfo("pt-PT", 2070, "Portuguese - Portugal", ""));
            this.mAllLauguagesInfo.Add(1094, new LanguageInfo("pa-IN", 1094, "Punjabi - India", ""));
            this.mAllLauguagesInfo.Add(1048, new LanguageInfo("ro-RO", 1048, "Romanian - Romania", "ROM"));
            this.mAllLauguagesInfo.Add(1049, new LanguageInfo("ru-RU", 1049, "Russian - Russia", "RUS"));
            this.mAllLauguagesInfo.Add(1103, new LanguageInfo("sa-IN", 1103, "Sanskrit - India", ""));
            this.mAllLauguagesInfo.Add(3098, new LanguageInfo("Cy-sr-SP", 3098, "Serbian (Cyrillic) - Serbia", ""));
            this.mAllLauguagesInfo.Add(2074, new LanguageInfo("Lt-sr-SP", 2074, "Serbian (Latin) - Serbia", ""));
            this.mAllLauguagesInfo.Add(1051, new LanguageInfo("sk-SK", 1051, "Slovak - Slovakia", "SKY"));
            this.mAllLauguagesInfo.Add(1060, new LanguageInfo("sl-SI", 1060, "Slovenian - Slovenia", "SLV"));
            this.mAllLauguagesInfo.Add(11274, new LanguageInfo("es-AR", 11274, "Spanish - Argentina", "ESS"));
            this.mAllLauguagesInfo.Add(16394, new LanguageInfo("es-BO", 16394, "Spanish - Bolivia", "ESB"));
            this.mAllLauguagesInfo.Add(13322, new LanguageInfo("es-CL", 13322, "Spanish - Chile", "ESL"));
            this.mAllLauguagesInfo.Add(9226, new LanguageInfo("es-CO", 9226, "Spanish - Colombia", "ESO"));
            this.mAllLauguagesInfo.Add(5130, new LanguageInfo("es-CR", 5130, "Spanish - Costa Rica", "ESC"));
            this.mAllLauguagesInfo.Add(7178, new LanguageInfo("es-DO", 7178, "Spanish - Dominican Republic", "ESD"));
            this.mAllLauguagesInfo.Add(12298, new LanguageInfo("es-EC", 12298, "Spanish - Ecuador", "ESF"));
            this.mAllLauguagesInfo.Add(17418, new LanguageInfo("es-SV", 17418, "Spanish - El Salvador", "ESE"));
            this.mAllLauguagesInfo.Add(4106, new LanguageInfo("es-GT", 4106, "Spanish - Guatemala", "ESG"));
            this.mAllLauguagesInfo.Add(18442, new LanguageInfo("es-HN", 18442, "Spanish - Honduras", "ESH"));
            this.mAllLauguagesInfo.Add(2058, new LanguageInfo("es-MX", 2058, "Spanish - Mexico", "ESM"));
            this.mAllLauguagesInfo.Add(19466, new LanguageInfo("es-NI", 19466, "Spanish - Nicaragua", "ESI"));
            this.mAllLauguagesInfo.Add(6154, new LanguageInfo("es-PA", 6154, "Spanish - Panama", "ESA"));
            this.mAllLauguagesInfo.Add(15370, new LanguageInfo("es-PY", 15370, "Spanish - Paraguay", "ESZ"));
            this.mAllLauguagesInfo.Add(10250, new LanguageInfo("es-PE", 10250, "Spanish - Peru", "ESR"));
            this.mAllLauguagesInfo.Add(20490, new LanguageInfo("es-PR", 20490, "Spanish - Puerto Rico", "ES"));
            this.mAllLauguagesInfo.Add(1034, new LanguageInfo("es-ES", 1034, "Spanish - Spain, Traditional Sort", ""));
            this.mAllLauguagesInfo.Add(14346, new LanguageInfo("es-UY", 14346, "Spanish - Uruguay", "ESY"));
            this.mAllLauguagesInfo.Add(8202, new LanguageInfo("es-VE", 8202, "Spanish - Venezuela", "ESV"));
            this.mAllLauguagesInfo.Add(1089, new LanguageInfo("sw-KE", 1089, "Swahili - Kenya", ""));
            this.mAllLauguagesInfo.Add(2077, new LanguageInfo("sv-FI", 2077, "Swedish - Finland", "SVF"));
            this.mAllLauguagesInfo.Add(1053, new LanguageInfo("sv-SE", 29, "Swedish - Sweden", "SVE"));
            this.mAllLauguagesInfo.Add(1114, new LanguageInfo("syr-SY", 1114, "Syriac - Syria", ""));
            this.mAllLauguagesInfo.Add(1097, new LanguageInfo("ta-IN", 1097, "Tamil - India", ""));
            this.mAllLauguagesInfo.Add(1092, new LanguageInfo("tt-RU", 1092, "Tatar - Russia", ""));
            this.mAllLauguagesInfo.Add(1098, new LanguageInfo("te-IN", 1098, "Telugu - India", ""));
            this.mAllLauguagesInfo.Add(1054, new LanguageInfo("th-TH", 30, "Thai - Thailand", "THA"));
            this.mAllLauguagesInfo.Add(1055, new LanguageInfo("tr-TR", 1055, "Turkish - Turkey", "TRK"));
            this.mAllLauguagesInfo.Add(1058, new LanguageInfo("uk-UA", 1058, "Ukrainian - Ukraine", "UKR"));
            this.mAllLauguagesInfo.Add(1056, new LanguageInfo("ur-PK", 1056, "Urdu - Pakistan", "URD"));
            this.mAllLauguagesInfo.Add(2115, new LanguageInfo("Cy-uz-UZ", 2115, "Uzbek (Cyrillic) - Uzbekistan", ""));
            this.mAllLauguagesInfo.Add(1091, new LanguageInfo("Lt-uz-UZ", 1091, "Uzbek (Latin) - Uzbekistan", ""));
            this.mAllLauguagesInfo.Add(1066, new LanguageInfo("vi-VN", 1066, "Vietnamese - Vietnam", "VIT"));
        }

        #endregion
    }
}
