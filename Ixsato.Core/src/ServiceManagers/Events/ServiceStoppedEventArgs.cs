/*
 * Exposes two shared instances that differ only in the internal AutoLoad flag.
 */
namespace Ixsato.Core.ServiceManagers.Events
{
	public sealed class ServiceStoppedEventArgs
	{
		public static ServiceStoppedEventArgs Empty { get; } = new ServiceStoppedEventArgs()
		{
			AutoLoad = false
		};

		public static ServiceStoppedEventArgs AutoLoadNewService { get; } = new ServiceStoppedEventArgs()
		{
			AutoLoad = true
		};

		internal bool AutoLoad { get; private set; }

		/// <summary>
		/// Private, so no other instances can be created.
		/// </summary>
		private ServiceStoppedEventArgs() { }
	}
}
