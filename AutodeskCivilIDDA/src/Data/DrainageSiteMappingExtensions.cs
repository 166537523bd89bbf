/*
 * Copies by reflection, from source onto dest, every public property of T that is both readable
 * and writable; the declared T, not the runtime type, decides which properties are copied.
 */
using System.Linq;
using System.Reflection;

namespace Autodesk.Civil.IDDA.Data
{
    public static class DrainageSiteMappingExtensions
    {
        public static void CopyPropertiesTo<T>(this T source, T dest)
        {
            var plist = from prop in typeof(T).GetProperties() where prop.CanRead && prop.CanWrite select prop;

            foreach (var prop in plist)
            {
                prop.SetValue(dest, prop.GetValue(source, null), null);
            }
        }
    }
}
