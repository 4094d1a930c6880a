/*
 * Holds one registered service: its type, its registration attribute and, depending on the factory
 * mode, a cached instance. GetInstance returns the cached singleton, builds a fresh object through
 * DependencyObjectFactory, or, in Delayed mode, runs the type's static constructor and returns
 * whatever instance was registered. Instances implementing ITransientService are watched so that
 * their Stopped event clears the cache.
 */
using Ixsato.Core.Extensions;
using Ixsato.Core.ServiceManagers.Attributes;
using Ixsato.Core.ServiceManagers.Events;

namespace Ixsato.Core.ServiceManagers;

class ServiceObject : IServiceObject
{
    private object? _serviceInstance;
    private readonly DependencyObjectFactory _factory;
    private readonly IServiceAttribute _attribute;

    public bool Instanciated => _serviceInstance is not null;

    public IServiceAttribute Attribute => _attribute;

    public Type ServiceType { get; }
    
    public bool ShouldBeRemoved { get; private set; }

    public ServiceObject(ServiceManager owner, Type serviceType, IServiceAttribute attribute)
    {
        _attribute = attribute;
        ServiceType = serviceType;
        _factory = new DependencyObjectFactory(owner, serviceType, attribute);
    }

    /// <summary>
    /// For a mode not listed in the switch, the current cached instance, possibly null, is
    /// returned.
    /// </summary>
    public object? GetInstance(object?[]? args = null)
    {
        var value = _serviceInstance;
        switch (Attribute.FactoryMode)
        {
            case ServiceFactoryMode.Singleton:
                // The singleton is built on the first call only; a null result from a failed build
                // is not cached, so the next call tries again.
                value = _serviceInstance ??= _createServiceInstance(args);
                break;
            
            case ServiceFactoryMode.Instance:
            case ServiceFactoryMode.StaticMethod:
                // Instance and StaticMethod build a new object on every call and do not store it.
                value = _createServiceInstance(args);
                break;
            
            // Delayed never builds an object here; it runs ServiceType's static constructor, which
            // the runtime executes at most once, then returns the instance set by RegisterInstance
            // or CreateFromInstance.
            case ServiceFactoryMode.Delayed:
                EnsureInitialized( );
                value = _serviceInstance;
                break; 
        }
        return value;
    }

    internal void EnsureInitialized( )
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( ServiceType.TypeHandle );
    }

    public void RegisterInstance(object instance)
    {
        // Detaching first keeps a replaced transient service from clearing the new instance when
        // it later stops.
        if (_serviceInstance is ITransientService oldTransientService)
            oldTransientService.Stopped -= _onTransientServiceStopped;
        _serviceInstance = _tryAttachTransient(instance);
    }

    public static ServiceObject CreateFromInstance(ServiceManager owner, Type contractType, object instance)
    {
        var serviceObject = new ServiceObject(owner, instance.GetType(), new ServiceClassAttribute(contractType)
        {
            FactoryMode = ServiceFactoryMode.Delayed,
        })
        {
            // Stored directly rather than through _tryAttachTransient, so this instance's Stopped
            // event is not subscribed.
            _serviceInstance = instance,
        };
        return serviceObject;
    }

    private object _tryAttachTransient(object instance)
    {
        if (instance is ITransientService transientService)
            transientService.Stopped += _onTransientServiceStopped;
        return instance;
    }

    /// <summary>
    /// A stopped transient service clears the cached instance. A singleton with AutoLoad set
    /// builds and caches a new one at once.
    /// </summary>
    private void _onTransientServiceStopped(object? sender, ServiceStoppedEventArgs e)
    {
        if(sender is not ITransientService transientService)
            return;
        // Unsubscribing first means the old handler is no longer registered when GetInstance
        // attaches to a new instance.
        transientService.Stopped -= _onTransientServiceStopped;
        _serviceInstance = null;
        // A null event argument also matches this check and returns without rebuilding.
        if (e is not { AutoLoad: true } || Attribute.FactoryMode != ServiceFactoryMode.Singleton)
            return;
        GetInstance();
    }

    private object? _createServiceInstance(object?[]? args = null)
    {
        try
        {
            // The boolean result is ignored: when no initializer matched, value is null and null
            // is returned. Exceptions from construction are reported and also yield null.
            _factory.TryCreateInstance(args!, out var value);
            return _tryAttachTransient(value!);
        }
        catch (Exception ex)
        {
            ex.Display($"Failed to initialize service [{ServiceType.Name}] :");
            return null;
        }
    }
}
