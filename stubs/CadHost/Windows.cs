// Stand-in for the CAD host's API: its file dialogs (answered from the editor's queue), system-variable bindings, ribbon and help menu (plain stored values).
using Autodesk.AutoCAD.EditorInput;
using System.Collections.ObjectModel;
using System.Windows.Input;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Autodesk.AutoCAD.Windows
{
    // The answer is the file name; an empty answer or none left cancels.
    public abstract class FileDialog
    {
        protected FileDialog(string title, string defaultName, string extension)
        {
            Title = title;
            DefaultName = defaultName;
            Extension = extension;
        }

        public string Title { get; }
        public string DefaultName { get; }
        public string Extension { get; }
        public string Filename { get; private set; } = "";

        public DialogResult ShowDialog()
        {
            // DefaultName is stored but never offered as the answer, whereas AutoCAD's dialog
            // starts with that name filled in.
            Filename = Editor.NextAnswer("\n" + Title + " (" + Extension + "): ") ?? "";
            return Filename == "" ? DialogResult.Cancel : DialogResult.OK;
        }

        public bool? ShowModal() => ShowDialog() == DialogResult.OK;
    }

    public class OpenFileDialog : FileDialog
    {
        [Flags]
        public enum OpenFileDialogFlags { SearchPath = 1, DefaultIsFolder = 2 }

        /// <summary>
        /// In both dialogs the dialog name and flags are dropped here, whereas AutoCAD's dialog
        /// acts on its flags, such as DefaultIsFolder treating the default name as a folder.
        /// </summary>
        public OpenFileDialog(string title, string defaultName, string extension, string dialogName, OpenFileDialogFlags flags)
            : base(title, defaultName, extension) { }
    }

    public class SaveFileDialog : FileDialog
    {
        [Flags]
        public enum SaveFileDialogFlags { DefaultIsFolder = 1, DoNotWarnIfFileExist = 2 }

        public SaveFileDialog(string title, string defaultName, string extension, string dialogName, SaveFileDialogFlags flags)
            : base(title, defaultName, extension) { }
    }
}

namespace Autodesk.AutoCAD.Windows.Data
{
    public class SystemVariable
    {
        private readonly string name;

        internal SystemVariable(string name) { this.name = name; }

        public object Value => ApplicationServices.Core.Application.GetSystemVariable(name);
    }

    public class SystemVariables
    {
        public SystemVariable this[string name] =>
            ApplicationServices.Core.Application.systemVariables.ContainsKey(name) ? new SystemVariable(name) : null;
    }

    public class UIBindings
    {
        public SystemVariables SystemVariables { get; } = new SystemVariables();
    }
}

namespace Autodesk.AutoCAD.Internal
{
    public enum ColorThemeEnum { kDark, kLight }

    // Feature permissions of the host's administrator controls: none granted here.
    public static class SecUtil
    {
        public static bool IsInternetConnectionAllowed() => false;

        public static bool HasCADManagerSubsetCmds() => false;

        public static bool IsCADManagerAllowed(string feature) => false;
    }
}

namespace Autodesk.AutoCAD.Ribbon
{
    using Autodesk.Windows;

    public class ContextualTabEventArgs : EventArgs
    {
        public ContextualTabEventArgs(IEnumerable<RibbonTab> displayedTabs) { DisplayedTabs = displayedTabs; }

        public IEnumerable<RibbonTab> DisplayedTabs { get; }
    }

    public class RibbonPaletteSet
    {
        public RibbonControl RibbonControl { get; } = new RibbonControl();

        /// <summary>
        /// None of these three events is ever raised in this stub, whereas AutoCAD raises them as
        /// workspaces load and unload and as contextual tabs appear.
        /// </summary>
        public event EventHandler WorkspaceLoaded;

        public event EventHandler WorkspaceUnloading;

        public event EventHandler<ContextualTabEventArgs> ContextualTabDisplayed;
    }

    // The host has no ribbon until one is set here.
    public static class RibbonServices
    {
        private static RibbonPaletteSet ribbonPaletteSet;

        public static event EventHandler RibbonPaletteSetCreated;

        public static RibbonPaletteSet RibbonPaletteSet
        {
            get => ribbonPaletteSet;
            set
            {
                ribbonPaletteSet = value;
                RibbonPaletteSetCreated?.Invoke(value, EventArgs.Empty);
            }
        }
    }
}

namespace Autodesk.Windows
{
    public enum RibbonItemSize { Standard, Large }

    public class RibbonItem
    {
        public string Id { get; set; }
        public string UID { get; set; }
        public string Text { get; set; }
        public bool ShowText { get; set; }
        public RibbonItemSize Size { get; set; }
        public object ToolTip { get; set; }
        public bool IsToolTipEnabled { get; set; }
        public ICommand CommandHandler { get; set; }
        public object CommandParameter { get; set; }

        // WPF values, not kept: the stand-in runs where WPF does not.
        public System.Windows.Controls.Orientation Orientation { set { } }

        public System.Windows.Data.Binding ImageBinding { set { } }

        public System.Windows.Data.Binding LargeImageBinding { set { } }
    }

    public class RibbonButton : RibbonItem { }

    public class ApplicationMenuItem : RibbonItem { }

    public class RibbonToolTip
    {
        public string Title { get; set; }
        public object Content { get; set; }
        public bool IsHelpEnabled { get; set; }
        public string Command { get; set; }
        public string HelpTopic { get; set; }
    }

    public class RibbonPanelSource
    {
        public ObservableCollection<RibbonItem> Items { get; } = new ObservableCollection<RibbonItem>();
    }

    public class RibbonPanel
    {
        public string Id { get; set; }
        public RibbonPanelSource Source { get; } = new RibbonPanelSource();
    }

    public class RibbonTab
    {
        private bool isActive;

        public string Id { get; set; }
        public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();

        public event EventHandler Activated;

        public bool IsActive
        {
            get => isActive;
            set
            {
                isActive = value;
                if (value)
                    Activated?.Invoke(this, EventArgs.Empty);
            }
        }

        public RibbonPanel FindPanel(string id) => Panels.FirstOrDefault(p => p.Id == id);
    }

    public class RibbonControl
    {
        public ObservableCollection<RibbonTab> Tabs { get; } = new ObservableCollection<RibbonTab>();
    }

    public class HelpButton
    {
        public ObservableCollection<RibbonItem> Items { get; } = new ObservableCollection<RibbonItem>();
    }

    // The help menu holds the host's About item when the plug-in loads.
    public static class ComponentManager
    {
        public static HelpButton HelpButton { get; } = new HelpButton { Items = { new ApplicationMenuItem { Id = "AcHelpAbout", Text = "About" } } };
    }
}
