/*
 * Registration settings a service attribute supplies for one contract type.
 */
using System; 

namespace Ixsato
{
	public interface IServiceAttribute
	{
		Type ContractType { get; }

		ServiceOverrideMode OverrideMode { get; set; }
		bool AutoLoad { get; set; }
		ServiceFactoryMode FactoryMode { get; set; }
		string FactoryMethodName { get; set; }
	}
}
