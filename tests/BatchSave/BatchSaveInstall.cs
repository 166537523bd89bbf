/*
 * Builds a throwaway install of the batch-save program for each test, removes it again in Dispose,
 * and gives tests helpers to drive its MainForm. Every call that touches a control goes through
 * Ui, which runs it on the shared UI thread with Control.Invoke and waits for it. WaitFor polls a
 * condition on that thread, and PickFolder answers the modal folder picker.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using C3D_BatchSave;
using Microsoft.Win32;
using Xunit;

namespace Tests.BatchSave
{
    /// <summary>
    /// A stand-in install for the batch-save program in a temporary folder: the console stand-in
    /// registered as release R99.0 in HKLM (under $MONO_REGISTRY_PATH) with a user profile in HKCU,
    /// the settings folder (through XDG_CONFIG_HOME) and stubs/Shell on PATH. Windows are driven on
    /// one UI thread that pumps messages for the whole run.
    /// </summary>
    public sealed class BatchSaveInstall : IDisposable
    {
        public const string Release = @"SOFTWARE\Autodesk\AutoCAD\R99.0";
        public const string Product = "civil 3d 2099";
        /// <summary>
        /// A new GUID written as 32 hex digits gives each fixture its own folder.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "batchsave-tests-" + Guid.NewGuid().ToString("N"));
        public string SettingsFolder => Path.Combine(Root, "config", "Autodesk", "C3DBatchSaveTool");
        public string SettingsFile => Path.Combine(SettingsFolder, "C3D_BatchSave.dll.config");
        public string ScriptFolder => Path.Combine(SettingsFolder, "Scripts");

        /// <summary>
        /// Created on the UI thread, so its Invoke runs delegates there; Dispose clears it.
        /// </summary>
        private static Control ui;

        public BatchSaveInstall()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            // Puts stubs/Shell, four folders above the test binaries, first on PATH, joined with
            // the Unix separator ':'.
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(bin, "../../../../stubs/Shell")) + ":" + Environment.GetEnvironmentVariable("PATH"));
            Directory.CreateDirectory(Path.Combine(Root, "install"));
            Directory.CreateDirectory(ScriptFolder);
            File.Copy(Path.Combine(bin, "accoreconsole.exe"), Path.Combine(Root, "install", "accoreconsole.exe"));
            File.WriteAllText(Path.Combine(ScriptFolder, "save.scr"), "_.QSAVE\n");
            // The 64-bit view is opened explicitly; the locale key ACAD-9000:409 holds the install
            // path and product id, and ProductInfo holds a product name with a service-pack
            // number.
            using (var machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (var locale = machine.CreateSubKey(Release + @"\ACAD-9000:409"))
            {
                locale.SetValue("AcadLocation", Path.Combine(Root, "install"));
                locale.SetValue("ProductId", "9000");
                machine.CreateSubKey(Release + @"\ACAD-9000\ProductInfo\Stand-in Civil 3D 2099").SetValue("SPNum", "1.0");
            }
            Registry.CurrentUser.CreateSubKey(Release + @"\ACAD-9000:409\Profiles\<<Unnamed Profile>>").Close();
            // Starts a UI thread only when none runs: it creates the control and its handle so
            // Invoke works, signals, then pumps messages until ExitThread. It is a background
            // thread so it cannot keep the process alive, and STA as Windows Forms expects.
            if (ui == null)
            {
                var ready = new ManualResetEventSlim();
                var thread = new Thread(() => { ui = new Control(); ui.CreateControl(); ready.Set(); Application.Run(); }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.Wait();
            }
        }

        public void Dispose()
        {
            // Ends the message loop and clears ui so the next fixture starts a new thread; the
            // registry deletes pass false so a missing key is no error.
            Ui(() => Application.ExitThread());
            ui = null;
            Registry.CurrentUser.DeleteSubKeyTree(Release, false);
            RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).DeleteSubKeyTree(Release, false);
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// Invoke blocks until the delegate has run on the UI thread and gives its result back as
        /// object.
        /// </summary>
        public static T Ui<T>(Func<T> action) => (T)ui.Invoke(action);

        public static void Ui(Action action) => ui.Invoke(action);

        public static void WaitFor(Func<bool> condition, string what, int seconds = 60)
        {
            // Checks the condition on the UI thread every 50 ms and throws a TimeoutException
            // naming what once the time is up.
            for (var end = DateTime.Now.AddSeconds(seconds); !Ui(condition); Thread.Sleep(50))
                if (DateTime.Now > end)
                    throw new TimeoutException("waited for " + what);
        }

        /// <summary>Writes the shipped settings file with the given values.</summary>
        public void Settings(params (string Key, string Value)[] values)
        {
            // Each call starts from the shipped file next to the test binaries, so keys left out
            // keep shipped values, not ones from an earlier call; Single throws for a key that is
            // absent or repeated.
            var config = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "C3D_BatchSave.dll.config"));
            foreach (var (key, value) in values)
                config.Descendants("add").Single(a => (string)a.Attribute("key") == key).SetAttributeValue("value", value);
            config.Save(SettingsFile);
        }

        public string Setting(string key) =>
            (string)XDocument.Load(SettingsFile).Descendants("add").Single(a => (string)a.Attribute("key") == key).Attribute("value");

        /// <summary>Creates a folder under the install with drawing files, or other content for a name given as name=content.</summary>
        public string Folder(string name, params string[] files)
        {
            string folder = Path.Combine(Root, name);
            foreach (var file in files)
            {
                // Example: Folder("in", "a.dwg", "sub/b.txt=hi") writes in/a.dwg holding "AC1032
                // drawing a.dwg" and in/sub/b.txt holding "hi"; text after a second '=' is not
                // written.
                string[] parts = file.Split('=');
                string path = Path.Combine(folder, parts[0]);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, parts.Length > 1 ? parts[1] : "AC1032 drawing " + parts[0]);
            }
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static MainForm Open(bool autoStart = false) => Ui(() =>
        {
            var form = new MainForm(autoStart);
            form.Show();
            return form;
        });

        /// <summary>
        /// Searches nested controls too; it is not marshalled itself, so callers run it inside Ui.
        /// </summary>
        public static T Find<T>(MainForm form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static string Text(MainForm form, string name) => Ui(() => Find<Control>(form, name).Text);

        public static void Click(MainForm form, string name) => Ui(() => Find<Button>(form, name).PerformClick());

        /// <summary>
        /// Clicks a button that opens the folder picker, opens My Computer, the root file system
        /// under it and then each folder of the path, and presses OK.
        /// </summary>
        public static void PickFolder(MainForm form, string button, string folder)
        {
            var clicked = new ManualResetEventSlim();
            // BeginInvoke, because PerformClick does not return while the modal picker is open;
            // clicked is set once it has closed.
            ui.BeginInvoke((Action)(() => { Find<Button>(form, button).PerformClick(); clicked.Set(); }));
            WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.Modal), "the folder picker");
            Ui(() =>
            {
                var dialog = Application.OpenForms.Cast<Form>().Single(f => f.Modal);
                var tree = dialog.Controls.OfType<TreeView>().Single();
                // My Computer sits under the first root node; its first child is taken as the
                // file-system root, then each '/'-separated part of the path is opened by name.
                var node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
                node.Expand();
                node = node.Nodes[0];
                foreach (var name in folder.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
                }
                tree.SelectedNode = node;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Assert.True(clicked.Wait(TimeSpan.FromSeconds(30)), "the folder picker closes");
        }
    }
}
