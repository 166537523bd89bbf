/*
 * Lists the names of a type's public instance numeric properties, each with its first letter
 * lowered, for example "FlowRate" becomes "flowRate". Nullable numbers, bool and char are not
 * listed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Autodesk.Civil.IDDA.Data.Utils
{

    public static class PropertyExtensions
    {
        public static List<string> GetJsonifiedNumericPropertyNames<T>()
        {
            List<string> list = new List<string>();
            var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (var prop in properties)
            {
                var type = prop.PropertyType;

                // decimal is not primitive, so it is allowed explicitly; primitive non-numbers
                // such as bool, char and IntPtr are then removed by IsNumericType.
                if ((type.IsPrimitive || type == typeof(decimal)) && IsNumericType(type))
                {
                    list.Add(prop.Name.LowerFirstLetter());
                }
            }

            return list;
        }

        /// <summary>
        /// Null or empty names are returned as they are, so indexing the first character is never
        /// reached for them.
        /// </summary>
        private static string LowerFirstLetter(this string s) => string.IsNullOrEmpty(s) ? s : char.ToLower(s[0]) + s.Substring(1);

        private static bool IsNumericType(Type type) => type == typeof(byte) || type == typeof(sbyte)
                 || type == typeof(short) || type == typeof(ushort)
                 || type == typeof(int) || type == typeof(uint)
                 || type == typeof(long) || type == typeof(ulong)
                 || type == typeof(float) || type == typeof(double) || type == typeof(decimal);
    }

}
