/*
 * Groups several implementations of one contract under a single service entry, keyed by
 * implementation type. Implementations are added either as types or as existing instances.
 * Resolving asks each implementation for an instance and returns all of them in one object array.
 */
using Ixsato.Core.Helpers;
using Ixsato.Core.ServiceManagers.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Core.ServiceManagers
{
	internal class ServiceObjectCollection : IServiceObject
	{
		private readonly ServiceManager _owner;

		private Dictionary<Type, ServiceObject> _implementations;
		public Dictionary<Type, ServiceObject> Implementations => ObjectHelper.GetProperty(ref _implementations, () => new Dictionary<Type, ServiceObject>());

		public Attributes.IServiceAttribute Attribute { get; }

		public bool Instanciated => true;

		public ServiceObjectCollection(ServiceManager owner, Type contractType)
		{
			_owner = owner;
			// The collection's own attribute uses Implementation mode and no auto-load; its
			// contract type is reused for every member.
			Attribute = new ServiceClassAttribute(contractType, ServiceFactoryMode.Implementation)
			{
				AutoLoad = false,
				OverrideMode = ServiceOverrideMode.None
			};
		}

		public void AddImplementation(Type implementationType, Attributes.IServiceAttribute attribute)
		{
			// Each member gets a fresh attribute: StaticMethod becomes
			// StaticMethodDefaultConstructorFallback, any other mode becomes Constructor, and
			// overriding is silent.
			var serviceObject = new ServiceObject(_owner, implementationType, new ServiceClassAttribute(Attribute.ContractType)
			{
				FactoryMode = attribute.FactoryMode == ServiceFactoryMode.StaticMethod ? ServiceFactoryMode.StaticMethodDefaultConstructorFallback : ServiceFactoryMode.Constructor,
				FactoryMethodName = attribute.FactoryMethodName,
				OverrideMode = ServiceOverrideMode.Silent,
				AutoLoad = false
			});

			// Registering the same implementation type a second time throws, whether the first
			// registration came as a type or an instance.
			if (Implementations.TryGetValue(implementationType, out _) is false)
			{
				Implementations.Add(implementationType, serviceObject);
			}
			else
			{
				throw new Exceptions.ServiceAlreadyExistException("The given implementation is already registered");
			}
		}

		public void RegisterInstance(object instance)
		{
			var implementationType = instance.GetType();

			if (Implementations.TryGetValue(implementationType, out _) is false)
			{
				var serviceObject = ServiceObject.CreateFromInstance(_owner, Attribute.ContractType, instance);
				Implementations.Add(implementationType, serviceObject);
			}
			else
			{
				throw new Exceptions.ServiceAlreadyExistException("The given implementation is already registered");
			}
		}

		public object GetInstance(params object?[] args)
		{
			// A failing implementation leaves null in its slot instead of stopping the others; for
			// example, three implementations where the second throws give [a, null, c].
			var result = new object[Implementations.Count];

			for (int i = 0; i < Implementations.Count; i++)
			{
				ServiceObject? so = Implementations.ElementAt(i).Value;
				try
				{
					result[i] = so.GetInstance(args);
				}
				catch
				{
					Console.WriteLine($"WARNING : Cannot resolve service implementation for contract type : {so.ServiceType}");
				}
			}

			return result;
		}
	}
}
