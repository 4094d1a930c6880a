/*
 * Class-level attribute carrying IServiceAttribute settings; the generic ServiceManager reads each
 * one and registers the marked class under its ContractType.
 */
namespace Ixsato
{
	using System; 

	/// <summary>
	/// AllowMultiple lets one class register under several contracts; derived classes do not
	/// inherit the registration.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class ServiceClassAttribute : Attribute, IServiceAttribute
	{
		public Type ContractType { get; }

		public ServiceOverrideMode OverrideMode {get; set;}
		public bool AutoLoad { get; set; }
		public ServiceFactoryMode FactoryMode { get; set; }
		public string FactoryMethodName { get; set; }

		public ServiceClassAttribute(
			Type contractType)
		{
			this.ContractType = contractType;
		}

		/// <summary>
		/// FactoryMode defaults to Singleton, the enum's first value, unless this overload sets it.
		/// </summary>
		public ServiceClassAttribute(
			Type contractType,
			ServiceFactoryMode factoryMode)
			: this(contractType)
		{
			this.FactoryMode = factoryMode;
		}

	}
}
