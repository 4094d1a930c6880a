using System;
using System.Threading.Tasks;

using Ixsato.Core.ServiceManagers.Attributes;

using Ixsato.Core.ServiceManagers.Events;

namespace Ixsato.Core.ServiceManagers;

/// <summary>
///   This interface defines the methods for creating, registering, and resolving services within an
///   application.
/// </summary>
public interface IServiceManager
{
  #region Public Events

  /// <summary>
  /// Occurs when a service has resolved his dependencies.
  /// </summary>
  event ServiceResolveEventHandler ServiceResolve;

  #endregion Public Events

  #region Public Methods and Operators

  #region Query interface

  /// <summary>
  ///   Obtains an instance of <typeparamref name="TService" />. If necessary, create the instance
  ///   and resolve its properties. If the service throws during it's service creation (see
  ///   constructor, post build operations (property setting)), the exception will propagate to
  ///   caller. See OnServiceInitialized.
  /// </summary>
  /// <typeparam name="TService">The interface of the service.</typeparam>
  /// <returns> The instance of the service.</returns>
  /// <exception cref="InvalidOperationException">
  ///   The concrete service factory is not resolvable.
  ///   -or- The concrete service contract is unknown.
  /// </exception>
  TService GetServiceInstance<TService>();

  /// <summary>
  ///   Obtains an instance of <typeparamref name="TService" /> registered under
  ///   <paramref name="contractType" />. If necessary, create the instance and resolve its
  ///   properties. If the service throws during it's service creation (see constructor, post
  ///   build operations (property setting)), the exception will propagate to caller. See
  ///   OnServiceInitialized.
  /// </summary>
  /// <typeparam name="TService">The interface of the service.</typeparam>
  /// <param name="contractType">Type of the contract.</param>
  /// <returns> The instance of the service.</returns>
  /// <exception cref="InvalidOperationException">
  ///   The concrete service factory is not resolvable.
  ///   -or- The concrete service contract is unknown.
  /// </exception>
  TService GetServiceInstance<TService>(Type contractType);

  /// <summary>
  ///   Obtains an instance of <typeparamref name="TService" />. If necessary, create the instance
  ///   and resolve its properties. If the service throws during it's service creation (see
  ///   constructor, post build operations (property setting)), the exception will propagate to
  ///   caller. See OnServiceInitialized.
  /// </summary>
  /// <typeparam name="TService">The interface of the service.</typeparam>
  /// <param name="args">The arguments.</param>
  /// <returns> The instance of the service.</returns>
  /// <exception cref="InvalidOperationException">
  ///   The concrete service factory is not resolvable.
  ///   -or- The concrete service contract is unknown.
  /// </exception>
  TService GetServiceInstance<TService>(object[]? args);

  /// <summary>
  ///   Obtains an instance of <typeparamref name="TService" />. If necessary, create the instance
  ///   and resolve its properties. If the service throws during it's service creation (see
  ///   constructor, post build operations (property setting)), the exception will propagate to
  ///   caller. See OnServiceInitialized.
  /// </summary>
  /// <typeparam name="TService">The interface of the service.</typeparam>
  /// <param name="contractType">Type of the contract.</param>
  /// <param name="args">The arguments.</param>
  /// <returns> The instance of the service.</returns>
  /// <exception cref="InvalidOperationException">
  ///   The concrete service factory is not resolvable.
  ///   -or- The concrete service contract is unknown.
  /// </exception>
  TService GetServiceInstance<TService>(Type contractType, object[]? args);

  /// <summary>
  ///   Resolve a non-transient service instance and register a callback to get notified when the
  ///   service is initialized.
  /// </summary>
  /// <typeparam name="TService">Service contract type.</typeparam>
  /// <param name="callback">The callback.</param>
  /// <param name="recallOnOverride">
  ///   set to <c>true</c> to recall the callback when service is overridden; <c>false</c> to skip
  ///   the callback when service is overridden.
  /// </param>
  /// <returns>An <see cref="IDisposable" /> interface that can be used to unregister the callback.</returns>
  /// <exception cref="InvalidOperationException">
  ///   The type of the factory of the service does not correspond to the requested type.
  /// </exception>
  IDisposable OnInitialized<TService>(Action<TService> callback, bool recallOnOverride = true);

  /// <summary>
  ///   Resolve a non-transient service instance and register a callback to get notified when the
  ///   service is initialized.
  /// </summary>
  /// <typeparam name="TService">Service contract type.</typeparam>
  /// <param name="contractType">Type of the contract.</param>
  /// <param name="callback">The callback.</param>
  /// <param name="recallOnOverride">
  ///   set to <c>true</c> to recall the callback when service is overridden; <c>false</c> to skip
  ///   the callback when service is overridden.
  /// </param>
  /// <returns>An <see cref="IDisposable" /> interface that can be used to unregister the callback.</returns>
  /// <exception cref="InvalidOperationException">
  ///   The type of the factory of the service does not correspond to the requested type.
  /// </exception>
  IDisposable OnInitialized<TService>(Type contractType, Action<TService> callback,
    bool recallOnOverride = true);

  /// <summary>
  ///   Obtain a task that complete when a service instance has been initialized. If needed, create
  ///   the service instance.
  /// </summary>
  /// <typeparam name="TService">Service contract type.</typeparam>
  /// <returns>A <see cref="Task{TService}" /> to wait on.</returns>
  /// <exception cref="InvalidOperationException">
  ///   The type of the factory of the service does not correspond to the requested type.
  /// </exception>
  Task<TService> WhenInitializedAsync<TService>();
  #endregion Query interface

  #region Helper methods and Extension methods
  /// <summary>
  ///   Register an contact interface with a preexisting instance.
  /// </summary>
  /// <param name="contractType">Type of the contract.</param>
  /// <param name="instance">The instance.</param>
  void RegisterInstance(Type contractType, object instance);

  /// <summary>
  ///   Registers the contract and service type.
  /// </summary>
  /// <typeparam name="TContract">Contract registration type.</typeparam>
  /// <typeparam name="TService">Concrete type to register as the service.</typeparam>
  /// <param name="factoryMode">The factory mode.</param>
  void AddService<TContract, TService>(ServiceFactoryMode factoryMode);
  #endregion Helper methods and Extension methods

  #region Registering interface
  /// <summary>
  ///   Register an contract to service mapping with the service manager.
  /// </summary>
  /// <param name="factoryMode">The factory mode.</param>
  /// <param name="serviceType">Service type.</param>
  /// <param name="contractType">Optional contract type.</param>
  /// <param name="factoryMethodName">Optional name of the factory method.</param>
  /// <param name="autoLoad">
  ///   set to <c>true</c> to load the service (create an implementation instance) as soon as the
  ///   service is registered.
  /// </param>
  /// <param name="overrideMode">Optional excepted behavior if an other service contract is defined.</param>
  void AddService(ServiceFactoryMode factoryMode, Type contractType, Type serviceType,
    string? factoryMethodName = null, bool autoLoad = false,
    ServiceOverrideMode overrideMode = ServiceOverrideMode.None);

  /// <summary>
  /// Adds a service based on a base service mapping.
  /// </summary>
  /// <param name="factoryMode">The factory mode.</param>
  /// <param name="serviceType">Service type.</param>
  /// <param name="attribute">The attributes describing the service mapping.</param>
  void AddService(ServiceFactoryMode factoryMode, Type serviceType, IServiceAttribute attribute);
  #endregion Registering interface

  /// <summary>
  /// Get a service inctance (creating it if necessary) and specifing the contract type under which it was registered.
  /// </summary>
  /// <typeparam name="TService">Service contract type.</typeparam>
  /// <param name="contractType">Type under which the service is registered (contract).</param>
  /// <param name="service">The service instance.</param>
  /// <param name="onInitialized">An optional callback to be called once the service will be initialized.  This is mandatory for delayed service or delayed property injection.</param>
  /// <param name="recallOnOverride">
  ///   set to <c>true</c> to recall the callback when service is overridden; <c>false</c> to skip
  ///   the callback when service is overridden.
  /// </param>
  /// <returns>A flag indicating if a valid instance is returned.</returns>
  /// <exception cref="InvalidOperationException">
  ///   The type of the factory of the service does not correspond to the requested type.
  /// </exception>
  /// <exception cref="ArgumentException">'onInitialized' argument is required for delayed service.;onInitialized</exception>
  bool TryGetServiceInstance<TService>(Type contractType, out TService? service, Action<TService>? onInitialized = null, bool recallOnOverride = true);

  /// <summary>
  ///   Get a service inctance (creating it if necessary).
  /// </summary>
  /// <typeparam name="TService">The contract type.</typeparam>
  /// <param name="service">The service instance.</param>
  /// <param name="initializeCallback">
  ///   An optional callback to be called once the service will be initialized.  This is
  ///   mandatory for delayed service or delayed property injection.
  /// </param>
  /// <param name="recallOnOverride">
  ///   set to <c>true</c> to recall the callback when service is overridden; <c>false</c> to skip
  ///   the callback when service is overridden.
  /// </param>
  /// <returns>A flag indicating if a valid instance is returned.</returns>
  /// <exception cref="ArgumentException">'onInitialized' argument is required for delayed service.;onInitialized</exception>
  bool TryGetServiceInstance<TService>(out TService? service, Action<TService>? initializeCallback = null,
    bool recallOnOverride = true);

  #endregion Public Methods and Operators
}
