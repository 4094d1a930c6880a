using System;

namespace Ixsato.Core.ServiceManagers.Attributes
{
	/// <summary>
	/// Describes a service that will be automatically loaded by the ServiceManager
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportServiceAttribute : Attribute, IServiceAttribute
	{
		/// <summary>
		/// The type of the service that will be created
		/// </summary>
		public Type ContractType { get; }

		/// <summary>
		/// The type wich describes the service contract type (used by external programs), this type must be at least Public, can be sealed or abstract.
		/// </summary>
		public Type ServiceType { get; }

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
		/// Get or Sets the priority of the service when multiple implementation of the same contract are found.
		/// The lowest priority wins. Default value = UInt32.MaxValue.
		/// </summary>
		public uint Priority { get; set; } = uint.MaxValue;

		/// <summary>
		/// Creates a new <see cref="ExportServiceAttribute"/>
		/// </summary>
		/// <param name="contractType">The name  of the service told to external programs. Must not be null or empty (after trimming)</param>
		/// <param name="serviceType">The type of the service that will be created.</param>
		public ExportServiceAttribute(Type contractType, Type serviceType)
        {
            // No validation is done; both types are stored as given. The other settings keep their
            // defaults: no override, no auto-load, a constructor factory, and Priority at
            // uint.MaxValue. That is the largest uint, so any explicitly set priority is lower or
            // equal.
            ContractType = contractType;
			ServiceType = serviceType;
        }

		/// <summary>
		/// Creates a new <see cref="ExportServiceAttribute"/>
		/// </summary>
		public ExportServiceAttribute(Type contractType, Type serviceType, ServiceFactoryMode factoryMode)
			: this(contractType, serviceType)
		{
			// This runs after the chained constructor, so it replaces the Constructor default.
			// FactoryMethodName still has to be set on its own for a static-method factory.
			FactoryMode = factoryMode;
		}
	}
}
