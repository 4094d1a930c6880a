/*
 * Contract for a service container: resolving instances by contract type, reacting when services
 * initialize, and registering instances or types. Registration and lookup are keyed by a contract
 * Type, either passed explicitly or taken from the generic parameter.
 */
namespace Ixsato
{
	using System;
	using System.Threading.Tasks;

	public interface IServiceManager
	{
		event ServiceResolveEventHandler ServiceResolve;

		TService GetServiceInstance<TService>();
		TService GetServiceInstance<TService>(Type contractType);
		TService GetServiceInstance<TService>(Object[] args);
		TService GetServiceInstance<TService>(Type contractType, Object[] args);

		/// <summary>
		/// Try-variants report success through the return value and hand the instance back through
		/// the out parameter instead of returning it.
		/// </summary>
		bool TryGetServiceInstance<TService>(
			Type contractType, 
			out TService service, 
			Action<TService> onInitialized = null,
			bool recallOnOverride = true);

		bool TryGetServiceInstance<TService>(
			out TService service,
			Action<TService> onInitialized = null,
			bool recallOnOverride = true);

		/// <summary>
		/// Callback subscriptions return an IDisposable handle to the registration.
		/// </summary>
		IDisposable OnInitialized<TService>(
			Action<TService> callback,
			bool recallOnOverride = true);

		IDisposable OnInitialized<TService>(
			Type contractType, 
			Action<TService> callback,
			bool recallOnOverride = true);

		Task<TService> WhenInitializedAsync<TService>();

		[Obsolete]
		void Redirect(
			Type fromContractType,
			Type toContractType);

		void RegisterInstance(
			Type contractType, 
			object instance);

		void AddService<TContract, TService>(
			ServiceFactoryMode factoryMode);

		/// <summary>
		/// Defaults: no factory method name, not auto-loaded, and override mode None.
		/// </summary>
		void AddService(
			ServiceFactoryMode factoryMode,
			Type contractType,
			Type serviceType,
			String factoryMethodName = null,
			Boolean autoLoad = false,
			ServiceOverrideMode overrideMode = ServiceOverrideMode.None);

		/// <summary>
		/// Overload taking settings from an IServiceAttribute, such as ServiceClassAttribute,
		/// instead of separate arguments.
		/// </summary>
		void AddService(
			ServiceFactoryMode factoryMode, 
			Type serviceType, 
			IServiceAttribute attribute);
	}
}
