using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Comparers;
using Ixsato.Core.Extensions;
using Ixsato.Core.Helpers;
using Ixsato.Core.ObjectModels.Disposing;
using Ixsato.Core.ServiceManagers;
using Ixsato.Core.ServiceManagers.Attributes;
using Ixsato.Core.ServiceManagers.Events;
using Ixsato.Core.ServiceManagers.Exceptions;

namespace Ixsato.Core
{
#if !DEBUG
    [DebuggerNonUserCode]
    [DebuggerStepThrough]
#endif
    [DebuggerDisplay("{Services.Count} Services.")]
    public class ServiceManager : IServiceManager
    {
        private static IServiceManager? _instance;

        private static IServiceManager Instance =>
            ObjectHelper.GetProperty<IServiceManager>(ref _instance, _initializeDefault, null, null);

        /// <summary>
        /// creates a default service manager
        /// </summary>
        /// <returns></returns>
        private static ServiceManager _initializeDefault()
        {
            if (_instance != null)
            {
                throw new Exception("ServiceManager already initialized");
            }

            ExportServiceManager serviceManager = new();
            _instance = serviceManager;

            serviceManager.AutoCheckNewAssemblies = true;
            serviceManager.LoadFromAppDomain();
            return serviceManager;
        }

        /// <summary>
        /// gets an enumerable collection of services that implements the requested type
        /// </summary>
        /// <typeparam name="TService">the type of the service</typeparam>
        /// <param name="args"></param>
        /// <returns>
        /// a collection of services that implements the requested type. Empty list if none.
        /// The returned type will always be <see cref="IEnumerable{TService}" />
        /// </returns>
        public static IEnumerable<TService> GetImplementations<TService>(object?[]? args = null)
        {
            return (Instance.GetServiceInstance<object?[]>(typeof(TService), args) ?? []).Cast<TService>();
        }

        /// <summary>
        /// gets an enumerable collection of services that implements the requested type for the requested contract type
        /// </summary>
        /// <typeparam name="TService">the type of the service</typeparam>
        /// <param name="serviceContract">the service type interface</param>
        /// <param name="args">the instantiation arguments</param>
        /// <returns>
        /// a collection of services that implements the requested type for the requested contract type. Empty list if
        /// none.
        /// The returned type will always be <see cref="IEnumerable{TService}" />
        /// </returns>
        public static IEnumerable<TService> GetImplementations<TService>(Type serviceContract, object?[]? args = null)
        {
            return (Instance.GetServiceInstance<object?[]>(serviceContract, args) ?? []).Cast<TService>();
        }

        /// <summary>
        /// gets the service instance for the requested type
        /// </summary>
        /// <typeparam name="TService">the service interface</typeparam>
        /// <returns>the service instance. <c>null</c> if this service has not been registered.</returns>
        public static TService? GetService<TService>()
        {
            return Instance.GetServiceInstance<TService>();
        }

        /// <summary>
        /// gets the service instance which implements the contract type.
        /// </summary>
        /// <typeparam name="TService">
        /// the service interface (TService must implement contractType or be the same type as
        /// contractType)
        /// </typeparam>
        /// <param name="serviceContract">the service's contract type</param>
        /// <param name="args">instantiation arguments</param>
        /// <returns>the service instance. <c>null</c> if this service has not been registered.</returns>
        public static TService? GetService<TService>(Type serviceContract, object?[]? args)
        {
            return Instance.GetServiceInstance<TService>(serviceContract, args);
        }

        /// <summary>
        /// gets the service instance for the requested type
        /// </summary>
        /// <typeparam name="TService">the service interface</typeparam>
        /// <param name="args">instantiation arguments</param>
        /// <returns>the service instance. <c>null</c> if this service has not been registered.</returns>
        public static TService? GetService<TService>(object?[]? args)
        {
            return Instance.GetServiceInstance<TService>(args);
        }

        /// <summary>
        /// gets the service instance which implements the contract type.
        /// </summary>
        /// <typeparam name="TService">
        /// the service interface (TService must implement contractType or be the same type as
        /// contractType
        /// </typeparam>
        /// <param name="serviceContract">the service's contract type</param>
        /// <returns>the service instance. <c>null</c> if this service has not been registered.</returns>
        public static TService? GetService<TService>(Type serviceContract)
        {
            return Instance.GetServiceInstance<TService>(serviceContract);
        }

        /// <summary>
        /// gets the service instance for the requested type
        /// </summary>
        /// <typeparam name="TService">the service interface</typeparam>
        /// <returns>the service instance. <c>null</c> if this service has not been registered.</returns>
        public static Task<TService> GetServiceAsync<TService>()
        {
            return Task.Run(() => GetService<TService>());
        }

        /// <summary>
        /// gets the service instance which implements the contract type.
        /// </summary>
        /// <typeparam name="TService">
        /// the service interface (TService must implement contractType or be the same type as
        /// contractType
        /// </typeparam>
        /// <param name="serviceContract">the service's contract type</param>
        /// <returns>the service instance. <c>null</c> if this service has not been registered.</returns>
        public static Task<TService?> GetServiceAsync<TService>(Type serviceContract)
        {
            return Task.Run(() => GetService<TService>(serviceContract));
        }

        /// <inheritdoc />
        public static IDisposable OnInitialized<TService>(Action<TService> callback, bool recallOnOverride = true)
        {
            return Instance.OnInitialized(callback, recallOnOverride);
        }

        /// <inheritdoc />
        public static IDisposable OnInitialized<TService>(Type contractType, Action<TService> callback,
            bool recallOnOverride = true)
        {
            return Instance.OnInitialized(contractType, callback, recallOnOverride);
        }

        /// <inheritdoc />
        public static Task<TService> OnInitializedAsync<TService>()
        {
            return Instance.WhenInitializedAsync<TService>();
        }

        /// <summary>
        /// Registers an existing service instance. 
        /// </summary>
        /// <typeparam name="TContract">the service's interface</typeparam>
        /// <param name="serviceInstance">the service instance</param>
        public static void RegisterService<TContract>(TContract serviceInstance)
        {
            Instance.RegisterInstance(typeof(TContract), serviceInstance);
        }

        #region TryGetService

        /// <summary>
        /// gets the service instance which implements the contract type.
        /// </summary>
        /// <typeparam name="TService">
        /// the service interface (TService must implement contractType or be the same type as
        /// contractType)
        /// </typeparam>
        /// <param name="contractType">the service's contract type</param>
        /// <param name="service">the service instance. <c>null</c> if this service has not been registered.</param>
        /// <param name="onInitialized">
        /// a callback which will be called when the service is initialized. Can be
        /// <c>null</c>.
        /// </param>
        /// <param name="recallOnOverride">
        /// should the <paramref name="onInitialized"/> be called every time <b>AND</b> the service
        /// is overridden?
        /// </param>
        /// <returns>
        /// true if the service has been found, otherwise false (callback function will be called when
        /// service is found)
        /// </returns>
        public static bool TryGetService<TService>(Type contractType, out TService? service,
            Action<TService>? onInitialized = null, bool recallOnOverride = true)
        {
            return Instance.TryGetServiceInstance(contractType, out service,
                onInitialized,
                recallOnOverride);
        }

        /// <summary>
        /// gets the service instance which implements the contract type.
        /// </summary>
        /// <typeparam name="TService">
        /// the service interface (TService must implement contractType or be the same type as
        /// contractType)
        /// </typeparam>
        /// <param name="service">the service instance. <c>null</c> if this service has not been registered.</param>
        /// <param name="onInitialized">
        /// a callback which will be called when the service is initialized. Can be
        /// <c>null</c>.
        /// </param>
        /// <param name="recallOnOverride">
        /// should the <paramref name="onInitialized"/> be called every time <b>AND</b> the
        /// service is
        /// overridden?
        /// </param>
        /// <returns>
        /// true if the service has been found, otherwise false (callback function will be called when
        /// service is found)
        /// </returns>
        public static bool TryGetService<TService>(out TService? service,
            Action<TService>? onInitialized = null, bool recallOnOverride = true)
        {
            return TryGetService(typeof(TService), out service, onInitialized, recallOnOverride);
        }

        #endregion

        /// <summary>
        /// this function can be used to create an instance of the object that provides
        /// all necessary dependencies
        /// </summary>
        /// <typeparam name="T">The type of the instance to be created "PlainOldCLRObject"</typeparam>
        /// <param name="args">optional instantiation arguments</param>
        /// <returns>
        /// The newly created instance with all dependencies resolved or null in case it
        /// can't be instantiated.
        /// </returns>
        /// <exception cref="Exception">In case of instantiation / resolution errors</exception>
        public static T? CreateDependencyInstance<T>(params object?[] args)
        {
            if (new DependencyObjectFactory(Instance, typeof(T),
                    new ServiceClassAttribute(typeof(T), ServiceFactoryMode.Instance))
                .TryCreateInstance(args, out object? instance))
            {
                return (T)instance;
            }

            return default;
        }

        /// <summary>
        /// Ensures that the service manager is initialized.
        /// </summary>
        /// <returns></returns>
        public static IServiceManager EnsureInitialized()
        {
            return Instance;
        }

        #region OnXXX event

        private readonly WeakValueCollection<Type, Callback>
            _newCallbacks = new();

        private readonly object _syncLock = new();

        // Keeps each callback alive as long as the object that registered it (the callback's target).
        private readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, List<Callback>> _callbackOwners = new();

        private sealed class Callback
        {
            public Callback(Action<object> handler, bool isPermanent, IDisposable? disposer = null)
            {
                Handler = handler;
                IsPermanent = isPermanent;
                Disposer = disposer;
            }

            public Action<object> Handler { get; }
            public bool IsPermanent { get; }
            public IDisposable? Disposer { get; set; }
        }

        #endregion

        /// <summary>
        /// Initializes a new ServiceManager
        /// Technically this ctor could be removed, but we need it for doc-generation
        /// </summary>
        public ServiceManager()
        {
            _serviceProviders = new List<Assembly>();
            Redirections = new Dictionary<Type, Type>();
            Services = new SortedDictionary<Type, IServiceObject>(new TypeComparer());
        }

        /// <summary>
        /// the assemblies which has been loaded for serving 
        /// </summary>
        private readonly List<Assembly> _serviceProviders;

        /// <summary>
        /// Gets the redirections.
        /// </summary>
        /// <value>The redirections.</value>
        protected Dictionary<Type, Type> Redirections { get; }

        /// <summary>
        /// Gets or sets the services.
        /// </summary>
        /// <value>The services.</value>
        internal IDictionary<Type, IServiceObject> Services { get; }

        /// <summary>
        /// Determines whether the specified assembly is loaded.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <returns>
        /// <c>true</c> if [is assembly loaded] [the specified assembly]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasAssemblyProvider(Assembly assembly)
        {
            return _serviceProviders.Contains(assembly);
        }

        #region AddXxxService methods

        /// <summary>
        /// Adds an assembly service provider
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        protected void AddAssemblyProvider(Assembly assembly)
        {
            _serviceProviders.Add(assembly);
        }

        /// <summary>
        /// gets the service instance for the requested type
        /// </summary>
        /// <typeparam name="TService">The type of the Service.</typeparam>
        /// <returns>
        /// the service instance. <c>null</c> if this service has not been registered.
        /// </returns>
        public TService? GetServiceInstance<TService>()
        {
            return GetServiceInstance<TService>(typeof(TService));
        }

        /// <summary>
        /// gets the service instance for the requested type
        /// </summary>
        /// <typeparam name="TService">the service interface</typeparam>
        /// <returns>
        /// the service instance. <c>null</c> if this service has not been registered.
        /// </returns>
        public TService? GetServiceInstance<TService>(Type contractType)
        {
            return GetServiceInstance<TService>(contractType, null);
        }

        /// <summary>
        /// gets the service instance for the requested type
        /// </summary>
        /// <typeparam name="TService">the service interface</typeparam>
        /// <param name="args">instantiation arguments</param>
        /// <returns>
        /// the service instance. <c>null</c> if this service has not been registered.
        /// </returns>
        public TService? GetServiceInstance<TService>(object?[]? args)
        {
            return GetServiceInstance<TService>(typeof(TService), args);
        }

        /// <summary>
        /// gets the service instance which implements the contract type. 
        /// </summary>
        /// <typeparam name="TService">the service. The service must implement contractType or be the same type as contractType</typeparam>
        /// <param name="contractType">the service's contract type</param>
        /// <param name="args">instantiation arguments</param>
        /// <returns>
        /// the service instance. <c>null</c> if this service has not been registered.
        /// </returns>
        public TService? GetServiceInstance<TService>(Type contractType, object?[]? args)
        {
            lock (_syncLock)
            {
                if (!_serviceProviders.Contains(contractType.Assembly) && IsValidAssembly(contractType.Assembly))
                {
                    OnCheckAssembly(contractType.Assembly);
                    _serviceProviders.Add(contractType.Assembly);
                }

                // is service registered?
                if (Services.TryGetValue(contractType, out IServiceObject? service))
                {
                    try
                    {
                        bool isSingleton = !service.Instanciated &&
                                           service.Attribute.FactoryMode == ServiceFactoryMode.Singleton;

                        // get the instantiated service
                        TService instance = (TService)service.GetInstance(args);

                        // call the callback delegate when its a "real new" instance
                        if (isSingleton && instance != null)
                        {
                            _invokeCallbacks(contractType, instance: instance);
                        }

                        return instance;
                    }
                    catch
                    {
                        return default(TService);
                    }
                }

                // Service Redirections
                if (Redirections.TryGetValue(contractType, out Type? type))
                {
                    return GetServiceInstance<TService>(type, args);
                }

                // service off
                if (ServiceResolve != null)
                {
                    ServiceResolveEventArgs e = new(contractType, args);
                    ServiceResolveEventHandler[] handlers =
                        ServiceResolve.GetInvocationList().Cast<ServiceResolveEventHandler>().ToArray();
                    foreach (ServiceResolveEventHandler f in handlers)
                    {
                        try
                        {
                            f(this, e);

                            if (e.Resolved && e.ResolvedInstance is TService instance)
                            {
                                return instance;
                            }
                        }
                        catch (Exception internalEx)
                        {
                            ExceptionExtension.Display(internalEx, "GetServiceInstance");
                        }
                    }
                }
            }

            return default(TService);
        }

        /// <summary>
        /// gets the service instance which implements the contract type.
        /// </summary>
        /// <typeparam name="TService">
        /// the service interface (TService must implement contractType or be the same type as
        /// contractType)
        /// </typeparam>
        /// <param name="contractType">the service's contract type</param>
        /// <param name="service">the service instance. <c>null</c> if this service has not been registered.</param>
        /// <param name="onInitialized">
        /// a callback which will be called when the service is initialized. Can be
        /// <c>null</c>.
        /// </param>
        /// <param name="recallOnOverride">
        /// should the <paramref name="onInitialized"/> be called every time <b>AND</b> the service
        /// is overridden?
        /// </param>
        /// <returns>
        /// true if the service has been found, otherwise false (callback function will be called when
        /// service is found)
        /// </returns>
        public bool TryGetServiceInstance<TService>(Type contractType, out TService? service,
            Action<TService>? onInitialized = null, bool recallOnOverride = true)
        {
            lock (_syncLock)
            {
                service = GetServiceInstance<TService>(contractType);

                if (service != null)
                {
                    return true;
                }

                if (onInitialized != null)
                {
                    _registerCallback(contractType, onInitialized, recallOnOverride);
                }
            }

            return false;
        }

        /// <summary>
        /// gets the service instance which implements the contract type.
        /// </summary>
        /// <typeparam name="TService">
        /// the service interface (TService must implement contractType or be the same type as
        /// contractType)
        /// </typeparam>
        /// <param name="service">the service instance. <c>null</c> if this service has not been registered.</param>
        /// <param name="initializeCallback">
        /// a callback which will be called when the service is initialized. Can be
        /// <c>null</c>.
        /// </param>
        /// <param name="recallOnOverride">
        /// should the <paramref name="initializeCallback"/> be called every time <b>AND</b> the
        /// service is
        /// overridden?
        /// </param>
        /// <returns>
        /// true if the service has been found, otherwise false (callback function will be called when
        /// service is found)
        /// </returns>
        public bool TryGetServiceInstance<TService>(out TService? service,
            Action<TService>? initializeCallback = null, bool recallOnOverride = true)
        {
            return TryGetServiceInstance<TService>(typeof(TService), out service, initializeCallback, recallOnOverride);
        }

        /// <summary>
        /// gets a list of services that implements the requested type
        /// </summary>
        /// <typeparam name="TService">The type of the Service.</typeparam>
        /// <returns>
        /// a collection of services that implements the requested type. Empty list if none.
        /// The returned type will always be <see cref="IEnumerable{TService}" />
        /// </returns>
        public IEnumerable<TService> GetServiceImplementations<TService>()
        {
            return (GetServiceInstance<object?[]>(typeof(TService)) ?? []).Cast<TService>();
        }

        /// <summary>
        /// gets a list of services that implements the requested type
        /// </summary>
        /// <returns>
        /// a collection of services that implements the requested type. Empty list if none.
        /// The returned type will always be <see cref="IEnumerable{TService}" />
        /// </returns>
        public IEnumerable<TService> GetServiceImplementations<TService>(Type contractType)
        {
            return (GetServiceInstance<object?[]>(contractType) ?? []).Cast<TService>();
        }

        /// <summary>
        /// gets a list of services that implements the requested type
        /// </summary>
        /// <param name="args">instantiation arguments</param>
        /// <typeparam name="TService">The type of the Service.</typeparam>
        /// <returns>
        /// a collection of services that implements the requested type. Empty list if none.
        /// The returned type will always be <see cref="IEnumerable{TService}" />
        /// </returns>
        public IEnumerable<TService> GetServiceImplementations<TService>(object?[]? args)
        {
            return (GetServiceInstance<object?[]>(typeof(TService), args) ?? []).Cast<TService>();
        }

        /// <summary>
        /// gets the list of services that implements the requested type
        /// </summary>
        /// <typeparam name="TService">the type of the service</typeparam>
        /// <param name="serviceContract">the service type interface</param>
        /// <param name="args">instantiation arguments</param>
        /// <returns>
        /// the list of services that implements the requested type. Empty list if none.
        /// The returned type will always be <see cref="IEnumerable{TService}" />
        /// </returns>
        public IEnumerable<TService> GetServiceImplementations<TService>(Type serviceContract, object?[]? args)
        {
            return (GetServiceInstance<object?[]>(serviceContract, args) ?? []).Cast<TService>();
        }

        /// <summary>
        /// Registers an existing service instance. 
        /// </summary>
        /// <param name="contractType">The contract type.</param>
        /// <param name="instance">the service instance</param>
        public void RegisterInstance(Type contractType, object instance)
        {
            if (!_tryRegisterService(ServiceObject.CreateFromInstance(this, contractType, instance)))
            {
                throw new ServiceAlreadyExistException(contractType.Name);
            }
        }

        /// <summary>
        /// Adds a service to the ServiceManager.
        /// Service is not loaded until requested.
        /// </summary>
        /// <typeparam name="TContract">The interface of the service</typeparam>
        /// <typeparam name="TService">The actual type of the service</typeparam>
        /// <param name="factoryMode">The factory mode.</param>
        public void AddService<TContract, TService>(ServiceFactoryMode factoryMode)
        {
            AddService(factoryMode, typeof(TContract), typeof(TService), null, false);
        }

        /// <summary>
        /// Adds a service to the ServiceManager.
        /// Service is not loaded until requested.
        /// </summary>
        /// <param name="factoryMode">The factory mode.</param>
        /// <param name="contractType">The interface of the service</param>
        /// <param name="serviceType">The actual type of the service</param>
        /// <param name="factoryMethodName">Name of the factory method.</param>
        /// <param name="autoLoad">Should the service be automatically loaded at startup</param>
        /// <param name="overrideMode">how should the manager behave if the service is already registered?</param>
        public void AddService(ServiceFactoryMode factoryMode, Type contractType, Type serviceType,
            string? factoryMethodName = null, bool autoLoad = false,
            ServiceOverrideMode overrideMode = ServiceOverrideMode.None)
        {
            if (!_tryRegisterService(
                    new ServiceObject(
                        this,
                        serviceType,
                        new ServiceClassAttribute(contractType)
                        {
                            FactoryMode = factoryMode,
                            OverrideMode = overrideMode,
                            AutoLoad = autoLoad,
                            FactoryMethodName = factoryMethodName
                        })))
            {
                throw new ServiceAlreadyExistException(contractType.Name);
            }
        }


        /// <summary>
        /// Adds a service to the ServiceManager.
        /// Service is not loaded until requested.
        /// </summary>
        /// <param name="factoryMode">The factory mode.</param>
        /// <param name="serviceType">The actual type of the service</param>
        /// <param name="attribute">The service attribute</param>
        public void AddService(ServiceFactoryMode factoryMode, Type serviceType, IServiceAttribute attribute)
        {
            if (!_tryRegisterService(new ServiceObject(this, serviceType, attribute)))
            {
                throw new ServiceAlreadyExistException(attribute.ContractType.Name);
            }
        }

        #endregion
        #region Implementation of IServiceManager

        /// <inheritdoc />
        IDisposable IServiceManager.OnInitialized<TService>(
            Action<TService> callback, bool recallOnOverride)
        {
            return WhenInitialized(typeof(TService), callback, recallOnOverride);
        }

        /// <inheritdoc />
        IDisposable IServiceManager.OnInitialized<TService>(
            Type contractType, Action<TService> callback, bool recallOnOverride)
        {
            return WhenInitialized(contractType, callback, recallOnOverride);
        }

        /// <inheritdoc />
        /// <summary>
        /// Registers a callback function which will be called when a specific type would be
        /// initialized/overridden.
        /// </summary>
        /// <param name="callback">the callback method</param>
        /// <param name="recallOnOverride">callback is called when service would be overridden.</param>
        /// <returns>
        /// a diposable instance to remove the callback function
        /// </returns>
        public IDisposable WhenInitialized<TService>(Action<TService> callback, bool recallOnOverride = true)
        {
            return WhenInitialized(typeof(TService), callback, recallOnOverride);
        }

        /// <inheritdoc />
        public IDisposable WhenInitialized<TService>(Type contractType, Action<TService> callback,
            bool recallOnOverride = true)
        {
            TService? service = default;
            IDisposable? clean = null;

            lock (_syncLock)
            {
                service = GetServiceInstance<TService>(contractType);

                if (service == null || recallOnOverride)
                {
                    clean = _registerCallback(contractType, callback, recallOnOverride);
                }
            }

            if (service != null)
            {
                callback(service);
            }

            return clean ?? DisposableAction.Empty;
        }

        /// <inheritdoc />
        public Task<TService> WhenInitializedAsync<TService>()
        {
            TaskCompletionSource<TService> tcs = new();
            Task.Run(() =>
            {
                return WhenInitialized<TService>((service) => { tcs.SetResult(service); },
                    false);
            });
            return tcs.Task;
        }

        /// <inheritdoc />
        public void UseAsDefault()
        {
            if (_instance is null)
                _instance = this;
            else
                throw new InvalidOperationException("The default ServiceManager is already initialized");
        }

        #endregion

        /// <summary>
        /// Checks whether the assembly should be searched for services or not.
        /// </summary>
        /// <param name="assembly"></param>
        protected virtual void OnCheckAssembly(Assembly assembly)
        {
        }

        /// <summary>
        /// Determines whether the specified assembly is valid.
        /// </summary>
        /// <param name="assembly">The assembly.</param>
        /// <returns><c>true</c> if valid; <c>false</c> otherwise</returns>
        protected virtual bool IsValidAssembly(Assembly assembly)
        {
            return false;
        }

        /// <summary>
        /// tries to register the service to the current ServiceManager
        /// </summary>
        /// <param name="newService">the new service</param>
        /// <returns>true if registration was successful</returns>
        private bool _tryRegisterService(ServiceObject newService)
        {
            // get the key, which is the contract type
            Type key = newService.Attribute.ContractType;

            lock (_syncLock)
            {
                // is service not registered yet?
                if (!Services.TryGetValue(key, out IServiceObject? existing))
                {
                    // create a new service collection with the new implementation
                    if (newService.Attribute.FactoryMode == ServiceFactoryMode.Implementation)
                    {
                        ServiceObjectCollection colObj = new(this, key);
                        colObj.AddImplementation(newService.ServiceType, newService.Attribute);
                        Services.Add(key, colObj);
                    }
                    else
                    {
                        Services.Add(key, newService);

                        _invokeCallbacks(key,
                            newService.Attribute.FactoryMode != ServiceFactoryMode.Delayed &&
                            newService.Attribute.FactoryMode != ServiceFactoryMode.Singleton
                            , newService.Instanciated || newService.Attribute.AutoLoad
                                ? newService.GetInstance()
                                : null);
                    }

                    if (newService.ShouldBeRemoved)
                    {
                        Services.Remove(key);
                    }

                    return true;
                }

                // check existing factory mode
                if (existing.Attribute.FactoryMode == ServiceFactoryMode.Implementation)
                {
                    // ensure that the new service has the same factory mode
                    if (newService.Attribute.FactoryMode == ServiceFactoryMode.Implementation)
                    {
                        if (existing is ServiceObjectCollection collection)
                        {
                            collection.AddImplementation(newService.ServiceType, newService.Attribute);
                            return true;
                        }
                    }

                    return false;
                }

                // the original service is registered as an instance
                // don't register any service when an instance exist
                // there might be special cases, but don't think, we
                // need such things - at least not so far
                if (existing.Attribute.FactoryMode == ServiceFactoryMode.Instance)
                {
                    return true;
                }

                // an existing service can be overridden or registered anyway, when OverrideMode is activated or when FactoryMode is Delayed(!)
                // delayed mode is an exception, because the service wasn't initialized yet 
                if (existing.Attribute.OverrideMode != ServiceOverrideMode.None
                    || existing.Attribute.FactoryMode == ServiceFactoryMode.Delayed)
                {
                    // new service has already an instance
                    if (newService.Instanciated)
                    {
                        // allow any override behaviour for delayed mode
                        if (!existing.Instanciated || existing.Attribute.OverrideMode == ServiceOverrideMode.Allow)
                        {
                            existing.RegisterInstance(newService.GetInstance());
                            _invokeCallbacks(key, instance: existing.GetInstance());
                            return true;
                        }

                        // fire silently a silent override - no one will know..
                        if (existing.Attribute.OverrideMode == ServiceOverrideMode.Silent)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// invoke callbacks if existing
        /// </summary>
        private void _invokeCallbacks(Type contractType, bool getInstance = false, object? instance = null)
        {
            if (_newCallbacks.TryGetValue(contractType, out IEnumerable<Callback>? callbacks))
            {
                if (instance == null & getInstance && Services.TryGetValue(contractType, out IServiceObject? sObj))
                {
                    instance = sObj.GetInstance();
                }

                if (instance == null)
                {
                    return;
                }

                foreach (Callback callback in callbacks.ToList())
                {
                    callback.Handler(instance);

                    if (!callback.IsPermanent)
                    {
                        callback.Disposer?.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// registers a callback
        /// </summary>
        private IDisposable _registerCallback<TService>(Type contractType, Action<TService> callback,
            bool recallOnOverride)
        {
            Callback newCallBack =
                new(o => callback((TService)o), recallOnOverride);
            IDisposable disposer = _newCallbacks.Add(contractType, newCallBack);
            _callbackOwners.GetValue(callback.Target ?? contractType, _ => new List<Callback>()).Add(newCallBack);
            newCallBack.Disposer = disposer;
            return disposer;
        }
        #region ServiceResolve Event

        /// <summary>
        /// event raised when a service has been resolved (to allow an alternative behaviour)
        /// </summary>
        public event ServiceResolveEventHandler? ServiceResolve;

        #endregion
    }
}
