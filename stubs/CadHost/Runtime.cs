// Stand-in for the CAD host's API: runtime classes, command and callback markers, loaded services.
namespace Autodesk.AutoCAD.Runtime
{
    public class RXObject
    {
        public static RXClass GetClass(Type type) => RXClass.Of(type);
    }

    // One instance per type, so ids' classes compare with ==; derivation follows the CLR types.
    public class RXClass
    {
        private static readonly Dictionary<Type, RXClass> classes = new Dictionary<Type, RXClass>();
        private readonly Type type;

        private RXClass(Type type) { this.type = type; }

        public string Name => type.Name;

        internal static RXClass Of(Type type)
        {
            lock (classes)
                return classes.TryGetValue(type, out var rxClass) ? rxClass : classes[type] = new RXClass(type);
        }

        public bool IsDerivedFrom(RXClass other) => other.type.IsAssignableFrom(type);
    }
}
