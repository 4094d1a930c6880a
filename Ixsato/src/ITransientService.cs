/*
 * Transient services raise Stopped with ServiceStoppedEventArgs when they end.
 */
using System;

namespace Ixsato
{
	public interface ITransientService
	{ 
		event EventHandler<ServiceStoppedEventArgs> Stopped;
	}
}
