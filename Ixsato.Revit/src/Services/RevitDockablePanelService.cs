/*
 * Finds dockable panels declared as assembly-level RevitDockablePanelAttribute entries and
 * registers each one as a Revit dockable pane. It also keeps the panels in lookup tables by Guid
 * and by panel type. Initialize creates the one service instance and scans the calling assembly
 * once. Each attribute becomes a RevitDockablePanelContainer, which is registered with Revit and
 * starts initializing asynchronously. A panel is added to the lookup tables only when its
 * container raises RevitDockablePanelInitialized, so lookups fail until that event has fired.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using Ixsato.Core;
using Autodesk.Revit.UI;
using Ixsato.Revit.UI.DockablePanel;

namespace Ixsato.Revit.Services
{
    /// <summary>
    /// Permets de gérer les Panels
    /// </summary>
    public sealed class RevitDockablePanelService
    {
        private readonly IRevitApplicationService _revitApplicationService;
        private readonly object _syncLock = new();

        /// <summary>
        /// Orders assemblies with null first, then by full name. This gives SortedSet a total order
        /// without needing reference equality.
        /// </summary>
        private class AssemblyComparer : IComparer<Assembly>
        {
            public int Compare(Assembly? x, Assembly? y)
            {
                if (x is null && y is null)
                {
                    return 0;
                }

                if (x is null)
                {
                    return -1;
                }

                if (y is null)
                {
                    return 1;
                }

                return x.FullName!.CompareTo(y.FullName);
            }
        }

        /// <summary>
        /// Orders types by assembly full name first and then by type full name. Types with the same
        /// name in different assemblies stay distinct keys.
        /// </summary>
        private class TypeComparer : IComparer<Type>
        {
            public int Compare(Type? x, Type? y)
            {
                if (x is null && y is null)
                {
                    return 0;
                }

                if (x is null)
                {
                    return -1;
                }

                if (y is null)
                {
                    return 1;
                }

                int assemblyComparer = x.Assembly.FullName!.CompareTo(y.Assembly.FullName);
                if (assemblyComparer != 0)
                {
                    return assemblyComparer;
                }

                return x.FullName!.CompareTo(y.FullName);
            }
        }

        /// <summary>
        /// Records every assembly already scanned, so a second Initialize from the same assembly
        /// does nothing.
        /// </summary>
        private readonly SortedSet<Assembly> _loadedAssembly = new(new AssemblyComparer());
        
        /// <summary>
        /// Panel id to container. This table and _registeredDockablePanelGuidByTypes are filled
        /// together in _tryAddDockablePanel, so every id in the type table resolves here.
        /// </summary>
        private readonly SortedList<Guid, RevitDockablePanelContainer> _registeredDockablePanels = new();
        private readonly SortedList<Type, Guid> _registeredDockablePanelGuidByTypes = new(new TypeComparer());

        private RevitDockablePanelService()
        {
            // The application service must be registered before this constructor runs; otherwise
            // Initialize throws InvalidOperationException.
            _revitApplicationService = ServiceManager.GetService<IRevitApplicationService>()
                ?? throw new InvalidOperationException(nameof(IRevitApplicationService) + " is'nt initialized");
        }

        public RevitDockablePanel[] GetDockablePanels()
        {
            // The result follows TypeComparer order: assembly name first, then type name. It does
            // not follow registration order.
            return _registeredDockablePanelGuidByTypes.Values.Select(guid => _registeredDockablePanels[guid].RevitDockablePanel).ToArray();
        }

        public RevitDockablePanel GetDockablePanel<T>() where T : RevitDockablePanel
        {
            return _getDockablePanel(typeof(T));
        }

        public RevitDockablePanel GetDockablePanel(Guid guid)
        {
            if (!_registeredDockablePanels.TryGetValue(guid, out var revitDockablePanelProvider))
            {
                throw new InvalidOperationException("Panel not found");
            }

            return revitDockablePanelProvider.RevitDockablePanel;
        }

        public bool TryGetDockablePanel<T>(out T revitDockablePanel) where T : RevitDockablePanel
        {
            if (_tryGetDockablePanel(typeof(T), out RevitDockablePanel revitDockablePanel_))
            {
                revitDockablePanel = (T)revitDockablePanel_;
                return true;
            }
            revitDockablePanel = null;
            return false;
        }

        public bool DockablePanelExist<T>() where T : RevitDockablePanel
        {
            return _dockablePanelExist(typeof(T));
        }

        private void _addDockablePanel(RevitDockablePanelContainer revitDockablePanelProvider)
        {
            if (!_tryAddDockablePanel(revitDockablePanelProvider))
            {
                throw new InvalidOperationException("RevitDockablePanel already exist");
            }
        }
         
        private bool _tryAddDockablePanel(RevitDockablePanelContainer revitDockablePanelProvider)
        {
            var panelId = revitDockablePanelProvider.RevitDockablePanelAttribute.PanelId;
            var type = revitDockablePanelProvider.RevitDockablePanelAttribute.DockablePanelType;

            // A duplicate panel id throws ArgumentException here. A second registration for an
            // already-known type would throw from SortedList.Add.
            _throwIfGuidAlreadyUsed(panelId);
            _throwIfInvalidType(type);

            if (!_registeredDockablePanels.ContainsKey(panelId))
            {
                _registeredDockablePanels.Add(panelId, revitDockablePanelProvider);
                _registeredDockablePanelGuidByTypes.Add(type, panelId);

                return true;
            }

            return false;
        }

        private RevitDockablePanel _getDockablePanel(Type dockablePanelType)
        {
            if (!_tryGetDockablePanel(dockablePanelType, out RevitDockablePanel revitDockablePanel))
            {
                throw new InvalidOperationException("Panel not found");
            }

            return revitDockablePanel;
        }

        private bool _tryGetDockablePanel(Type dockablePanelType, out RevitDockablePanel revitDockablePanel)
        {
            _throwIfInvalidType(dockablePanelType);
            // The type is resolved to its Guid and then to its container. The lookup fails if the
            // container or its panel is null.
            if (_registeredDockablePanelGuidByTypes.TryGetValue(dockablePanelType, out var panelId)
                && _registeredDockablePanels.TryGetValue(panelId, out var revitDockablePanelProvider)
                && revitDockablePanelProvider?.RevitDockablePanel is RevitDockablePanel revitDockablePanel_)
            {
                revitDockablePanel = revitDockablePanel_;
                return true;
            }

            revitDockablePanel = null;
            return false;
        }

        private bool _dockablePanelExist(Type dockablePanelType)
        {
            _throwIfInvalidType(dockablePanelType);

            // This reports only panels whose initialization event has already fired, not every
            // pane registered with Revit.
            return _registeredDockablePanelGuidByTypes.ContainsKey(dockablePanelType);
        }



        private void _loadFromAssembly(Assembly assembly)
        {
            // The assembly is marked as loaded inside the lock but scanned outside it. Concurrent
            // callers with the same assembly scan it once, and a scan that fails is not retried.
            lock (_loadedAssembly)
            {
                if (_isAlreadyLoaded(assembly))
                {
                    return;
                }

                _loadedAssembly.Add(assembly);
            }

            try
            {
                // The iterator is lazy, so reading the attributes runs on the first enumeration
                // inside _generateDockablePanelUI, which is within this try.
                var revitDockablePanelAttributes = _getDockablePanelAttributes(assembly);

                 _generateDockablePanelUI(revitDockablePanelAttributes);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
        }



        private void _throwIfInvalidType(Type dockablePanelType)
        {
            if (!typeof(RevitDockablePanel).IsAssignableFrom(dockablePanelType))
            {
                throw new ArgumentException("dockablePanelType is invalid type");
            }
        }

        private void _throwIfGuidAlreadyUsed(Guid guid)
        {
            if (_registeredDockablePanels.ContainsKey(guid))
            {
                throw new ArgumentException("guid: " + guid + " already registered");
            }
        }

        private bool _isAlreadyLoaded(Assembly assembly)
        {
            return _loadedAssembly.Contains(assembly);
        }

        private IEnumerable<RevitDockablePanelAttribute> _getDockablePanelAttributes(Assembly assembly)
        {
            // ToList reads every attribute before the first one is yielded.
            var customAttributes = assembly.GetCustomAttributes<RevitDockablePanelAttribute>().ToList();
            foreach (RevitDockablePanelAttribute revitDockablePanelAttribute in customAttributes)
            {
                yield return revitDockablePanelAttribute;
            }
        }

        private void _generateDockablePanelUI(IEnumerable<RevitDockablePanelAttribute> revitDockablePanelAttributes)
        {
            foreach (RevitDockablePanelAttribute revitDockablePanelAttribute in revitDockablePanelAttributes)
            {
                try
                {
                    var revitDockablePanelContainer = new RevitDockablePanelContainer(revitDockablePanelAttribute);

                    // The pane is registered with Revit under the attribute's PanelId and
                    // PanelTitle, with the container passed as the provider.
                    _revitApplicationService.
                        UIApplication.RegisterDockablePane(new DockablePaneId(revitDockablePanelContainer.RevitDockablePanelAttribute.PanelId),
                        revitDockablePanelContainer.RevitDockablePanelAttribute.PanelTitle, revitDockablePanelContainer);

                    // The handler is attached before initialization starts, so an initialization
                    // that completes quickly still raises the event to this service.
                    revitDockablePanelContainer.RevitDockablePanelInitialized += _revitDockablePanelInitialize;
#pragma warning disable CS4014
                    // Initialization is started but not awaited. An exception thrown here skips
                    // only this attribute, and the loop goes on with the rest.
                    revitDockablePanelContainer.InitializeContentAsync();
#pragma warning restore CS4014
                }
                catch (Exception)
                {

                }
            }
        }

        //Work on other thread
        private void _revitDockablePanelInitialize(object sender, EventArgs e)
        {
            // The lock serializes completion handlers from several containers, so the existence
            // check and the add happen as one step.
            lock(_syncLock)
            {
                var revitDockablePanelContainer = (RevitDockablePanelContainer)sender;
                // Unsubscribing makes the handler run once for each container.
                revitDockablePanelContainer.RevitDockablePanelInitialized -= _revitDockablePanelInitialize;

                // If another container with the same panel type has already finished, this one is
                // left out of the lookup tables.
                if (!_dockablePanelExist(revitDockablePanelContainer.RevitDockablePanelAttribute.DockablePanelType))
                {
                    _addDockablePanel(revitDockablePanelContainer);
                }
            }
        }

        public static void Initialize()
        {
            // The service instance is created and registered once; later callers reuse it.
            if (!ServiceManager.TryGetService<RevitDockablePanelService>(out _, null, true))
            {
                ServiceManager.RegisterService(new RevitDockablePanelService());
            }

            // GetCallingAssembly gives the assembly that called Initialize, so each add-in that
            // calls it has its own assembly scanned.
            Assembly? assembly = Assembly.GetCallingAssembly();
            if (assembly != default)
            {
                ServiceManager.GetService<RevitDockablePanelService>()._loadFromAssembly(assembly);
            }
        }

        private void _currentDomain_AssemblyLoad(object? sender, AssemblyLoadEventArgs args)
        {
            // Scans an assembly raised by an assembly-load event, with the same once-per-assembly
            // rule as Initialize.
            _loadFromAssembly(args.LoadedAssembly);
        }
    }
}
