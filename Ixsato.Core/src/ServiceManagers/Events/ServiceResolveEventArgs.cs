/*
 * Carries a contract type and its arguments to resolve handlers; one supplies an instance through
 * Resolve.
 */
using System;

namespace Ixsato.Core.ServiceManagers.Events
{
	public class ServiceResolveEventArgs
	{
		public Type ContractType { get; }
		public object[] Args { get; }

		/// <summary>
		/// A null instance leaves this false.
		/// </summary>
		public bool Resolved => ResolvedInstance != null;
		public object? ResolvedInstance { get; private set; }

		public void Resolve(object instance)
		{
			ResolvedInstance = instance;
		}

		public ServiceResolveEventArgs(Type contractType, params object[] args)
		{
			ContractType = contractType;
			Args = args;
		}
	}
}
