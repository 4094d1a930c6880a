/*
 * Modes given to AddService choosing how a new registration treats an existing one.
 */
namespace Ixsato
{
	public enum ServiceOverrideMode
	{ 
		None, 
		Silent, 
		Allow
	}

}
