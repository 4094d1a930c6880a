/*
 * Finds services declared with ExportServiceAttribute on assemblies and registers them with the
 * base ServiceManager. Assemblies arrive through LoadFromAppDomain, through the AppDomain
 * AssemblyLoad event while AutoCheckNewAssemblies is on, or through the base class's
 * OnCheckAssembly hook, and all of these call LoadFromAssembly. IsValidAssembly lets the base
 * class accept assemblies that carry either attribute or were added through AddCustomProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ixsato
{
   public class ExportServiceManager : ServiceManager
   {
      private bool _autoCheckNewAssemblies;

      private List<Assembly> _customProviders = new List<Assembly>();
      
      /// <summary>
      ///    If True, the ServiceManager will automatically load the ExportServiceAttribute of assemblies loaded in the current AppDomain.
      /// </summary>
      public bool AutoCheckNewAssemblies
      {
         get
         {
            return this._autoCheckNewAssemblies;
         }
         set
         {
            // The event is touched only on a real change, so setting true twice never subscribes
            // the handler twice.
            if (value != this._autoCheckNewAssemblies)
            {
               _autoCheckNewAssemblies = value;
               
               if (value == true)
               {
                  System.AppDomain.CurrentDomain.AssemblyLoad += this._onCurrentDomainAssemblyLoad;
               }
               else
               {
                  System.AppDomain.CurrentDomain.AssemblyLoad -= this._onCurrentDomainAssemblyLoad;
               }
            }
         }
      }

      public void LoadFromAppDomain()
      {
         foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().ToArray())
         {
            this.LoadFromAssembly(assembly);
         }
      }

      public void LoadFromAssembly(Assembly assembly)
      {
         // Exceptions outside the per-attribute loop are swallowed, so one bad assembly does not
         // stop LoadFromAppDomain or the load event.
         try
         {
            // Remember all checked assemblies
            if (this.HasAssemblyProvider(assembly))
               return;

            // The assembly is added as a provider before the attribute check, so an assembly
            // without exports is recorded as well.
            this.AddAssemblyProvider(assembly);

            // Check if this assembly has been flagged with the Attribute
            if (!assembly.IsDefined(typeof(ExportServiceAttribute)))
               return;

            // Order by the priority of the Attribute and load the services
            foreach (var serviceAttribute in assembly.GetCustomAttributes<ExportServiceAttribute>().OrderBy(x => x.Priority))
            {
               // A failing attribute is reported and skipped; the remaining attributes still register.
               try
               {
                  this.AddService(serviceAttribute.FactoryMode, serviceAttribute.ContractType, serviceAttribute.ServiceType, serviceAttribute.FactoryMethodName, serviceAttribute.AutoLoad, serviceAttribute.OverrideMode);
               }
               catch (Exception ex)
               {
                  // ServiceType may be null, hence the null-conditional in the message.
                  ex.Display($"Failed to register exported service [{serviceAttribute.ServiceType?.Name}] :");
               }
            }
         }
         catch (Exception) { }
      }

      public void AddCustomProvider(Assembly assembly)
      {
         // Duplicates are ignored; the list only feeds IsValidAssembly.
         if (!this._customProviders.Contains(assembly))
            this._customProviders.Add(assembly);
      }

      private void _onCurrentDomainAssemblyLoad(object sender, AssemblyLoadEventArgs args)
      {
         this.LoadFromAssembly(args.LoadedAssembly);
      }
      
      protected override void OnCheckAssembly(Assembly assembly)
      {
         this.LoadFromAssembly(assembly);
      }
      
      /// <summary>
      /// Accepts assemblies that declare exports or service providers, plus any added through
      /// AddCustomProvider even if they carry neither attribute.
      /// </summary>
      protected override bool IsValidAssembly(Assembly assembly)
      {
         return
            assembly.IsDefined(typeof(ExportServiceAttribute)) ||
            assembly.IsDefined(typeof(ServiceProviderAttribute)) ||
            _customProviders.Contains(assembly);
      }
   }
}
