// Stand-in for the CAD host's API: runtime classes, command and callback markers, loaded services, the plug-in loader.
using Autodesk.AutoCAD.ApplicationServices;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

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

namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();

        void Terminate();
    }

    [Flags]
    public enum CommandFlags { Modal = 0, Redraw = 1, NoPaperSpace = 2 }

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) : this(null, globalName, null, CommandFlags.Modal) { }

        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags) : this(groupName, globalName, null, flags) { }

        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags)
        {
            GroupName = groupName;
            GlobalName = globalName;
            LocalizedNameId = localizedNameId;
            Flags = flags;
        }

        public string GroupName { get; }
        public string GlobalName { get; }
        public string LocalizedNameId { get; }
        public CommandFlags Flags { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class JavaScriptCallbackAttribute : Attribute
    {
        public JavaScriptCallbackAttribute(string name) { Name = name; }

        public string Name { get; }
    }

    // Services loaded in the host, by name: the storm-water-control module is loaded.
    public class ServiceDictionary : Dictionary<string, object>
    {
        public bool Contains(string key) => ContainsKey(key);
    }

    public static class SystemObjects
    {
        public static ServiceDictionary ServiceDictionary { get; } = new ServiceDictionary { ["BelretecStormWaterControl130"] = new object() };
    }

    // What the host does with a loaded plug-in: Load starts its IExtensionApplication and registers its commands (run by
    // Document.SendStringToExecute) and its page callbacks (run by InvokeJavaScriptCallback as a page's call would).
    public static class ExtensionLoader
    {
        private static readonly List<Assembly> assemblies = new List<Assembly> { typeof(ExtensionLoader).Assembly };
        private static readonly Dictionary<(Document, Type), object> commandObjects = new Dictionary<(Document, Type), object>();

        public static void Load(Assembly assembly)
        {
            assemblies.Add(assembly);
            foreach (var type in TypesOf(assembly).Where(t => !t.IsAbstract && t.GetInterfaces().Contains(typeof(IExtensionApplication))))
                ((IExtensionApplication)Activator.CreateInstance(type)).Initialize();
        }

        // Types and methods whose signatures need WPF, which does not load here, are passed over.
        private static IEnumerable<Type> TypesOf(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private static IEnumerable<MethodInfo> MethodsOf(Type type)
        {
            try
            {
                return type.GetMethods();
            }
            catch (Exception e) when (e is TypeLoadException || e is FileNotFoundException)
            {
                return [];
            }
        }

        private static bool Marked<T>(MethodInfo method, Func<T, bool> match) where T : Attribute
        {
            try
            {
                return method.GetCustomAttribute<T>() is T attribute && match(attribute);
            }
            catch (Exception e) when (e is TypeLoadException || e is FileNotFoundException)
            {
                return false;
            }
        }

        private static MethodInfo Find<T>(Func<T, bool> match) where T : Attribute =>
            assemblies.SelectMany(TypesOf).SelectMany(MethodsOf).FirstOrDefault(m => Marked(m, match));

        internal static void RunCommand(Document document, string name)
        {
            name = name.TrimStart('_', '.');
            var method = Find<CommandMethodAttribute>(c => string.Equals(c.GlobalName, name, StringComparison.OrdinalIgnoreCase));
            if (method == null)
            {
                document.Editor.WriteMessage("\nUnknown command \"" + name.ToUpperInvariant() + "\".\n");
                return;
            }
            var key = (document, method.DeclaringType);
            if (!method.IsStatic && !commandObjects.ContainsKey(key))
                commandObjects[key] = Activator.CreateInstance(method.DeclaringType);
            Invoke(method, method.IsStatic ? null : commandObjects[key], []);
            document.OnCommandEnded(method.GetCustomAttribute<CommandMethodAttribute>().GlobalName);
        }

        // An asynchronous callback is waited for while the Windows Forms loop runs, so it can come back to this thread.
        public static string InvokeJavaScriptCallback(string name, string payload)
        {
            var method = Find<JavaScriptCallbackAttribute>(c => c.Name == name) ?? throw new MissingMethodException("No callback " + name);
            var result = Invoke(method, null, [payload]);
            if (result is Task<string> task)
            {
                while (!task.IsCompleted)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(1);
                }
                result = task.GetAwaiter().GetResult();
            }
            ApplicationServices.Core.Application.OnIdle();
            return (string)result;
        }

        private static object Invoke(MethodInfo method, object target, object[] arguments)
        {
            try
            {
                return method.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
