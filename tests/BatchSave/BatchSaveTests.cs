/*
 * Drives the batch-save window through its controls on the shared BatchSaveInstall, which writes
 * settings and folders before each form is opened. Each test seeds settings, opens the form,
 * clicks buttons and then checks the status label, the lists, the log records and the registry
 * profile values the program writes. RunBatch clicks Start and blocks until the status label
 * begins with "Complete.". LogRecords reduces the run log to sorted "result path" strings, so the
 * order in which drawings finish does not matter. Every test closes its form, and
 * QuitWritesTheChoicesBack reads the settings back after Quit.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C3D_BatchSave;
using Microsoft.Win32;
using Xunit;
using static Tests.BatchSave.BatchSaveInstall;

namespace Tests.BatchSave
{
    /// <summary>
    /// The batch-save program's jobs, driven through its window as a user would, on the stand-in
    /// install of BatchSaveInstall.
    /// </summary>
    public class BatchSaveTests : IClassFixture<BatchSaveInstall>
    {
        private readonly BatchSaveInstall install;

        public BatchSaveTests(BatchSaveInstall install)
        {
            this.install = install;
        }

        /// <summary>
        /// Reads the entries of a list box or combo box inside Ui as strings; any other control
        /// type fails the cast to ComboBox.
        /// </summary>
        private static string[] Items(MainForm form, string name) => Ui(() =>
        {
            var control = Find<Control>(form, name);
            return (control is ListBox list ? (System.Collections.IList)list.Items : ((ComboBox)control).Items).Cast<string>().ToArray();
        });

        private static string RunBatch(MainForm form)
        {
            Click(form, "button_Start");
            // The label can show other text while drawings are processed, so only the "Complete."
            // prefix marks the end of the run.
            WaitFor(() => Find<Label>(form, "label_message").Text.StartsWith("Complete."), "the batch to complete");
            return Text(form, "label_message");
        }

        private static string ProfilePath(string key, string value)
        {
            // Reads a string value from the current user's profile key for the release, such as
            // the support path or the trusted paths.
            using (var profile = Registry.CurrentUser.OpenSubKey(Release + @"\ACAD-9000:409\Profiles\<<Unnamed Profile>>\" + key))
                return (string)profile.GetValue(value);
        }

        /// <summary>
        /// Each log line is split on tabs, and its second and third fields are joined with a space,
        /// so "X\tsucceed\t/f/a.dwg" becomes "succeed /f/a.dwg"; sorting makes the comparison
        /// independent of the order in which drawings finish.
        /// </summary>
        private string[] LogRecords() =>
            File.ReadAllLines(Path.Combine(install.SettingsFolder, "C3D_BatchSave.log")).Select(l => string.Join(" ", l.Split('\t').Skip(1).Take(2))).OrderBy(l => l).ToArray();

        [Fact]
        public void StartListsTheReleaseAndTheScriptsAndRestoresTheSavedChoices()
        {
            install.Settings(("Include", "/data/a;/data/b"), ("Exclude", "/data/a/old"), ("SkipReadonlyCheck", "False"),
                ("MultiProc", "2"), ("TimeOut", "5"), ("C3DVersion", Product));
            var form = Open();
            Assert.Equal(new[] { Product }, Items(form, "comboBox_c3dversion"));
            Assert.Equal(Product, Text(form, "comboBox_c3dversion"));
            Assert.Equal(install.ScriptFolder, Text(form, "textBox_ScriptFolder"));
            Assert.Equal("save.scr", Text(form, "comboBox_Script"));
            Assert.Equal(new[] { "/data/a", "/data/b" }, Items(form, "listBox_Includes"));
            Assert.Equal(new[] { "/data/a/old" }, Items(form, "listBox_Exclude"));
            Assert.False(Ui(() => Find<CheckBox>(form, "checkBox_SkipReadonly").Checked));
            Assert.Equal(2m, Ui(() => Find<NumericUpDown>(form, "numericUpDown_ProcCount").Value));
            Assert.Equal(5m, Ui(() => Find<NumericUpDown>(form, "numericUpDown_Timeout").Value));
            Ui(() => form.Close());
        }

        [Fact]
        public void WithoutTheConsoleProgramNoReleaseIsOfferedAndStartIsOff()
        {
            // The 64-bit machine view is opened writable so the release's console location can be
            // moved for this test alone.
            using (var locale = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(Release + @"\ACAD-9000:409", true))
            {
                // Pointing the location at the root, where the console program is not found,
                // empties the release list when the form starts.
                locale.SetValue("AcadLocation", install.Root);
                install.Settings();
                var form = Open(autoStart: true);
                // The form has already read the location while opening, so it is set back at once
                // and later tests on the same install find the program again.
                locale.SetValue("AcadLocation", Path.Combine(install.Root, "install"));
                Assert.Empty(Items(form, "comboBox_c3dversion"));
                Assert.Equal("No installed release with its console program was found.", Text(form, "label_message"));
                Assert.False(Ui(() => Find<Button>(form, "button_Start").Enabled));
                Ui(() => form.Close());
            }
        }

        [Fact]
        public void BatchSavesDrawingsAndCountsFailuresAndSkips()
        {
            // An entry with "=" gives the file that text, so c.dwg holds plain text and fails to
            // save; x.dwg sits in the old folder, which is excluded below.
            string folder = install.Folder("batch", "a.dwg", "b.dwg", "c.dwg=plain text", "r.dwg", "old/x.dwg");
            File.SetAttributes(Path.Combine(folder, "r.dwg"), FileAttributes.ReadOnly);
            install.Settings(("Include", folder), ("Exclude", Path.Combine(folder, "old")), ("DistributeLog", "True"));
            var form = Open();

            // Trace: a and b are saved, c fails, r is skipped because it is read-only, and the
            // excluded x is not counted, which gives 2 + 1 + 1.
            Assert.Equal("Complete.\n Saved: 2 Skipped: 1 Failed: 1 ", RunBatch(form));
            string script = Path.Combine(install.ScriptFolder, "save.scr");
            Assert.Equal(new[] { "save failed(errorno:3) " + folder + "/c.dwg", "skipped (read only) " + folder + "/r.dwg",
                "succeed " + folder + "/a.dwg", "succeed " + folder + "/b.dwg" }, LogRecords());
            // The detail log for each drawing is named after its full path with '/' replaced by
            // '_'.
            Assert.Contains("Command: _.QSAVE", File.ReadAllText(Path.Combine(install.SettingsFolder, "Details", (folder + "/a.dwg.log").Replace('/', '_'))));
            // DistributeLog also writes a log into the drawings folder, with one line for each of
            // the four drawings handled.
            Assert.Equal(4, File.ReadAllLines(Path.Combine(folder, "C3D_BatchSave_save.log")).Length);
            Assert.Empty(Directory.GetFiles(folder, "*.bak", SearchOption.AllDirectories));
            // The drawing in the excluded folder still holds the text it was created with.
            Assert.Equal("AC1032 drawing old/x.dwg", File.ReadAllText(Path.Combine(folder, "old", "x.dwg")));
            // Running a batch adds the script folder to the profile's support path and trusted
            // paths.
            Assert.Contains(install.ScriptFolder, ProfilePath("General", "ACAD").Split(';'));
            Assert.Contains(install.ScriptFolder, ProfilePath("Variables", "TRUSTEDPATHS").Split(';'));
            // The log button is only exercised here; nothing is checked after it.
            Click(form, "button_Log");
            Ui(() => form.Close());
        }

        [Fact]
        public void ReadOnlyDrawingIsSavedAndStaysReadOnlyWhenNotSkipped()
        {
            string folder = install.Folder("readonly", "r.dwg");
            File.SetAttributes(Path.Combine(folder, "r.dwg"), FileAttributes.ReadOnly);
            install.Settings(("Include", folder), ("SkipReadonlyCheck", "False"));
            var form = Open();
            // With the read-only check off, r.dwg is saved, and the next line shows it ends with
            // exactly the read-only attribute.
            Assert.Equal("Complete.\n Saved: 1 ", RunBatch(form));
            Assert.Equal(FileAttributes.ReadOnly, File.GetAttributes(Path.Combine(folder, "r.dwg")));
            Ui(() => form.Close());
        }

        [Fact]
        public void DrawingsChangedBeforeTheSkipDateAreSkipped()
        {
            string folder = install.Folder("dated", "a.dwg");
            // SkipBefore holds the ticks of tomorrow's midnight, so every drawing written today
            // counts as older and is skipped.
            install.Settings(("Include", folder), ("SkipBeforeCheck", "True"), ("SkipBefore", DateTime.Today.AddDays(1).Ticks.ToString()));
            var form = Open();
            Assert.Equal("Complete.\n Skipped: 1 ", RunBatch(form));
            Assert.Equal(new[] { "skipped (file date check) " + folder + "/a.dwg" }, LogRecords());
            Ui(() => form.Close());
        }

        [Fact]
        public void SecondRunSkipsTheDrawingsSavedLastTimeUnlessChangedSince()
        {
            string folder = install.Folder("again", "a.dwg", "b.dwg");
            install.Settings(("Include", folder));
            var form = Open();
            Assert.Equal("Complete.\n Saved: 2 ", RunBatch(form));
            // Moving b.dwg's write time a minute ahead makes it newer than its last save, so only
            // a.dwg is skipped on the second run.
            File.SetLastWriteTime(Path.Combine(folder, "b.dwg"), DateTime.Now.AddMinutes(1));

            Assert.Equal("Complete.\n Saved: 1 Skipped: 1 ", RunBatch(form));
            // Only the second run's records appear, so the log is rewritten on each run.
            Assert.Equal(new[] { "skipped (saved last time) " + folder + "/a.dwg", "succeed " + folder + "/b.dwg" }, LogRecords());
            Ui(() => form.Close());
        }

        [Fact]
        public void PauseStopsTheBatchAfterTheRunningDrawingAndStartResumesIt()
        {
            string folder = install.Folder("pause", "a.dwg", "b.dwg", "c.dwg", "d.dwg");
            // With several processes turned off, drawings run one at a time, so pausing after the
            // first one still leaves drawings not processed.
            install.Settings(("Include", folder), ("MultiProcCheck", "False"));
            var form = Open();
            Click(form, "button_Start");
            WaitFor(() => Find<Label>(form, "label_message").Text.StartsWith("Processing drawing"), "the first drawing");
            Assert.Equal("Pause", Text(form, "button_Start"));
            Click(form, "button_Start");
            WaitFor(() => Find<Label>(form, "label_message").Text.StartsWith("Paused."), "the pause");
            Assert.Equal("Start", Text(form, "button_Start"));
            Assert.Contains("Not processed:", Text(form, "label_message"));

            Click(form, "button_Start");
            Assert.Equal("Pause", Text(form, "button_Start"));
            // While the batch runs, the folder buttons are disabled.
            Assert.False(Ui(() => Find<Button>(form, "button_Add").Enabled));
            WaitFor(() => Find<Label>(form, "label_message").Text.StartsWith("Complete."), "the batch to complete");
            Assert.Equal("Complete.\n Saved: 4 ", Text(form, "label_message"));
            Ui(() => form.Close());
        }

        [Fact]
        public void AutoStartRunsTheBatchByItself()
        {
            // b.dwg holds text rather than a drawing, so it fails to save.
            string folder = install.Folder("auto", "a.dwg", "b.dwg=not a drawing");
            install.Settings(("Include", folder));
            // With autoStart the form starts the batch without a click.
            var form = Open(autoStart: true);
            WaitFor(() => Find<Label>(form, "label_message").Text.StartsWith("Complete."), "the batch to complete");
            Assert.Equal("Complete.\n Saved: 1 Failed: 1 ", Text(form, "label_message"));
            Ui(() => form.Close());
        }

        [Fact]
        public void QuitWritesTheChoicesBack()
        {
            install.Settings(("Include", "/data/a"));
            var form = Open();
            Ui(() =>
            {
                Find<CheckBox>(form, "checkBox_DeleteBak").Checked = false;
                Find<NumericUpDown>(form, "numericUpDown_Timeout").Value = 7;
                Find<ListBox>(form, "listBox_Exclude").Items.Add("/data/a/old");
            });
            Click(form, "button_Quit");
            // Quit disposes the form, and its choices are written back to the settings read below.
            Assert.True(Ui(() => form.IsDisposed));
            Assert.Equal("False", install.Setting("DelbakCheck"));
            Assert.Equal("7", install.Setting("TimeOut"));
            Assert.Equal("/data/a", install.Setting("Include"));
            Assert.Equal("/data/a/old", install.Setting("Exclude"));
            Assert.Equal(Product, install.Setting("C3DVersion"));
        }

        [Fact]
        public void IncludeAndExcludeFoldersAreAddedAndRemoved()
        {
            string drawings = install.Folder("pick", "a.dwg", "old/b.dwg");
            install.Settings();
            var form = Open();
            PickFolder(form, "button_Add", drawings);
            // Picking the same folder a second time leaves a single entry.
            PickFolder(form, "button_Add", drawings);
            PickFolder(form, "button_AddExclude", Path.Combine(drawings, "old"));
            Assert.Equal(new[] { drawings }, Items(form, "listBox_Includes"));
            Assert.Equal(new[] { Path.Combine(drawings, "old") }, Items(form, "listBox_Exclude"));

            Ui(() => Find<ListBox>(form, "listBox_Exclude").SelectedIndex = 0);
            Click(form, "button_RemoveExclude");
            // Remove with no include selected leaves the include list as it was, as the next
            // assertion shows.
            Click(form, "button_Remove");
            Assert.Empty(Items(form, "listBox_Exclude"));
            Assert.Equal(new[] { drawings }, Items(form, "listBox_Includes"));

            // The all-drives button replaces the includes with the single root entry "/".
            Click(form, "button_AllDir");
            Assert.Equal(new[] { "/" }, Items(form, "listBox_Includes"));
            Ui(() => form.Close());
        }

        [Fact]
        public void ScriptFolderListsItsScriptsAndEditingReloadsThem()
        {
            string scripts = install.Folder("scripts", "x.scr=_.QSAVE", "y.scr=_.QSAVE", "notes.txt=not a script");
            install.Settings();
            var form = Open();
            Click(form, "button_Start");
            PickFolder(form, "button_ScriptAddFolder", scripts);
            Assert.Equal(scripts, Text(form, "textBox_ScriptFolder"));
            // Only .scr files are listed, so notes.txt is left out.
            Assert.Equal(new[] { "x.scr", "y.scr" }, Items(form, "comboBox_Script").OrderBy(s => s));
            Click(form, "button_Start");
            // With no include folders, Start refuses and asks for a folder instead of running.
            Assert.Equal("Please add a folder of drawings.", Text(form, "label_message"));
            // Both the earlier script folder and the newly picked one are appended to the trusted
            // paths, each followed by ';'.
            Assert.EndsWith(install.ScriptFolder + ";" + scripts + ";", ProfilePath("Variables", "TRUSTEDPATHS"));

            Ui(() => Find<ComboBox>(form, "comboBox_Script").SelectedItem = "y.scr");
            File.WriteAllText(Path.Combine(scripts, "w.scr"), "_.QSAVE");
            Click(form, "button_ScriptEdit");
            // w.scr is written while the list still shows two scripts; once the editor closes, the
            // list is reloaded to three while the selection stays on y.scr.
            WaitFor(() => Find<ComboBox>(form, "comboBox_Script").Items.Count == 3, "the list to reload after the editor closes");
            Assert.Equal("y.scr", Text(form, "comboBox_Script"));
            Ui(() => form.Close());
            // The picked script folder is saved as the default when the form closes.
            Assert.Equal(scripts, install.Setting("DefaultOpenDirOfScript"));
        }
    }
}
