/*
 * Keeps a registry of services keyed by contract type and hands out instances, building them by
 * reflection when needed. Registration goes through _tryRegisterService, which stores a
 * ServiceObject per contract, or a ServiceObjectCollection for multi-implementation contracts, and
 * applies override rules when the contract is taken. GetServiceInstance tries the registry, then
 * Redirections, then ServiceResolve handlers. DependencyObjectFactory picks a constructor or
 * static method by plain-argument count and resolves [Dependency] parameters back through the
 * manager. Listeners fire when an instance appears or is replaced, and the static members forward
 * to one lazily created default manager.
 */
using Ixsato;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Ixsato
{
	[DebuggerDisplay("{Services.Count} Services.")]
	public class ServiceManager : IServiceManager
	{
		/// <summary>
		/// Common shape of a registry entry, so Services can hold a single service or a set of
		/// implementations under one contract.
		/// </summary>
		internal interface IServiceObject
		{
			bool Instanciated { get; }
			object GetInstance(object[] args = null);
			IServiceAttribute Attribute { get; }
			void RegisterInstance(object instance);
		}

		internal class ServiceObject : IServiceObject
		{
			/// <summary>
			/// Cached Singleton instance, or the object given through RegisterInstance;
			/// Instanciated reports whether it is set.
			/// </summary>
			private object _serviceInstance;
			private bool _isFactoryMethodInitializer;
			private ServiceManager.DependencyObjectFactory _factory;
			private IServiceAttribute _attribute;

			public bool ShouldBeRemoved { get; private set; }

			public bool Instanciated => _serviceInstance != null;

			public IServiceAttribute Attribute => _attribute;

			public Type ServiceType { get; }

			public ServiceObject(ServiceManager owner, Type serviceType, IServiceAttribute attribute)
			{
				_attribute = attribute;
				ServiceType = serviceType;
				_factory = new ServiceManager.DependencyObjectFactory(owner, serviceType, attribute);
			}

			/// <summary>
			/// Singleton builds once and caches, Instance and StaticMethod build on every call, and
			/// Delayed runs the type's static constructor then returns the stored object. Any other
			/// mode returns the cache. Failures inside the factory come back as null.
			/// </summary>
			public object GetInstance(object[] args = null)
			{
				object result = _serviceInstance;
				switch (Attribute.FactoryMode)
				{
					case ServiceFactoryMode.Singleton:
						// args only matter on the first call; later calls return the cached object
						// whatever args are passed.
						result = (Instanciated
							? _serviceInstance
							: (_serviceInstance = _createServiceInstance(args)));

						break;
					case ServiceFactoryMode.Instance:
						result = _createServiceInstance(args);
						break;
					case ServiceFactoryMode.Delayed:
						EnsureInitialized();
						result = _serviceInstance;
						break;
					case ServiceFactoryMode.StaticMethod:
						result = _createServiceInstance(args);
						break;
				}

				return result;
			}

			internal void EnsureInitialized()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(ServiceType.TypeHandle);
			}

			/// <summary>
			/// The old instance stops being watched for Stopped and the new one is watched if
			/// transient, so only the current instance can clear the cache.
			/// </summary>
			public void RegisterInstance(object instance)
			{
				_tryDetachTransient(_serviceInstance);
				_serviceInstance = _tryAttachTransient(instance);
			}

			/// <summary>
			/// Wraps a ready object as a Delayed entry for contractType with the cache pre-filled,
			/// so GetInstance returns that object.
			/// </summary>
			public static ServiceObject CreateFromInstance(ServiceManager owner, Type contractType, object instance)
            {
				return new ServiceObject(owner, instance.GetType(), new ServiceClassAttribute(contractType) { FactoryMode = ServiceFactoryMode.Delayed }) { _serviceInstance = instance };
			}

			private object _tryAttachTransient(object instance)
			{
				if (instance is ITransientService transient)
				{
					transient.Stopped += _onTransientServiceStopped;
				}

				return instance;
			}
			private void _tryDetachTransient(object instance)
			{
				if (instance != null)
				{
					if (instance is ITransientService transient)
					{
						transient.Stopped -= _onTransientServiceStopped;
					}
				}
			}

			/// <summary>
			/// A stopped transient clears the cache so the next Singleton lookup builds a new one;
			/// with AutoLoad on the event and Singleton mode it is rebuilt at once. Unsubscribing
			/// first stops the same instance from triggering this twice.
			/// </summary>
			private void _onTransientServiceStopped(object sender, ServiceStoppedEventArgs e)
			{
				if (sender is ITransientService transient)
				{
					transient.Stopped -= _onTransientServiceStopped;

					_serviceInstance = null;

					if (e != null && e.AutoLoad && Attribute.FactoryMode == ServiceFactoryMode.Singleton)
                    {
						GetInstance();
                    }
				}
			}
			/// <summary>
			/// Both an initializer that cannot be matched, which leaves instance null, and an
			/// exception while building yield null; the exception goes to Display with the type
			/// name.
			/// </summary>
			private object _createServiceInstance(object[] args = null)
			{
				try
				{
					_factory.TryCreateInstance(args, out object instance);
					return _tryAttachTransient(instance);
				}
				catch (Exception ex)
				{
					ex.Display($"Failed to initialize service [{ServiceType.Name}] :");
					return null;
				}
			}
		}

		/// <summary>
		/// A listener waiting for a contract's instance. Non-permanent ones are disposed through
		/// Disposer after their first call, which unregisters them.
		/// </summary>
		private class Callback
		{
			public Action<object> Handler { get; }
			public bool IsPermanent { get; }
			public IDisposable Disposer { get; set; }

			public Callback(Action<object> handler, bool isPermanent, IDisposable disposer = null)
			{
				Handler = handler;
				IsPermanent = isPermanent;
				Disposer = disposer;
			}
		}

		/// <summary>
		/// Assemblies already seen, so GetServiceInstance runs OnCheckAssembly at most once per
		/// assembly.
		/// </summary>
		private List<Assembly> _serviceProviders;

		private static IServiceManager __instance;

		private static IServiceManager _instance => __instance ?? (__instance = _initializeDefault());

		/// <summary>
		/// __instance is published before LoadFromAppDomain runs, so code reaching the static API
		/// during loading gets this manager instead of re-entering here and hitting the exception.
		/// </summary>
		private static ServiceManager _initializeDefault()
		{
			if (__instance != null)
			{
				throw new Exception("ServiceManager already initialized");
			}

			var manager = new ExportServiceManager();
			__instance = manager;
			manager.AutoCheckNewAssemblies = true;
			manager.LoadFromAppDomain();
			return manager;
		}

		/// <summary>
		/// One object per implementation, cast to TService. Null when the contract is unknown or is
		/// a single service, because the object[] cast then fails and GetServiceInstance returns
		/// default.
		/// </summary>
		public static IEnumerable<TService> GetImplementations<TService>(object[] args = null) => _instance.GetServiceInstance<object[]>(typeof(TService), args)?.Cast<TService>();
		public static IEnumerable<TService> GetImplementations<TService>(Type serviceContract, object[] args = null) => _instance.GetServiceInstance<object[]>(serviceContract, args)?.Cast<TService>();

		public static TService GetService<TService>() => _instance.GetServiceInstance<TService>();
		public static TService GetService<TService>(Type serviceContract, object[] args) => _instance.GetServiceInstance<TService>(serviceContract, args);
		public static TService GetService<TService>(object[] args) => _instance.GetServiceInstance<TService>(args);
		/// <summary>
		/// Runs the lookup on a thread-pool thread; the result is default when nothing resolves.
		/// </summary>
		public static Task<TService> GetServiceAsync<TService>() => Task.Run(() => GetService<TService>());
		public static Task<TService> GetServiceAsync<TService>(Type serviceContract) => Task.Run(() => GetService<TService>(serviceContract));

		public static TService GetService<TService>(Type serviceContract) => _instance.GetServiceInstance<TService>(serviceContract);

		public static IDisposable OnInitialized<TService>(Action<TService> callback, bool recallOnOverride = true) => _instance.OnInitialized<TService>(callback, recallOnOverride);
		public static IDisposable OnInitialized<TService>(Type contractType, Action<TService> callback, bool recallOnOverride = true) => _instance.OnInitialized(contractType, callback, recallOnOverride);

		public static Task<TService> OnInitializedAsync<TService>() => _instance.WhenInitializedAsync<TService>();

		public static void RegisterService<TContract>(TContract serviceInstance) => _instance.RegisterInstance(typeof(TContract), serviceInstance);

		public static bool TryGetService<TService>(Type contractType, out TService service, Action<TService> onInitialized = null, bool recallOnOverride = true) => _instance.TryGetServiceInstance(contractType, out service, onInitialized, recallOnOverride);

		public static bool TryGetService<TService>(out TService service, Action<TService> onInitialized = null, bool recallOnOverride = true) => _instance.TryGetServiceInstance(typeof(TService), out service, onInitialized, recallOnOverride);

		[Obsolete]
		public static void SetRedirection(Type from, Type to) => _instance.Redirect(from, to);

		/// <summary>
		/// Builds T with a throwaway Instance-mode factory without registering it. Returns
		/// default(T) when no constructor fits the plain args or a required dependency is missing;
		/// exceptions thrown by the constructor are not caught here.
		/// </summary>
		public static T CreateDependencyInstance<T>(params object[] args)
		{
			var dependencyFactory = new DependencyObjectFactory(_instance, typeof(T), new ServiceClassAttribute(typeof(T), ServiceFactoryMode.Instance));
			if (dependencyFactory.TryCreateInstance(args, out var instance))
			{
				return (T)instance;
			}
			return default(T);
		}

		public static IServiceManager EnsureInitialized() => _instance;

		/// <summary>
		/// Creates instances of one type by reflection, choosing the constructor or named static
		/// method by how many non-[Dependency] parameters it takes.
		/// </summary>
		internal class DependencyObjectFactory
		{
			private IServiceManager _serviceManager;
			private Type _type;
			/// <summary>
			/// Keyed by count of non-Dependency parameters; filled lazily through Initializers.
			/// </summary>
			private Dictionary<int, MethodBase> _initializers;

			internal IReadOnlyDictionary<int, MethodBase> Initializers => _initializers ?? (_initializers = _getInitializers());

			internal IServiceAttribute Attribute { get; }

			private void _onFactoryModeChanged(ServiceFactoryMode value)
			{
				_initializers = null;
			}
			/// <summary>
			/// args mixes Dependency objects and plain values. Plain values pick the initializer by
			/// count and fill plain parameters in order; [Dependency] parameters come from a
			/// Dependency arg with the same ContractType, else from the manager. Example:
			/// ctor(string name, [Dependency] ILog log) with args {"a"} selects key 1, passes "a"
			/// and resolves ILog.
			/// </summary>
			internal bool TryCreateInstance(object[] args, out object instance)
			{
				instance = null;
				var parameters = new List<object>();
				Dependency[] argDependencies = null;
				object[] arguments = null;
				var argCarret = 0;
				Dependency[] getArgDependencies()
				{
					return argDependencies ?? (argDependencies = args?.OfType<Dependency>().ToArray());
				}
				object[] getArguments()
				{
					return arguments ?? (arguments = args?.Where(x => !(x is Dependency)).ToArray());
				}
				object popNonDependencyParameter()
				{
					return getArguments()[argCarret++];
				}
				object popDependencyParameter(Type dependencyType)
				{
					// The caller's Dependency objects are passed on, so nested services can reuse
					// them; null is accepted unless the parameter is IsRequired.
					var result = getArgDependencies()?.FirstOrDefault(x => x.ContractType == dependencyType)?.Instance ?? _serviceManager.GetServiceInstance<object>(dependencyType, getArgDependencies());
					return result;
				}
				void appendParameter(object parameter)
				{
					(parameters ?? (parameters = new List<object>())).Add(parameter);
				}
				bool tryCreateInstance(out object inst)
				{
					inst = null;
					// With no plain arguments the lookup key is 0.
					if (Initializers.TryGetValue(getArguments()?.Length ?? 0, out var initializer))
					{
						foreach (var argument in initializer.GetParameters())
						{
							object p = null;
							if (argument.GetCustomAttribute(typeof(DependencyAttribute)) is DependencyAttribute dependencyAttrib)
							{
								p = popDependencyParameter(argument.ParameterType);
								// Aborts before invoking anything; parameters gathered so far are
								// cleared before the retry.
								if (p == null && dependencyAttrib.IsRequired)
								{
									return false;
								}
							}
							else
							{
								// The key equals the plain-argument count, so there is exactly one
								// plain value per plain parameter.
								p = p ?? popNonDependencyParameter();
							}

							appendParameter(p);
						}

						if (initializer is ConstructorInfo constructor)
						{
							inst = constructor.Invoke(parameters.ToArray());
						}
						else
						{
							inst = initializer.Invoke(null, parameters.ToArray());
						}

						return true;
					}
					return false;
				}
				if (tryCreateInstance(out instance))
					return true;
				// With no plain arguments, retry with the contract type as the only argument.
				// Example: no parameterless constructor but ctor(Type t) exists; the first try
				// finds no key 0, the retry finds key 1 and passes Attribute.ContractType.
				if ((arguments?.Length ?? 0) == 0)
				{
					args = new object[] { Attribute.ContractType };
				}
				// Reset the cached split, gathered parameters and cursor so the retry reads the
				// new args from the start.
				arguments = null;
				parameters.Clear();
				argCarret = 0;
				return tryCreateInstance(out instance);
			}

			public DependencyObjectFactory(IServiceManager owner, Type type, IServiceAttribute attribute)
			{
				Attribute = attribute;
				_type = type;
				_serviceManager = owner;
			}

			/// <summary>
			/// StaticMethod mode registers only the method named FactoryMethodName, public or not;
			/// otherwise public constructors are registered, keeping the first returned for each
			/// plain-parameter count.
			/// </summary>
			private Dictionary<int, MethodBase> _getInitializers()
			{
				_initializers = new Dictionary<int, MethodBase>();
				int count;

				if (Attribute.FactoryMode == ServiceFactoryMode.StaticMethod)
				{
					var m = _type.GetMethod(Attribute.FactoryMethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
					count = m.GetParameters().Where(p => !p.IsDefined(typeof(DependencyAttribute))).Count();
					_initializers.Add(count, m);
				}
				else
				{
					foreach (var constructor in _type.GetConstructors())
					{
						count = constructor.GetParameters().Where(p => !p.IsDefined(typeof(DependencyAttribute))).Count();
						if (!_initializers.ContainsKey(count))
							_initializers.Add(count, constructor);
					}
				}
				return _initializers;
			}
		}

		/// <summary>
		/// Last resort of GetServiceInstance: handlers run in order, under the manager lock, until
		/// one resolves an instance of the requested type.
		/// </summary>
		public event ServiceResolveEventHandler ServiceResolve;

		internal class ServiceObjectCollection : IServiceObject
		{
			private ServiceManager _owner;
			private Dictionary<Type, ServiceObject> _implementations => __implementations ?? (__implementations = new Dictionary<Type, ServiceObject>());

			private Dictionary<Type, ServiceObject> __implementations;

			public IServiceAttribute Attribute { get; }

			public bool Instanciated => true;

			public ServiceObjectCollection(ServiceManager owner, Type contractType)
			{
				this._owner = owner;
				// Collection entries always count as instantiated and are not auto-loaded; later
				// registrations only add implementations.
				Attribute = new ServiceClassAttribute(contractType, ServiceFactoryMode.Implementation) { AutoLoad = false, OverrideMode = ServiceOverrideMode.None, };
			}

			/// <summary>
			/// Each implementation becomes a Singleton entry unless it declares StaticMethod, whose
			/// method then runs on every lookup.
			/// </summary>
			public void AddImplementation(Type implementationType, IServiceAttribute attribute)
			{
				var desc = new ServiceObject(_owner, implementationType, new ServiceClassAttribute(Attribute.ContractType)
				{
					FactoryMode = (attribute.FactoryMode == ServiceFactoryMode.StaticMethod) ? ServiceFactoryMode.StaticMethod : ServiceFactoryMode.Singleton,
							FactoryMethodName = attribute.FactoryMethodName,
							OverrideMode = ServiceOverrideMode.Silent,
							AutoLoad = false
				});
				if (!_implementations.TryGetValue(implementationType, out var implem))
				{
					_implementations.Add(implementationType, desc);
				}
				else
				{
					throw new ServiceAlreadyExistException($"The given implementation is already registered");
				}
			}

			/// <summary>
			/// Stores a ready object as a Delayed entry under its runtime type; a second object of
			/// the same runtime type throws.
			/// </summary>
			public void RegisterInstance(object instance)
			{
				var instanceType = instance.GetType();

				if (!_implementations.TryGetValue(instanceType, out var implem))
				{
					var desc = ServiceObject.CreateFromInstance(_owner, Attribute.ContractType, instance);
					_implementations.Add(instanceType, desc);
				}
				else
				{
					throw new ServiceAlreadyExistException($"The given implementation is already registered");
				}
			}

			/// <summary>
			/// Slots follow dictionary order; a slot stays null when its implementation yields null
			/// or throws, so the array may hold nulls.
			/// </summary>
			public object GetInstance(params object[] args)
			{
				var result = new object[_implementations.Count];

				for (int i = 0; i < _implementations.Count; i++)
				{
					var val = _implementations.ElementAt(i).Value;
					try
					{
						result[i] = val.GetInstance(args);
					}
					catch (Exception)
					{
						Console.WriteLine($"WARNING : Cannot resolve service implementation for contract type : {val.ServiceType.ToString()}");
						//nothing just move on
					}
				}

				return result;
			}
		}

		public void RegisterInstance(Type contractType, object instance)
		{
			if (!_tryRegisterService(ServiceObject.CreateFromInstance(this, contractType, instance)))
				throw new ServiceAlreadyExistException(contractType.Name);
		}

		public void AddService<TContract, TService>(ServiceFactoryMode factoryMode)
		{
			AddService(factoryMode, typeof(TContract), typeof(TService), null);
		}
		public void AddService(ServiceFactoryMode factoryMode, Type contractType, Type serviceType, string factoryMethodName = null, bool autoLoad = false, ServiceOverrideMode overrideMode = ServiceOverrideMode.None)
		{
			var service = new ServiceObject(this, serviceType, new ServiceClassAttribute(contractType) { FactoryMode = factoryMode, OverrideMode = overrideMode, AutoLoad = autoLoad, FactoryMethodName = factoryMethodName });
			if (!_tryRegisterService(service))
				throw new ServiceAlreadyExistException(contractType.Name);
		}

		public void AddService(ServiceFactoryMode factoryMode, Type serviceType, IServiceAttribute attribute)
		{
			if (!_tryRegisterService(new ServiceObject(this, serviceType, attribute)))
				throw new ServiceAlreadyExistException(attribute.ContractType.Name);
		}

		/// <summary>
		/// Maps one contract to another; consulted only when the contract has no registry entry.
		/// </summary>
		protected Dictionary<Type, Type> Redirections { get; } = new Dictionary<Type, Type>();

		internal IDictionary<Type, IServiceObject> Services { get; } = new SortedDictionary<Type, IServiceObject>(new TypeComparer());

		private WeakValueCollection<Type, Callback> _newCallbacks = new WeakValueCollection<Type, Callback>();
		/// <summary>
		/// Guards registry, providers and listener registration together, so a miss followed by
		/// registering a listener cannot lose a registration made on another thread meanwhile.
		/// </summary>
		private object _syncLock = new object();

		public ServiceManager()
		{
			_serviceProviders = new List<Assembly>();
		}

		public bool HasAssemblyProvider(Assembly assembly) => _serviceProviders.Contains(assembly);
		protected void AddAssemblyProvider(Assembly assembly)
		{
			_serviceProviders.Add(assembly);
		}

		public TService GetServiceInstance<TService>() => GetServiceInstance<TService>(typeof(TService), null);
		public TService GetServiceInstance<TService>(Type contractType) => GetServiceInstance<TService>(contractType, null);
		public TService GetServiceInstance<TService>(object[] args) => GetServiceInstance<TService>(typeof(TService), args);
		/// <summary>
		/// Miss and listener registration share the lock taken by _tryRegisterService, so a service
		/// registered right after the miss still reaches initializeCallback.
		/// </summary>
		public bool TryGetServiceInstance<TService>(Type contractType, out TService service, Action<TService> initializeCallback = null, bool recallOnOverride = true)
		{
			lock (_syncLock)
			{
				service = GetServiceInstance<TService>(contractType);
				if (service != null)
				{
					return true;
				}
				else if (service == null && initializeCallback != null)
				{
					_registerCallback(contractType, initializeCallback, recallOnOverride);
				}
			}
			return false;
		}
		public bool TryGetServiceInstance<TService>(out TService service, Action<TService> initializeCallback = null, bool recallOnOverride = true) => TryGetServiceInstance(typeof(TService), out service, initializeCallback, recallOnOverride);

		public IEnumerable<TService> GetServiceImplementations<TService>() => GetServiceInstance<object[]>(typeof(TService)).Cast<TService>();
		public IEnumerable<TService> GetServiceImplementations<TService>(Type contractType) => GetServiceInstance<object[]>(contractType)?.Cast<TService>();
		public IEnumerable<TService> GetServiceImplementations<TService>(object[] args) => GetServiceInstance<object[]>(typeof(TService), args)?.Cast<TService>();
		public IEnumerable<TService> GetServiceImplementations<TService>(Type contractType, object[] args) => GetServiceInstance<object[]>(contractType, args)?.Cast<TService>();
		public TService GetServiceInstance<TService>(Type contractType, object[] args)
		{
			lock (_syncLock)
			{
				// First lookup from an assembly lets a subclass inspect it through OnCheckAssembly
				// when IsValidAssembly accepts it.
				if (!_serviceProviders.Contains(contractType.Assembly) && IsValidAssembly(contractType.Assembly))
				{
					OnCheckAssembly(contractType.Assembly);
					_serviceProviders.Add(contractType.Assembly);
				}
				if (Services.TryGetValue(contractType, out var desc))
				{
					try
					{
						// Read before GetInstance so listeners fire only when this call creates
						// the singleton, not on later lookups.
						var isSingleton = !desc.Instanciated && desc.Attribute.FactoryMode == ServiceFactoryMode.Singleton;
						var instance = (TService)desc.GetInstance(args);
						if (instance != null && isSingleton)
						{
							_invokeCallbacks(contractType, false, instance);
						}
						return instance;
					}
					catch (Exception)
					{
						// Any exception, including an InvalidCastException when the instance is
						// not a TService, yields default.
						return default;
					}
				}
				else if (Redirections.TryGetValue(contractType, out var alt))
				{
					return GetServiceInstance<TService>(alt, args);
				}
				else if (ServiceResolve != null)
				{
					var arg = new ServiceResolveEventArgs(contractType, args);
					var invocationList = ServiceResolve.GetInvocationList();
					// A throwing handler, or one resolving an instance of the wrong type, is
					// skipped and the next handler gets a turn.
					foreach (ServiceResolveEventHandler handler in invocationList)
					{
						try
						{
							handler(this, arg);
							if (arg.Resolved)
							{
								var result = arg.ResolvedInstance;
								if (result is TService)
								{
									return (TService)result;
								}
							}
						}
						catch (Exception ex)
						{
							ex.Display();
						}
					}
				}


				return default(TService);
			}
		}

		protected virtual void OnCheckAssembly(Assembly assembly) { }
		protected virtual bool IsValidAssembly(Assembly assembly)
		{
			return false; //base implementation doesn't need assemblies
		}

		/// <summary>
		/// New contract: stored, possibly built, and listeners notified. Existing contract:
		/// Implementation entries gain an implementation, Instance entries keep the old
		/// registration yet report success, and entries with an OverrideMode other than None, or in
		/// Delayed mode, may take a ready instance. Other cases return false, which callers turn
		/// into ServiceAlreadyExistException.
		/// </summary>
		private bool _tryRegisterService(ServiceObject newService, bool autoLoad = false)
		{
			var type = newService.Attribute.ContractType;
			lock (_syncLock)
			{
				if (!Services.TryGetValue(type, out var declared))
				{
					if (newService.Attribute.FactoryMode == ServiceFactoryMode.Implementation)
					{
						var impl = new ServiceObjectCollection(this, newService.ServiceType);
						impl.AddImplementation(newService.ServiceType, newService.Attribute);
						Services.Add(type, impl);
					}
					else
					{
						// Only ready objects or AutoLoad services are built now; a lazy Singleton
						// stays empty and its listeners run on its first lookup.
						var instance = newService.Instanciated || newService.Attribute.AutoLoad
							? newService.GetInstance()
							: null;

						// For Instance and StaticMethod modes listeners get a freshly built
						// instance; for Delayed and Singleton only the one built above, if any.
						Services.Add(type, newService);
						//checking factorymode saves a few callback executions
						_invokeCallbacks(type,
							newService.Attribute.FactoryMode != ServiceFactoryMode.Delayed &&
							newService.Attribute.FactoryMode != ServiceFactoryMode.Singleton,
							instance);
					}


					if (newService.ShouldBeRemoved)
					{
						Services.Remove(type);
					}
					return true;
				}
				else
				{
					if (declared.Attribute.FactoryMode == ServiceFactoryMode.Implementation)
					{
						if (newService.Attribute.FactoryMode == ServiceFactoryMode.Implementation && declared is ServiceObjectCollection impl)
						{
							impl.AddImplementation(newService.ServiceType, newService.Attribute);
							return true;
						}
					}
					else if (declared.Attribute.FactoryMode == ServiceFactoryMode.Instance)
					{
						//instance factory mode does not have to be overriden
						return true;
					}
					else if (declared.Attribute.OverrideMode != ServiceOverrideMode.None ||
						declared.Attribute.FactoryMode == ServiceFactoryMode.Delayed)
					{
						// A replacement needs a ready instance. It is taken when nothing is cached
						// or Allow is set, and listeners are told; Silent accepts but keeps the
						// old one. Example: a Delayed entry with OverrideMode None and no instance
						// still takes it.
						if (newService.Instanciated)
						{
							if (!declared.Instanciated || declared.Attribute.OverrideMode == ServiceOverrideMode.Allow)
							{
								declared.RegisterInstance(newService.GetInstance());
								_invokeCallbacks(type, false, declared.GetInstance());
								return true;
							}
							else if (declared.Attribute.OverrideMode == ServiceOverrideMode.Silent)
							{
								return true;
							}
						}
					}

				}
			}
			return false;
		}

		/// <summary>
		/// With getInstance set and no instance given, one is fetched from the registry; with no
		/// instance at all nothing runs and listeners stay registered.
		/// </summary>
		private void _invokeCallbacks(Type contractType, bool getInstance = false, object instance = null)
		{
			if (_newCallbacks.TryGetValue(contractType, out var res))
			{
				if (instance == null && getInstance && Services.TryGetValue(contractType, out var handle))
				{
					instance = handle.GetInstance();
				}
				if (instance == null)
				{
					return;
				}
				foreach (var entry in res)
				{
					entry.Handler(instance);
					// Permanent entries (recallOnOverride) stay and run again on each later
					// notification for this contract.
					if (!entry.IsPermanent)
					{
						//Unregister listener for the non-permanent callbacks
						entry.Disposer.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Wrapped as Action&lt;object&gt; for storage; the cast to TService throws if the instance
		/// is of another type. The disposer is kept on the entry so _invokeCallbacks can drop
		/// one-shot listeners.
		/// </summary>
		private IDisposable _registerCallback<TService>(Type contractType, Action<TService> callback, bool recallOnOverride)
		{
			var entry = new Callback((o) => { callback((TService)o); }, recallOnOverride);
			var result = _newCallbacks.Add(contractType, entry);
			entry.Disposer = result;
			return result;
		}

		IDisposable IServiceManager.OnInitialized<TService>(Action<TService> callback, bool recallOnOverride) => WhenInitialized<TService>(typeof(TService), callback, recallOnOverride);

		public IDisposable WhenInitialized<TService>(Action<TService> callback, bool recallOnOverride = true) => WhenInitialized(typeof(TService), callback, recallOnOverride);

		IDisposable IServiceManager.OnInitialized<TService>(Type contractType, Action<TService> callback, bool recallOnOverride) => WhenInitialized<TService>(contractType, callback, recallOnOverride);

		/// <summary>
		/// If the service exists the callback runs at once, outside the lock so other threads are
		/// not held up. It is registered when the service is missing or recallOnOverride is set.
		/// Example: service present, recallOnOverride false: one call, nothing registered,
		/// DisposableAction.Empty returned.
		/// </summary>
		public IDisposable WhenInitialized<TService>(Type contractType, Action<TService> callback, bool recallOnOverride = true)
		{
			TService service = default;
			IDisposable result = null;
			lock (_syncLock)
			{
				service = GetServiceInstance<TService>(contractType);
				if (service == null || recallOnOverride)
				{
					result = _registerCallback(contractType, callback, recallOnOverride);
				}
			}
			if (service != null)
			{
				callback(service);
			}
			return result ?? DisposableAction.Empty;
		}

		[Obsolete]
		public void Redirect(Type fromContractType, Type toContractType)
		{
			if (!Redirections.ContainsKey(fromContractType))
			{
				Redirections.Add(fromContractType, toContractType);
			}
			else
			{
				Redirections[fromContractType] = toContractType;
			}
		}

		[Obsolete]
		public void RemoveRedirection(Type contractType)
		{
			Redirections.Remove(contractType);
		}

		public Task<TService> WhenInitializedAsync<TService>()
		{
			var tcs = new TaskCompletionSource<TService>();

			// recallOnOverride false makes the listener one-shot, so SetResult runs once; an
			// existing service completes the task right away.
			var _ = Task.Run(() => WhenInitialized<TService>(service => tcs.SetResult(service), false));

			return tcs.Task;
		}

		/// <summary>
		/// Works only before the static API has created the default manager; afterwards it throws.
		/// </summary>
		public void UseAsDefault()
		{
			if (__instance == null)
			{
				__instance = this;
			}
			else
            {
				throw new InvalidOperationException("The default ServiceManager is already initialized");
            }
		}
	}

	internal static class ExceptionExt
	{
		public static void Display(this Exception ex, string zoneMessage = null)
		{ }
	}

	/// <summary>
	/// Attaches keyed values to any object through one static map without changing the object.
	/// Entries are matched by the object's Equals and GetHashCode and stay referenced until
	/// RemoveData clears the last key.
	/// </summary>
	internal static class ObjectDataExtension
	{
		/// <summary>
		/// Adds or overwrites the value under key, creating the object's map on first use.
		/// </summary>
		public static void SetData<T>(object instance, string key, T data)
		{
			if (!_datas.TryGetValue(instance, out var data_))
			{
				data_ = new Dictionary<string, object>();
				_datas.Add(instance, data_);
			}
			if (!data_.TryGetValue(key, out var lastData))
			{
				data_.Add(key, data);
			}
			else
			{
				data_[key] = data;
			}
		}
		/// <summary>
		/// Returns false with default when the object or key is unknown; a stored value of another
		/// type makes the cast throw.
		/// </summary>
		public static bool TryGetData<T>(object instance, string key, out T value)
		{
			value = default(T);
			if (_datas.TryGetValue(instance, out var data) &&
				data.TryGetValue(key, out var rawValue))
			{
				value = (T)rawValue;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Removing the last key drops the object's whole map, so the object is no longer
		/// referenced here.
		/// </summary>
		public static void RemoveData(object instance, string key)
		{
			if (_datas.TryGetValue(instance, out var data))
			{
				if (data.ContainsKey(key))
				{
					data.Remove(key);
				}
				if (!data.Any())
				{
					_datas.Remove(instance);
				}
			}
		}

		private static Dictionary<object, Dictionary<string, object>> _datas = new Dictionary<object, Dictionary<string, object>>();
	}

	public class ServiceAlreadyExistException : Exception
	{
		public ServiceAlreadyExistException(string contractName) : base(string.Format("An other implementation is already registered for the same contract")) { }
	}
}
