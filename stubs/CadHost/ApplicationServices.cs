// Stand-in for the CAD host's API: the application, its documents (one drawing database each) and their events.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        private static int unnamed;
        private readonly string name;

        internal Document(Database database)
        {
            Database = database;
            name = "Drawing" + ++unnamed + ".dwg";
        }

        public Database Database { get; }

        public string Name => IsNamedDrawing ? Database.Filename : name;

        public bool IsNamedDrawing => Database.Filename != "";

        public int LockCount { get; internal set; }

        public DocumentLock LockDocument() => new DocumentLock(this);
    }

    public class DocumentLock : IDisposable
    {
        private Document document;

        internal DocumentLock(Document document)
        {
            this.document = document;
            document.LockCount++;
        }

        public void Dispose()
        {
            if (document != null)
                document.LockCount--;
            document = null;
        }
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
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }
}
