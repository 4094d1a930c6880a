using System;

namespace Ixsato.Core.ServiceManagers.Attributes
{
	/// <summary>
	/// Describes a service that will be automatically loaded by the ServiceManager
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class ServiceClassAttribute : Attribute, IServiceAttribute
	{
		/// <summary>
		/// The type of the service that will be created
		/// </summary>
		public Type ContractType { get; }

		/// <summary>
		/// Tells what the ServiceManager must do if the service is already present
		/// </summary>
		public ServiceOverrideMode OverrideMode { get; set; } = ServiceOverrideMode.None;

		/// <summary>
		/// Tells if the ServiceManager must instanciate this service on it's startup.
		/// </summary>
		public bool AutoLoad { get; set; } = false;

		/// <summary>
		/// Tells the service manager how it must instanciate the ServiceType : by using contructor or a static method. Default value is ServiceFactoryMode.Constructor
		/// </summary>
		public ServiceFactoryMode FactoryMode { get; set; } = ServiceFactoryMode.Constructor;

		/// <summary>
		/// Tells the service manager what is the name of the method that must be called when FactoryMode = ServiceFactoryMode.StaticMethod
		/// </summary>
		public string? FactoryMethodName { get; set; }

		/// <summary>
		/// Only the contract type is required. Override mode, auto-load and factory mode keep their
		/// defaults unless set.
		/// </summary>
		public ServiceClassAttribute(Type contractType)
		{
			ContractType = contractType;
		}

		/// <summary>
		/// ServiceObjectCollection uses this form to describe its group as an Implementation-mode
		/// entry. FactoryMethodName stays null here.
		/// </summary>
		public ServiceClassAttribute(Type contractType, ServiceFactoryMode factoryMode)
			:this(contractType)
		{
			FactoryMode = factoryMode;
		}
	}
}
