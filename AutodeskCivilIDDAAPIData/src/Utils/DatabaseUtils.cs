/*
 * Keeps JSON data in the drawing's Named Objects Dictionary. Saving serializes an object to JSON
 * with type names, wraps that string with DataContractSerializer and splits the bytes into binary
 * chunks of an Xrecord. Loading joins the chunks, reads the string back and deserializes it
 * through a binder that rewrites names from the DrainageIntegrationData assembly and rejects types
 * outside an allow-list. The analysis-criteria pair opens its own transaction. The generic save,
 * load and delete use the shared static transaction, which WithTransactionVoid, WithTransaction
 * and WithTransactionReturn open, commit or abort around the caller's work.
 */
using Newtonsoft.Json;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Runtime.Serialization;
using Autodesk.Civil.IDDA.API.Data.AnalysisCriteria;

namespace Autodesk.Civil.IDDA.API.Data.Utils
{
    using AnalysisCriteria = Autodesk.Civil.IDDA.API.Data.AnalysisCriteria.AnalysisCriteria;
    /// <summary>
    /// Thrown by both save methods for any failure, so callers catch a single type. The JSON error
    /// text is appended in both; other errors' text is appended only in SaveDataToNod.
    /// </summary>
    public class NodException : System.Exception
    {
        public NodException(string message) : base(message)
        {

        }
    }
    public static class DatabaseUtils
    {
        /// <summary>
        /// Recursive allow-list. Arrays are judged by their element type, and generics by every
        /// type argument and then by their definition, which passes if it is Nullable&lt;&gt; or
        /// comes from System.Collections.Generic or System.Collections.ObjectModel. Example:
        /// List&lt;Dictionary&lt;string,int&gt;&gt; checks Dictionary&lt;string,int&gt;, then
        /// string and int, then accepts both definitions by namespace. Any other generic definition
        /// falls through to the final test, where only its assembly can admit it.
        /// </summary>
        private static bool IsAllowedType(Type t)
        {
            if (t.IsArray)
                return IsAllowedType(t.GetElementType());
            if (t.IsGenericType)
            {
                foreach (Type arg in t.GetGenericArguments())
                {
                    if (!IsAllowedType(arg))
                        return false;
                }
                t = t.GetGenericTypeDefinition();
                if (t.Namespace == "System.Collections.Generic" || t.Namespace == "System.Collections.ObjectModel" || t == typeof(Nullable<>))
                    return true;
            }
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(Guid)
                || t.Assembly == typeof(DatabaseUtils).Assembly || t.Assembly.GetName().Name == "DrainageAnalysisAPIData";
        }

        /// <summary>
        /// Throws JsonSerializationException, so a rejected type reaches callers as a Json.NET
        /// error during deserialization.
        /// </summary>
        private static Type EnsureAllowedType(Type t)
        {
            if (!IsAllowedType(t))
                throw new JsonSerializationException("Type not permitted in stored data: " + t.FullName);
            return t;
        }

        public class IDDADataSerializationBinder : ISerializationBinder {
            private readonly DefaultSerializationBinder defaultBinder = new DefaultSerializationBinder();

            /// <summary>
            /// Writing is unchanged; only reading is redirected.
            /// </summary>
            void ISerializationBinder.BindToName(Type serializedType, out string assemblyName, out string typeName){
                defaultBinder.BindToName(serializedType, out assemblyName, out typeName);
            }

            Type ISerializationBinder.BindToType(string assemblyName, string typeName){
                if (assemblyName == "DrainageIntegrationData"){
                    // Rewrites every occurrence, so A.Data.AnalysisCriteria.B becomes
                    // A.API.Data.RainfallManagement.B in assembly DrainageAnalysisAPIData. If that
                    // type does not load, GetType returns null and the original names go to the
                    // default binder.
                    Type t = Type.GetType(typeName.Replace(".Data.",".API.Data.").Replace("AnalysisCriteria","RainfallManagement") + ", DrainageAnalysisAPIData");
                    if(t != null){
                      return EnsureAllowedType(t);
                    }
                }
                // Every type this binder returns, rewritten or not, has passed the allow-list.
                return EnsureAllowedType(defaultBinder.BindToType(assemblyName, typeName));
            }
        }

        public class AnalysisCritertiaDataSerializationBinder : ISerializationBinder {
            private readonly DefaultSerializationBinder defaultBinder = new DefaultSerializationBinder();

            void ISerializationBinder.BindToName(Type serializedType, out string assemblyName, out string typeName){
                defaultBinder.BindToName(serializedType, out assemblyName, out typeName);
            }

            Type ISerializationBinder.BindToType(string assemblyName, string typeName){
                if (assemblyName == "DrainageIntegrationData"){
                    // Unlike IDDADataSerializationBinder, this keeps the AnalysisCriteria segment;
                    // only .Data. becomes .API.Data.
                    Type t = Type.GetType(typeName.Replace(".Data.", ".API.Data.") + ", DrainageAnalysisAPIData");
                    if(t != null){
                      return EnsureAllowedType(t);
                    }
                }
                return EnsureAllowedType(defaultBinder.BindToType(assemblyName, typeName));
            }
        }

        /// <summary>
        /// Shared by the generic NOD methods. It is non-null only while an outermost
        /// WithTransaction call runs, and nested calls reuse it instead of opening another.
        /// </summary>
        private static Transaction transaction;
        
        /*********************************************************************
            AnalysisCriteria data in NOD methods
         ********************************************************************/
        public static string kAnalysisCriteriaKey
        {
            // This is the NOD key under which the analysis criteria are written and read.
            get {
                return "BELRETEC_IDDA_Analysis_Criteria"; 
            }
        }
        
        public static AnalysisCriteria LoadAnalysisCriteriaFromNod()
        {
            // This local transaction hides the static field, so the read works with or without an
            // open WithTransaction scope. It is disposed without Commit, which is enough for
            // reading.
            using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var nod = (DBDictionary)transaction.GetObject(HostApplicationServices.WorkingDatabase.NamedObjectsDictionaryId, OpenMode.ForRead, false);
                if (nod == null)
                    return null;

                if (nod.Contains(kAnalysisCriteriaKey))
                {
                    ObjectId id = nod.GetAt(kAnalysisCriteriaKey);

                    var xr = (Xrecord)transaction.GetObject(id, OpenMode.ForRead, false);
                    if (xr == null)
                        return null;

                    JsonSerializerSettings settings = new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.All,
                        Formatting = Formatting.Indented,
                        TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
                        SerializationBinder = new AnalysisCritertiaDataSerializationBinder()
                    };

                    // Two stored layouts are accepted, told apart by the first entry only. A
                    // string value is taken as the JSON itself; anything else is read as the
                    // binary chunks SaveAnalysisCriteriaToNod writes.
                    if (xr.Data.AsArray()[0].Value.GetType().Name == "String")
                    {
                        return JsonConvert.DeserializeObject<AnalysisCriteria>(xr.Data.AsArray()[0].Value.ToString() ?? "", settings);
                    }
                    else
                    {
                        // BinaryWriter.Write(byte[]) adds no length prefix, so joining the chunks
                        // in order restores the exact DataContractSerializer output.
                        MemoryStream ms = new MemoryStream();
                        BinaryWriter writer = new BinaryWriter(ms);
                        var rbEnumerator = xr.Data.GetEnumerator();
                        while (rbEnumerator.MoveNext())
                        {
                            var typedValue = rbEnumerator.Current;
                            writer.Write((byte[])typedValue.Value);
                        }

                        // Typed as string to match the save side, which serialized the JSON string
                        // itself.
                        DataContractSerializer ser = new DataContractSerializer(typeof(string));
                        // The stream must be rewound after writing, otherwise ReadObject would
                        // start at its end.
                        ms.Position = 0;

                        return JsonConvert.DeserializeObject<AnalysisCriteria>(ser.ReadObject(ms) as string ?? "", settings);
                    }
                }

                return null;
            }

        }

        /// <summary>
        /// Rewinds the source first, since WriteObject leaves it at the end, then cuts it into
        /// chunks of at most 127 bytes. A 300-byte stream gives chunks of 127, 127 and 46, and an
        /// empty stream adds nothing.
        /// </summary>
        private static void StreamToResultsBuffer(Stream source, ref ResultBuffer buffer)
        {
            BinaryReader reader = new BinaryReader(source);
            reader.BaseStream.Position = 0;
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                if (reader.BaseStream.Length - reader.BaseStream.Position > 127)
                {
                    buffer.Add(new TypedValue((int)DxfCode.BinaryChunk, reader.ReadBytes(127)));
                }
                else
                {
                    buffer.Add(new TypedValue((int)DxfCode.BinaryChunk, reader.ReadBytes((int)(reader.BaseStream.Length - reader.BaseStream.Position))));
                }
            }
        }
        
     
       
        /// <summary>
        /// Writes with type names but no binder, so the names are stored as the default binder
        /// produces them, and SetAt replaces any existing entry under the key. JSON errors and all
        /// other failures become NodException, and the transaction is committed only if every step
        /// succeeds.
        /// </summary>
        public static void SaveAnalysisCriteriaToNod(Database db, AnalysisCriteria analysisCriteria)
        {
            try
            {
                using(Transaction transaction = db.TransactionManager.StartTransaction())
                {
                  var nod = (DBDictionary)transaction.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite, false);

                  JsonSerializerSettings settings = new JsonSerializerSettings
                  {
                      TypeNameHandling = TypeNameHandling.All,
                      Formatting = Newtonsoft.Json.Formatting.Indented
                  };

                  string jsonData = JsonConvert.SerializeObject(analysisCriteria, settings);

                  DataContractSerializer ser = new DataContractSerializer(jsonData.GetType());
                  MemoryStream ms = new MemoryStream();

                  ser.WriteObject(ms, jsonData);

                  ResultBuffer rb = new ResultBuffer();
                  StreamToResultsBuffer(ms, ref rb);

                  Xrecord xr = new Xrecord();
                  xr.Data = rb;

                  nod.SetAt(kAnalysisCriteriaKey, xr);

                  // Registers the new Xrecord with the transaction so the commit keeps it
                  // alongside the dictionary entry that SetAt made.
                  transaction.AddNewlyCreatedDBObject(xr, true);

                  transaction.Commit();
                }
            }
            catch(JsonException jsException)
            {
                throw new NodException("Unable to serialize data: " + jsException.Message);
            }
            catch (Exception)
            {
                throw new NodException("Unable to save data.");
            }
        }

        /*********************************************************************
            Generic data in NOD methods
         ********************************************************************/
        public static void WithTransactionVoid(Action work){
            // Only the outermost call opens and commits; nested calls run inside it, so an
            // exception anywhere aborts the whole outer transaction. The finally block clears the
            // field so the next outermost call starts a fresh transaction.
            if (transaction == null){
                transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
                try{
                    work();
                    transaction.Commit();
                }
                catch{
                    transaction?.Abort();
                    throw;
                }
                finally{
                    transaction?.Dispose();
                    transaction = null;
                }
            }else{
              work();
            }
        }
      
        public static T WithTransaction<T>(Func<T> work){
          // The null check runs after an outermost transaction has already committed, so the
          // changes stay even when this throws. For a non-nullable value-type T the check never
          // fails.
          T ret = WithTransactionReturn<T>(work);
          if(ret != null){
            return ret;
          }else{
            throw new InvalidOperationException("Return value is null");
          }
        }

        public static T WithTransactionReturn<T>(Func<T> work){
            // Uses the same scoping as WithTransactionVoid and returns the work's result,
            // including null.
            if (transaction == null){
                transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
                try{
                    T ret = work();
                    transaction.Commit();
                    return ret;
                }
                catch{
                    transaction?.Abort();
                    throw;
                }
                finally{
                    transaction?.Dispose();
                    transaction = null;
                }
            }else{
              return work();
            }
        }
      
        public static void SaveDataToNod(object data, string key)
        {
            // Outside a WithTransaction scope this throws before the try, so the message is not
            // wrapped again.
            if (transaction == null)
            {
                throw new Data.Utils.NodException("Transaction not set.");
            }

            // Nothing is committed here. The change lands when the enclosing scope commits, and a
            // NodException escaping that scope aborts it.
            try
            {
                var nod = (DBDictionary)transaction.GetObject(HostApplicationServices.WorkingDatabase.NamedObjectsDictionaryId, OpenMode.ForWrite, false);

                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.All,
                    Formatting = Formatting.Indented
                };

                string jsonData = JsonConvert.SerializeObject(data, settings);

                DataContractSerializer ser = new DataContractSerializer(jsonData.GetType());
                MemoryStream ms = new MemoryStream();

                ser.WriteObject(ms, jsonData);

                ResultBuffer rb = new ResultBuffer();
                StreamToResultsBuffer(ms, ref rb);

                Xrecord xr = new Xrecord();
                xr.Data = rb;

                nod.SetAt(key, xr);

                transaction.AddNewlyCreatedDBObject(xr, true);
            }
            catch (JsonException jsException)
            {
                throw new NodException("Unable to serialize data: " + jsException.Message);
            }
            catch (Exception ex)
            {
                throw new NodException("Unable to save data: " + ex.Message);
            }
        }

        public static T LoadDataFromNod<T>(string key)
        {
            // The result is default(T) outside a scope, or when the key or record is missing, so
            // callers cannot tell absent data from a missing scope.
            if (transaction == null)
            {
                return default(T);
            }

            var nod = (DBDictionary)transaction.GetObject(HostApplicationServices.WorkingDatabase.NamedObjectsDictionaryId, OpenMode.ForRead, false);
            if (nod == null)
                return default(T);

            if (nod.Contains(key))
            {
                ObjectId id = nod.GetAt(key);

                var xr = (Xrecord)transaction.GetObject(id, OpenMode.ForRead, false);
                if (xr == null)
                    return default(T);

                // IDDADataSerializationBinder applies the name rewrite and the allow-list to every
                // $type in the JSON.
                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.All,
                    Formatting = Formatting.Indented,
                    TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
                    SerializationBinder = new IDDADataSerializationBinder()
                };

                // Unlike LoadAnalysisCriteriaFromNod, this casts every entry to byte[], so only
                // the chunked layout is read.
                MemoryStream ms = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(ms);
                var rbEnumerator = xr.Data.GetEnumerator();
                while (rbEnumerator.MoveNext())
                {
                    var typedValue = rbEnumerator.Current;
                    writer.Write((byte[])typedValue.Value);
                }

                DataContractSerializer ser = new DataContractSerializer(typeof(string));
                ms.Position = 0;

                return JsonConvert.DeserializeObject<T>((ser.ReadObject(ms) as string ?? ""), settings);
            }

            return default(T);
        }
        public static bool DeleteDataInNod(string key)
        {
            // Returns false outside a scope or when Remove throws. True means the removal is
            // staged in the outer transaction and applied when it commits.
            if (transaction == null)
            {
                return false;
            }

            try
            {

                var nod = (DBDictionary)transaction.GetObject(HostApplicationServices.WorkingDatabase.NamedObjectsDictionaryId, OpenMode.ForWrite, false);
                nod.Remove(key);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

    }

}
