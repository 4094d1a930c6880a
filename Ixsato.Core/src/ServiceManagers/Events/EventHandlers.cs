namespace Ixsato.Core.ServiceManagers.Events;

/// <summary>
/// This is a delegate that represents the event handler for the ServiceResolve event in the
/// ServiceManager.
/// </summary>
public delegate void ServiceResolveEventHandler(IServiceManager sender, ServiceResolveEventArgs args);
