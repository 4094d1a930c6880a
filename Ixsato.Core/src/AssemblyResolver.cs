using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Ixsato.Core.Helpers;

// ReSharper disable once CheckNamespace

namespace Ixsato.Core
{
    /// <summary>
    /// assembly resolver based on a list of folders
    /// </summary>
    public sealed class AssemblyResolver : IDisposable, IAssemblyResolver
    {
        /// <summary>
        /// Kept sorted and unique, so folders are probed in sorted order rather than the order they
        /// were added.
        /// </summary>
        private readonly SortedSet<string> _directoryPaths = new();

        /// <summary>
        /// ctor
        /// </summary>
        public AssemblyResolver()
        {
            // The static domain event holds this resolver until Dispose unsubscribes it.
            AppDomain.CurrentDomain.AssemblyResolve += _assemblyResolve;
        }

        /// <summary>
        /// folder paths to search for the assembly
        /// </summary>
        public string[] DirectoryPaths => _directoryPaths.ToArray();

        /// <summary>
        /// add a folder path to search for the assembly
        /// </summary>
        /// <param name="directoryPath"></param>
        public bool AddDirectoryPath(string directoryPath)
        {
            if (_directoryPaths.Contains(directoryPath))
            {
                return false;
            }

            // Checked again under the lock because another thread may add the same path after the
            // first check.
            lock (_directoryPaths)
            {
                if (_directoryPaths.Contains(directoryPath))
                {
                    return false;
                }

                _directoryPaths.Add(directoryPath);
                return true;
            }
        }

        /// <summary>
        /// remove a folder path to search for the assembly
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <returns></returns>
        public bool RemoveDirectoryPath(string directoryPath)
        {
            if (!_directoryPaths.Contains(directoryPath))
            {
                return false;
            }

            lock (_directoryPaths)
            {
                return _directoryPaths.Remove(directoryPath);
            }
        }

        /// <summary>
        /// remove this resolver from the domain resolver
        /// </summary>
        public void Dispose()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= _assemblyResolve;
        }

        private Assembly? _assemblyResolve(object sender, ResolveEventArgs args)
        {
            AssemblyName requestedAssemblyName = new(args.Name);
            // try if it's already loaded
            Assembly? loaded =
                Array.Find(AppDomain.CurrentDomain.GetAssemblies(),
                    a => AssemblyNameHelpers.AssemblyNameDefinitionIsEqual(requestedAssemblyName, a.GetName()));
            // Returning the loaded assembly avoids loading a second copy from disk.
            if (loaded != null)
            {
                return loaded;
            }

            // get a snapshot of the path list
            List<string> directoryPaths;
            lock (_directoryPaths)
            {
                // Probing runs on a copy, so folders added or removed meanwhile don't disturb the
                // loop.
                directoryPaths = _directoryPaths.ToList();
            }

            foreach (string folder in directoryPaths)
            {
                string dllName = requestedAssemblyName.Name + ".dll";

                // Satellite assemblies sit in a culture subfolder, e.g.
                // folder/de/App.resources.dll.
                string path =
                    // is this a MUI special "resources" case?
                    requestedAssemblyName.Name.EndsWith(".resources")
                        // ReSharper disable once AssignNullToNotNullAttribute
                        ? Path.Combine(folder, requestedAssemblyName.CultureName, dllName)
                        : Path.Combine(folder, dllName);

                // A same-named DLL whose name definition differs is skipped and the next folder is
                // tried.
                if (File.Exists(path) &&
                    AssemblyNameHelpers.AssemblyNameDefinitionIsEqual(requestedAssemblyName,
                        AssemblyName.GetAssemblyName(path)))
                {
                    // load it for real now
                    return Assembly.LoadFrom(path);
                }
            }

            // imcompatible DLL
            return null;
        }
    }
}
