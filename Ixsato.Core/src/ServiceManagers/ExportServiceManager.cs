/*
 * Registers services declared through assembly-level ExportServiceAttribute entries, scanning
 * assemblies on request, across the whole AppDomain, or automatically as new assemblies load. Each
 * assembly is recorded as a provider before its attributes are read, so a later call for the same
 * assembly returns at once.
 */
using System.Reflection;
using Ixsato.Core.Attributes;
using Ixsato.Core.ServiceManagers.Attributes;
using System.Linq;
using Ixsato.Core.Extensions;

namespace Ixsato.Core.ServiceManagers;

public class ExportServiceManager : ServiceManager
{
    private readonly List<Assembly> _customProviders = [];
    
    private bool _autoCheckNewAssemblies;

    public bool AutoCheckNewAssemblies
    {
        get => _autoCheckNewAssemblies;
        set
        {
            // Skipping unchanged values keeps the AssemblyLoad handler from being attached twice
            // or detached when it was never attached.
            if (value == _autoCheckNewAssemblies)
                return;
            _autoCheckNewAssemblies = value;
            if (value)
                AppDomain.CurrentDomain.AssemblyLoad += _onCurrentDomainAssemblyLoad;
            else
                AppDomain.CurrentDomain.AssemblyLoad -= _onCurrentDomainAssemblyLoad;
        }
    }

    public void LoadFromAppDomain()
    {
        // Enumerates a copy of the loaded-assembly list; assemblies loaded afterwards are picked
        // up only when AutoCheckNewAssemblies is on.
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().ToArray())
        {
            LoadFromAssembly(assembly);
        }
    }

    public void LoadFromAssembly(Assembly assembly)
    {
        // Any other failure while inspecting the assembly is silently ignored.
        try
        {
            if (HasAssemblyProvider(assembly))
                return;
            // The assembly is recorded even when it carries no ExportServiceAttribute, so it is
            // not scanned again.
            AddAssemblyProvider(assembly);

            if (!assembly.IsDefined(typeof(ExportServiceAttribute)))
                return;

            // Lower Priority values register first.
            foreach (var attribute in assembly.GetCustomAttributes<ExportServiceAttribute>().OrderBy(x => x.Priority))
            {
                // A failing attribute is reported and skipped; the remaining attributes still register.
                try
                {
                    AddService(attribute.FactoryMode, attribute.ContractType, attribute.ServiceType,
                        attribute.FactoryMethodName, attribute.AutoLoad, attribute.OverrideMode);
                }
                catch (Exception ex)
                {
                    ex.Display($"Failed to register exported service [{attribute.ServiceType?.Name}] :");
                }
            }
        }
        catch (Exception)
        {
        }
    }

    public void AddCustomProvider(Assembly assembly)
    {
        if(!_customProviders.Contains(assembly))
            _customProviders.Add(assembly);
    }

    private void _onCurrentDomainAssemblyLoad(object? sender, AssemblyLoadEventArgs args)
    {
        LoadFromAssembly(args.LoadedAssembly);
    }

    protected override void OnCheckAssembly(Assembly assembly)
    {
        LoadFromAssembly(assembly);
    }

    /// <summary>
    /// A custom provider qualifies even without either attribute; AddCustomProvider keeps that list
    /// free of duplicates.
    /// </summary>
    protected override bool IsValidAssembly(Assembly assembly) => 
        assembly.IsDefined(typeof(ExportServiceAttribute)) 
        || assembly.IsDefined(typeof(ServiceProviderAttribute))
        || _customProviders.Contains(assembly);
}
