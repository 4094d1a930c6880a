// Shared by the stand-ins for Vault Explorer and the Job Processor (the host programs): their command line
// ("--name value ...") and the loading of the extensions in the assemblies it names, as the hosts load them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Autodesk.Connectivity
{
    internal sealed class HostArguments
    {
        private readonly Dictionary<string, List<string>> options = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        public HostArguments(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (!args[i].StartsWith("--")) continue;
                if (!options.TryGetValue(args[i], out var values)) options[args[i]] = values = new List<string>();
                while (i + 1 < args.Length && !args[i + 1].StartsWith("--")) values.Add(args[++i]);
            }
        }

        public bool Has(string name) => options.ContainsKey(name);

        public List<string> Values(string name) => options.TryGetValue(name, out var v) ? v : new List<string>();

        public string Option(string name, string fallback = null) => options.TryGetValue(name, out var v) && v.Count > 0 ? v[0] : fallback;

        /// <summary>An instance of each class of type T in the assemblies named by --extension.</summary>
        public List<T> LoadExtensions<T>() =>
            Values("--extension").SelectMany(dll => LoadExtension(dll).GetTypes())
                .Where(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => (T)Activator.CreateInstance(t)).ToList();

        /// <summary>Loads an extension assembly; what it needs is found in its own folder, as the host does.</summary>
        private static Assembly LoadExtension(string dll)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(dll));
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string path = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
            return Assembly.LoadFrom(Path.GetFullPath(dll));
        }
    }
}
