/*
 * Exposes static REST service options through a get-only auto-property; the private helper returns
 * null.
 */
using Ixsato.Licence.ClientServices.REST.Common;

namespace Ixsato.Licence.ClientServices.REST;

class ApiConfiguration
{
    static string TryReadSystemVariableOverload()
    {
        return null;

    }
    
   
    public static RestApiServiceOptions Options
    {
        get;
    }
}
