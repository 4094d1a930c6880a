/*
 * Modes passed to AddService choosing how a service's instances are produced.
 */
namespace Ixsato
{
	public enum ServiceFactoryMode
	{
		Singleton,
		Instance,
		Delayed,
		StaticMethod,
		Implementation
	}
}
