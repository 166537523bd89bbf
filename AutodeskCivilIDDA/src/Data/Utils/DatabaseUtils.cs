/*
 * Reads one attribute by id from an entity and returns its boxed value. It throws
 * InvalidDataException when the entity reports that it cannot supply the attribute.
 */
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Runtime;

namespace Autodesk.Civil.IDDA.Data.Utils
{
    public static class DatabaseUtils
    {
        public static object GetAttribute(Entity entity, uint attrId)
        {
            CivilAttribute attr = new CivilAttribute(attrId);
            if(!entity.GetAttribute(attr))
                throw new System.IO.InvalidDataException();

            return attr.Value;
        }
    }
}
