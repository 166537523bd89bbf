/*
 * Base analysis-model record that pairs a drawing ObjectId with the guid and name written to JSON.
 * The constructor stores the id and derives guid straight away. A null id gets a fresh random
 * Guid. Otherwise guid is the entity's handle text, so it stays the same for the same drawing
 * object. readFromDatabase copies the entity name later. Both reads open the object through
 * ObjectId.GetObject. GetConnectedElements returns an empty collection unless a subclass overrides
 * it.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.API.Data.AnalysisModel
{
    public class BaseModel
    {
        public string guid { get; set; } = string.Empty;

        public string name { get; set; } = string.Empty;

        /// <summary>
        /// Left out of JSON output, so serialized elements are identified only by guid and name.
        /// </summary>
        [JsonIgnore]
        public ObjectId oid { get; set; } = ObjectId.Null;

        public BaseModel(ObjectId oidObject)
        {
            oid = oidObject;
            assignGuid();
        }

        public void assignGuid()
        {
            if (oid == ObjectId.Null)
            {
                guid = Guid.NewGuid().ToString();
                return;
            }

            Autodesk.Civil.DatabaseServices.Entity? entity = oid.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity;
            if (entity != null)
            {
                // If the object is not a Civil entity, guid is left unchanged, which is empty on
                // first construction.
                guid = entity.Handle.ToString();
            }
        }

        public virtual void readFromDatabase()
        {
            Autodesk.Civil.DatabaseServices.Entity? entity = oid.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Entity;
            if (entity != null)
            {
                name = entity.Name;
            }
        }

        public virtual ObjectIdCollection GetConnectedElements()
        {
            return new ObjectIdCollection();
        }
    }
}
