/*
 * Declares the handler signature for IServiceManager.ServiceResolve events.
 */
namespace Ixsato
{
	using System.Collections.Concurrent;
	using Internal;
	using Ixsato.Common.DependencyInjection;

	public delegate void ServiceResolveEventHandler(IServiceManager sender, ServiceResolveEventArgs args);
}
