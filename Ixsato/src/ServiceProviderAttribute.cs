/*
 * Assembly-level marker without data; allowed once per assembly.
 */
using System; 

namespace Ixsato
{ 
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
	public sealed class ServiceProviderAttribute : Attribute
	{ 

	}
}
