/*
 * Arguments for ServiceResolve: a handler reads ContractType and Args and supplies an instance
 * through Resolve.
 */
using System; 

namespace Ixsato
{
	public class ServiceResolveEventArgs
	{
		public Type ContractType {get;}
		public object[] Args { get; }

		/// <summary>
		/// Resolve(null) leaves Resolved false, since only a non-null instance counts.
		/// </summary>
		public bool Resolved => ResolvedInstance != null;

		public object ResolvedInstance {get; private set;}

		public void Resolve(object instance)
		{
			ResolvedInstance = instance;
		}

		public ServiceResolveEventArgs(Type contractType , params object[] args)
		{
			this.ContractType = contractType;  
			this.Args = args; 
		}
	}
}
