// Stand-in for the CAD host's API: an in-memory drawing database (ids, transactions, dictionaries, xrecords) kept in a JSON drawing file.
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead, ForWrite }
    public enum DxfCode { Text = 1, BinaryChunk = 310 }

    public struct Handle
    {
        public Handle(long value) { Value = value; }

        public long Value { get; }

        public override string ToString() => Value.ToString("X");
    }

    public struct ObjectId : IEquatable<ObjectId>
    {
        internal readonly long handle;

        internal ObjectId(Database database, long handle)
        {
            Database = database;
            this.handle = handle;
        }

        public static ObjectId Null => default;
        public Database Database { get; }
        public bool IsNull => Database == null;
        public bool IsValid => Database?.Find(this) != null;
        public bool IsErased => Database?.Find(this)?.IsErased ?? false;
        public RXClass ObjectClass => Database?.Find(this) is DBObject obj ? RXObject.GetClass(obj.GetType()) : null;

        public DBObject GetObject(OpenMode mode) =>
            (Database?.TransactionManager.TopTransaction ?? throw new InvalidOperationException("eNoActiveTransactions")).GetObject(this, mode);

        public bool Equals(ObjectId other) => Database == other.Database && handle == other.handle;

        public override bool Equals(object obj) => obj is ObjectId other && Equals(other);

        public override int GetHashCode() => handle.GetHashCode();

        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);

        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);

        public override string ToString() => "(" + handle + ")";
    }

    public class ObjectIdCollection : Collection<ObjectId>
    {
        public ObjectIdCollection() { }

        public ObjectIdCollection(IEnumerable<ObjectId> ids) : base(ids.ToList()) { }
    }

    public abstract class DBObject : RXObject
    {
        internal bool writeEnabled;

        [JsonIgnore] public ObjectId ObjectId { get; internal set; }
        [JsonIgnore] public Handle Handle => new Handle(ObjectId.handle);
        [JsonIgnore] public Database Database => ObjectId.Database;
        [JsonIgnore] public bool IsErased { get; internal set; }
        [JsonIgnore] public bool IsModified { get; internal set; }
        [JsonIgnore] public bool IsWriteEnabled => writeEnabled || ObjectId.IsNull;

        public void Erase()
        {
            AssertWriteEnabled();
            IsErased = true;
        }

        protected void AssertWriteEnabled()
        {
            if (!IsWriteEnabled)
                throw new InvalidOperationException("eNotOpenForWrite");
        }
    }

    public struct Extents3d
    {
        public Extents3d(Point3d minPoint, Point3d maxPoint)
        {
            MinPoint = minPoint;
            MaxPoint = maxPoint;
        }

        public Point3d MinPoint { get; }
        public Point3d MaxPoint { get; }
    }

    public abstract class Entity : DBObject
    {
        [JsonIgnore] public bool IsHighlighted { get; private set; }

        // The box around the points that place the entity in the drawing.
        [JsonIgnore]
        public Extents3d GeometricExtents
        {
            get
            {
                var points = GeometryPoints.ToList();
                if (points.Count == 0)
                    throw new InvalidOperationException("eInvalidExtents");
                return new Extents3d(new Point3d(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                    new Point3d(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z)));
            }
        }

        /// <summary>
        /// An entity type that does not override this has no points in this stub, so
        /// GeometricExtents throws eInvalidExtents for it, unlike AutoCAD, which computes extents
        /// from the entity's own geometry.
        /// </summary>
        protected virtual IEnumerable<Point3d> GeometryPoints => [];

        /// <summary>
        /// Highlight and Unhighlight only set the IsHighlighted flag in this stub, whereas AutoCAD
        /// redraws the entity highlighted on screen.
        /// </summary>
        public void Highlight() => IsHighlighted = true;

        public void Unhighlight() => IsHighlighted = false;
    }

    public class ViewTableRecord
    {
        public Point2d CenterPoint { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class DBDictionary : DBObject
    {
        [JsonProperty("entries")] private Dictionary<string, ObjectId> entries = new Dictionary<string, ObjectId>();

        public bool Contains(string key) => entries.ContainsKey(key);

        public ObjectId GetAt(string key) => entries.TryGetValue(key, out var id) ? id : throw new KeyNotFoundException(key);

        public ObjectId SetAt(string key, DBObject value)
        {
            AssertWriteEnabled();
            if (value.ObjectId.IsNull)
                Database.AddDBObject(value);
            if (entries.TryGetValue(key, out var old) && old != value.ObjectId && old.IsValid)
                Database.TransactionManager.TopTransaction?.GetObject(old, OpenMode.ForWrite).Erase();
            entries[key] = value.ObjectId;
            return value.ObjectId;
        }

        public ObjectId Remove(string key)
        {
            AssertWriteEnabled();
            var id = GetAt(key);
            entries.Remove(key);
            return id;
        }
    }

    public class Xrecord : DBObject
    {
        private ResultBuffer data;

        public ResultBuffer Data
        {
            get => data;
            set { AssertWriteEnabled(); data = value; }
        }
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            TypeCode = (short)typeCode;
            Value = value;
        }

        public short TypeCode { get; }
        public object Value { get; }
    }

    [JsonConverter(typeof(ResultBufferConverter))]
    public class ResultBuffer : IEnumerable<TypedValue>
    {
        private readonly List<TypedValue> values = new List<TypedValue>();

        public ResultBuffer(params TypedValue[] values) { this.values.AddRange(values); }

        public void Add(TypedValue value) => values.Add(value);

        public TypedValue[] AsArray() => values.ToArray();

        public IEnumerator<TypedValue> GetEnumerator() => values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // A result buffer is kept in the drawing file as [[code, value], ...]; binary chunks as base64.
    internal class ResultBufferConverter : JsonConverter<ResultBuffer>
    {
        public override void WriteJson(JsonWriter writer, ResultBuffer value, JsonSerializer serializer) =>
            new JArray(value.Select(v => new JArray(v.TypeCode, v.Value is byte[] bytes ? Convert.ToBase64String(bytes) : v.Value))).WriteTo(writer);

        public override ResultBuffer ReadJson(JsonReader reader, Type objectType, ResultBuffer existingValue, bool hasExistingValue, JsonSerializer serializer) =>
            reader.TokenType == JsonToken.Null ? null : new ResultBuffer(JArray.Load(reader).Select(item => new TypedValue((int)item[0], ValueOf((int)item[0], item[1]))).ToArray());

        private static object ValueOf(int code, JToken token) =>
            code >= 310 && code <= 319 ? Convert.FromBase64String((string)token)
            : code >= 40 && code <= 59 ? (double)token
            : code >= 60 && code <= 79 ? (short)token
            : code >= 90 && code <= 99 ? (int)token
            : (object)(string)token;
    }

    // An id is kept in the drawing file as the handle of its object (hex), or null.
    internal class ObjectIdConverter : JsonConverter<ObjectId>
    {
        private readonly Database database;

        public ObjectIdConverter(Database database) { this.database = database; }

        public override void WriteJson(JsonWriter writer, ObjectId value, JsonSerializer serializer) =>
            writer.WriteValue(value.IsNull ? null : new Handle(value.handle).ToString());

        public override ObjectId ReadJson(JsonReader reader, Type objectType, ObjectId existingValue, bool hasExistingValue, JsonSerializer serializer) =>
            reader.Value is string handle ? new ObjectId(database, Convert.ToInt64(handle, 16)) : ObjectId.Null;
    }

    // The drawing file names a stand-in class by its short name ("$type": "OutletDetailFlowControlWeir").
    internal class ShortNameBinder : DefaultSerializationBinder
    {
        public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            base.BindToName(serializedType, out assemblyName, out typeName);
            if (serializedType.Assembly == typeof(DBObject).Assembly)
                (assemblyName, typeName) = (null, serializedType.Name);
        }

        public override Type BindToType(string assemblyName, string typeName) =>
            assemblyName == null ? Database.TypeOf(typeName) : base.BindToType(assemblyName, typeName);
    }

    public class ObjectEventArgs : EventArgs
    {
        public ObjectEventArgs(DBObject dbObject) { DBObject = dbObject; }

        public DBObject DBObject { get; }
    }

    public class ObjectErasedEventArgs : ObjectEventArgs
    {
        public ObjectErasedEventArgs(DBObject dbObject, bool erased) : base(dbObject) { Erased = erased; }

        public bool Erased { get; }
    }

    // The drawing: an object table keyed by handle. SaveAs/Open keep it in a JSON file:
    // { "objects": [ { "type": "<class name>", "handle": "<hex>", <public properties by name> }, ... ] }
    public class Database
    {
        private const long NamedObjectsDictionaryHandle = 0xC;
        private readonly Dictionary<long, DBObject> objects = new Dictionary<long, DBObject>();
        private long nextHandle = 0x10;

        public Database()
        {
            TransactionManager = new TransactionManager(this);
            Serializer = JsonSerializer.Create(new JsonSerializerSettings
            {
                Converters = { new ObjectIdConverter(this), new StringEnumConverter() },
                ObjectCreationHandling = ObjectCreationHandling.Replace,
                TypeNameHandling = TypeNameHandling.Auto,
                SerializationBinder = new ShortNameBinder(),
            });
            Add(new DBDictionary(), NamedObjectsDictionaryHandle);
        }

        public TransactionManager TransactionManager { get; }
        public ObjectId NamedObjectsDictionaryId => new ObjectId(this, NamedObjectsDictionaryHandle);
        public string Filename { get; private set; } = "";

        internal JsonSerializer Serializer { get; }

        public event EventHandler<ObjectEventArgs> ObjectModified;

        public event EventHandler<ObjectErasedEventArgs> ObjectErased;

        public ObjectId AddDBObject(DBObject obj) => Add(obj, nextHandle++);

        private ObjectId Add(DBObject obj, long handle)
        {
            obj.ObjectId = new ObjectId(this, handle);
            objects[handle] = obj;
            nextHandle = Math.Max(nextHandle, handle + 1);
            return obj.ObjectId;
        }

        internal DBObject Find(ObjectId id) => id.Database == this && objects.TryGetValue(id.handle, out var obj) ? obj : null;

        internal void Remove(DBObject obj) => objects.Remove(obj.ObjectId.handle);

        internal IEnumerable<DBObject> Objects => objects.Values.Where(o => !o.IsErased);

        /// <summary>
        /// This is called only from the outermost Commit, so ObjectErased fires at commit time
        /// here, unlike AutoCAD, which raises it as soon as an object is erased or unerased; an
        /// erase undone by Abort raises nothing.
        /// </summary>
        internal void RaiseModified(DBObject obj)
        {
            if (obj.IsErased)
                ObjectErased?.Invoke(this, new ObjectErasedEventArgs(obj, true));
            else
                ObjectModified?.Invoke(this, new ObjectEventArgs(obj));
        }

        internal JObject Snapshot(DBObject obj) => JObject.FromObject(obj, Serializer);

        internal void Restore(DBObject obj, JObject state) => Serializer.Populate(state.CreateReader(), obj);

        public void SaveAs(string fileName)
        {
            var items = new JArray(Objects.OrderBy(o => o.ObjectId.handle).Select(o =>
            {
                var item = new JObject { ["type"] = o.GetType().Name, ["handle"] = o.Handle.ToString() };
                item.Merge(Snapshot(o));
                return item;
            }));
            File.WriteAllText(fileName, new JObject { ["objects"] = items }.ToString());
            Filename = fileName;
        }

        public static Database Open(string fileName)
        {
            var db = new Database { Filename = fileName };
            db.Load(JObject.Parse(File.ReadAllText(fileName)));
            return db;
        }

        private void Load(JObject drawing)
        {
            foreach (JObject item in (drawing["objects"] ?? new JArray()).OrderBy(item => item["handle"] == null))
            {
                var obj = (DBObject)Activator.CreateInstance(TypeOf((string)item["type"]));
                Restore(obj, item);
                Add(obj, item["handle"] is JToken handle ? Convert.ToInt64((string)handle, 16) : nextHandle);
            }
        }

        internal static Type TypeOf(string name) =>
            typeof(DBObject).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && !t.IsAbstract)
            ?? throw new InvalidDataException("Unknown object type in drawing: " + name);
    }

    public class TransactionManager
    {
        private readonly Database database;
        internal readonly List<Transaction> transactions = new List<Transaction>();

        internal TransactionManager(Database database) { this.database = database; }

        public Transaction TopTransaction => transactions.LastOrDefault();
        public int NumberOfActiveTransactions => transactions.Count;

        public Transaction StartTransaction()
        {
            var transaction = new Transaction(database, this);
            transactions.Add(transaction);
            return transaction;
        }
    }

    // Objects opened for write keep their state from before; Abort (or Dispose without Commit) puts it back and drops
    // the objects the transaction added. The outermost Commit raises ObjectModified/ObjectErased for what was written,
    // while it is still the top transaction.
    public class Transaction : IDisposable
    {
        private readonly Database database;
        private readonly TransactionManager manager;
        private readonly Dictionary<DBObject, (JObject state, bool erased)> written = new Dictionary<DBObject, (JObject, bool)>();
        private readonly List<DBObject> added = new List<DBObject>();
        private bool ended;

        internal Transaction(Database database, TransactionManager manager)
        {
            this.database = database;
            this.manager = manager;
        }

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);

        /// <summary>
        /// Failures here and elsewhere in this stub throw .NET exceptions
        /// (InvalidOperationException, ArgumentException, KeyNotFoundException) whose message is
        /// the status name, unlike AutoCAD, which throws Autodesk.AutoCAD.Runtime.Exception
        /// carrying an ErrorStatus.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            if (ended)
                throw new InvalidOperationException("eTransactionEnded");
            var obj = database.Find(id) ?? throw new ArgumentException(id.IsNull ? "eNullObjectId" : "eUnknownHandle");
            if (obj.IsErased && !openErased)
                throw new InvalidOperationException("eWasErased");
            if (mode == OpenMode.ForWrite && !written.ContainsKey(obj) && !added.Contains(obj))
            {
                written[obj] = (database.Snapshot(obj), obj.IsErased);
                obj.writeEnabled = obj.IsModified = true;
            }
            return obj;
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (!add)
                return;
            if (obj.ObjectId.IsNull)
                database.AddDBObject(obj);
            added.Add(obj);
            obj.writeEnabled = true;
        }

        public void Commit()
        {
            if (!ended && manager.transactions.Count == 1)
                foreach (var obj in written.Keys.Concat(added).ToList())
                    database.RaiseModified(obj);
            End();
            var outer = manager.TopTransaction;
            if (outer != null)
            {
                foreach (var entry in written.Where(entry => !outer.written.ContainsKey(entry.Key)))
                    outer.written[entry.Key] = entry.Value;
                outer.added.AddRange(added);
                return;
            }
            Close();
        }

        public void Abort()
        {
            End();
            foreach (var entry in written)
            {
                database.Restore(entry.Key, entry.Value.state);
                entry.Key.IsErased = entry.Value.erased;
            }
            foreach (var obj in added)
                database.Remove(obj);
            Close();
        }

        public void Dispose()
        {
            if (!ended)
                Abort();
        }

        private void End()
        {
            if (ended)
                throw new InvalidOperationException("eTransactionEnded");
            ended = true;
            manager.transactions.Remove(this);
        }

        private void Close()
        {
            foreach (var obj in written.Keys.Concat(added))
                obj.writeEnabled = obj.IsModified = false;
        }
    }

    public class HostApplicationServices
    {
        private static Database workingDatabase;

        public static HostApplicationServices Current { get; } = new HostApplicationServices();

        public static Database WorkingDatabase
        {
            // On first read this creates an empty in-memory drawing, whereas AutoCAD returns the
            // database of the drawing that is current in the session.
            get => workingDatabase ??= new Database();
            set => workingDatabase = value;
        }

        // Registry roots of the host's settings, under HKEY_CURRENT_USER and HKEY_LOCAL_MACHINE.
        public string UserRegistryProductRootKey => @"Software\CadHost\R1.0";
        public string MachineRegistryProductRootKey => @"Software\CadHost\R1.0";
        public string releaseMarketVersion => "2026";
    }
}
