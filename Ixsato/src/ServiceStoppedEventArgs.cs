/*
 * Two shared immutable instances; the private constructor prevents others, and AutoLoad is
 * readable only inside the library.
 */
namespace Ixsato
{
	public sealed class ServiceStoppedEventArgs
	{
		private ServiceStoppedEventArgs()
		{ }

		public static ServiceStoppedEventArgs Empty { get; } = new ServiceStoppedEventArgs
		{
			AutoLoad = false
		};

		public static ServiceStoppedEventArgs AutoLoadNewService { get; } = new ServiceStoppedEventArgs
		{
			AutoLoad = true
		};

		internal bool AutoLoad { get; private set; }
	}
}
