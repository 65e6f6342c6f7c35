// Stand-in for the suite's platform (host): the application object that creates classes by
// interface or by name, and holds the settings the host loaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Welririx.Core
{
    /// <summary>System settings of the host.</summary>
    public class SysConfig
    {
        public SysConfig()
        {
            LogDestinationFile = Path.Combine(AppContext.BaseDirectory, "Welririx.log");
            LogMinSeverity = ResultSeverity.Info;
            GridMaxUnpaged = 500;
        }

        public string LogDestinationFile { get; set; }
        public ResultSeverity LogMinSeverity { get; set; }
        public int GridMaxUnpaged { get; set; }
    }

    /// <summary>The configuration sections the host loaded, by name (case-insensitive).</summary>
    public class ConfigContext
    {
        private readonly Dictionary<string, object> _sections = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public void SetConfig(string name, object config)
        {
            lock (_sections)
                _sections[name] = config;
        }

        public object GetConfig(string name)
        {
            lock (_sections)
                return _sections.TryGetValue(name, out var config) ? config : null;
        }
    }

    public static partial class ServerApplication
    {
        private static readonly object Sync = new object();
        private static bool _assembliesLoaded;

        public static SysConfig SysConfig { get; } = new SysConfig();

        public static ConfigContext ConfigContext { get; } = new ConfigContext();

        /// <summary>Creates the one loaded class that implements or extends T.</summary>
        public static T Resolve<T>()
        {
            var candidates = AllTypes().Where(t => typeof(T).IsAssignableFrom(t) && IsCreatable(t)).ToArray();
            if (candidates.Length != 1)
                throw new ApplicationException(string.Format("Expected one class implementing '{0}', found {1}.", typeof(T).FullName, candidates.Length));
            return (T)Activator.CreateInstance(candidates[0]);
        }

        /// <summary>Creates a class by its full (or assembly-qualified) name, as a T.</summary>
        public static T Resolve<T>(string typeName) where T : class
        {
            var type = FindType(typeName);
            if (type == null)
                throw new ApplicationException(string.Format("Unable to find the type '{0}'.", typeName));
            var instance = Activator.CreateInstance(type) as T;
            if (instance == null)
                throw new ApplicationException(string.Format("The type '{0}' is not a {1}.", typeName, typeof(T).FullName));
            return instance;
        }

        /// <summary>Finds a type by full name in the loaded assemblies.</summary>
        public static Type FindType(string typeName)
        {
            if (string.IsNullOrWhiteSpace(typeName))
                return null;
            typeName = typeName.Trim();
            var type = Type.GetType(typeName, false);
            if (type != null)
                return type;
            LoadAssemblies();
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName, false)).FirstOrDefault(t => t != null);
        }

        internal static IEnumerable<Type> AllTypes()
        {
            LoadAssemblies();
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && a.GetName().Name.StartsWith("Welririx", StringComparison.Ordinal))
                .SelectMany(a =>
                {
                    try { return a.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
                });
        }

        private static bool IsCreatable(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && type.GetConstructor(Type.EmptyTypes) != null;
        }

        /// <summary>Loads the suite's assemblies beside the program, so classes can be found by interface.</summary>
        private static void LoadAssemblies()
        {
            lock (Sync)
            {
                if (_assembliesLoaded)
                    return;
                _assembliesLoaded = true;
                var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name));
                foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "Welririx*.dll"))
                {
                    var name = Path.GetFileNameWithoutExtension(file);
                    if (!loaded.Contains(name))
                        Assembly.Load(new AssemblyName(name));
                }
            }
        }
    }
}
