// Stand-in for the CAD host's API: the application, its system variables, its documents (one drawing database each) and their events.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows.Data;
using System.Text;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        private static int unnamed;
        private readonly string name;
        private readonly StringBuilder commandLine = new StringBuilder();

        internal Document(Database database)
        {
            Database = database;
            Editor = new Editor(database);
            name = "Drawing" + ++unnamed + ".dwg";
        }

        public Database Database { get; }
        public Editor Editor { get; }
        public string Name => IsNamedDrawing ? Database.Filename : name;
        public bool IsNamedDrawing => Database.Filename != "";

        public event EventHandler<CommandEventArgs> CommandEnded;

        /// <summary>
        /// No lock is taken here, and disposing the returned DocumentLock does nothing, unlike
        /// AutoCAD, where the document stays locked until that object is disposed.
        /// </summary>
        public DocumentLock LockDocument() => new DocumentLock();

        // Typed on the command line: Enter, a line end or a space runs the command named before it.
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            // Each command runs at once, inside this call, and activate, wrapUpInactiveDoc and
            // echoCommand are ignored, unlike AutoCAD, which queues the string and runs it only
            // after the calling code has handed control back to the host. Text after the last
            // separator stays in commandLine and is joined to the next call.
            foreach (var c in command)
            {
                if (c != '\r' && c != '\n' && c != ' ')
                {
                    commandLine.Append(c);
                    continue;
                }
                var name = commandLine.ToString();
                commandLine.Clear();
                if (name != "")
                    ExtensionLoader.RunCommand(this, name);
            }
        }

        internal void OnCommandEnded(string globalCommandName)
        {
            CommandEnded?.Invoke(this, new CommandEventArgs(globalCommandName));
            Core.Application.OnIdle();
        }
    }

    // The host's property editors that the plug-in starts on the selected object (the implied selection): each line typed
    // as "Name=value" sets that property, until an empty line; then the edit is committed.
    internal static class PropertyEditors
    {
        [CommandMethod("EditPipeProperties")] public static void Pipe() => Edit();
        [CommandMethod("EditStructureProperties")] public static void Structure() => Edit();
        [CommandMethod("EditChannelProperties")] public static void Channel() => Edit();
        [CommandMethod("EditCatchmentAreaProperties")] public static void Catchment() => Edit();
        [CommandMethod("EditPondProperties")] public static void Pond() => Edit();
        [CommandMethod("EditUndergroundStorageProperties")] public static void UndergroundStorage() => Edit();

        private static void Edit()
        {
            var document = Core.Application.DocumentManager.MdiActiveDocument;
            if (document.Editor.SelectImplied().Value?.GetObjectIds().FirstOrDefault() is not ObjectId id || id.IsNull)
                return;
            using var transaction = document.Database.TransactionManager.StartTransaction();
            var obj = transaction.GetObject(id, OpenMode.ForWrite);
            for (string line; (line = Editor.NextAnswer("\nProperty=value: ")) is { Length: > 0 };)
            {
                var property = obj.GetType().GetProperty(line.Split('=')[0].Trim());
                property.SetValue(obj, Convert.ChangeType(line.Substring(line.IndexOf('=') + 1).Trim(), property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
            }
            transaction.Commit();
        }
    }

    public class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(string globalCommandName) { GlobalCommandName = globalCommandName; }

        public string GlobalCommandName { get; }
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document) { Document = document; }

        public Document Document { get; }
    }

    // Open/Add make the new document the active one; its database becomes the working database.
    public class DocumentCollection : IEnumerable<Document>
    {
        private readonly List<Document> documents = new List<Document>();
        private Document active;

        public event EventHandler<DocumentCollectionEventArgs> DocumentBecameCurrent;

        public event EventHandler<DocumentCollectionEventArgs> DocumentToBeDeactivated;

        public event EventHandler<DocumentCollectionEventArgs> DocumentToBeDestroyed;

        public int Count => documents.Count;

        public Document MdiActiveDocument
        {
            get => active;
            set
            {
                if (value == active)
                    return;
                if (active != null)
                    DocumentToBeDeactivated?.Invoke(this, new DocumentCollectionEventArgs(active));
                active = value;
                HostApplicationServices.WorkingDatabase = value?.Database;
                if (value != null)
                    DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(value));
            }
        }

        public Document CurrentDocument => active;

        public Document Add(Database database)
        {
            var document = new Document(database);
            documents.Add(document);
            MdiActiveDocument = document;
            return document;
        }

        public Document Open(string fileName) => Add(Database.Open(fileName));

        public void Close(Document document)
        {
            DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(document));
            documents.Remove(document);
            if (active == document)
                MdiActiveDocument = documents.LastOrDefault();
        }

        public IEnumerator<Document> GetEnumerator() => documents.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;
        public static UIBindings UIBindings { get; } = new UIBindings();

        // The help window is not rebuilt: the last address asked for is kept.
        public static string LastHelpUrl { get; private set; }

        public static void InvokeHelp(string url)
        {
            LastHelpUrl = url;
            Console.WriteLine("Help: " + url);
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        // System variables keep the type the host gives them; a value set is converted to it.
        internal static readonly Dictionary<string, object> systemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["QAFLAGS"] = 0,
            ["COLORTHEME"] = (short)0,
            ["CPROFILE"] = "<<Unnamed Profile>>",
        };

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static event EventHandler Idle;

        /// <summary>
        /// Only the three names set in systemVariables are known, so any other system variable
        /// throws here, though AutoCAD has many more. Names match in any letter case, as in
        /// AutoCAD.
        /// </summary>
        public static object GetSystemVariable(string name) =>
            systemVariables.TryGetValue(name, out var value) ? value : throw new ArgumentException("eInvalidInput: " + name);

        public static void SetSystemVariable(string name, object value) =>
            systemVariables[name] = Convert.ChangeType(value, GetSystemVariable(name).GetType());

        internal static void OnIdle() => Idle?.Invoke(null, EventArgs.Empty);
    }
}
