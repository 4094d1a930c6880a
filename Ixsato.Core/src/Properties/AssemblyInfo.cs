using Ixsato.Core;
using Ixsato.Core.ServiceManagers.Attributes;

// The assembly resolver is a service of the default service manager: a singleton built on first
// use, so ServiceManager.GetService<IAssemblyResolver>() returns the one AssemblyResolver.
[assembly: ExportService(typeof(IAssemblyResolver), typeof(AssemblyResolver))]
