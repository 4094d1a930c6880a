using Ixsato.Licence.ClientServices.REST.Common;

namespace Ixsato.Licence.ClientServices.REST;

public class ApiConfiguration
{
    /// <summary>
    /// One shared instance for all callers; changes made to it affect every client.
    /// </summary>
    public static RestApiServiceOptions Options { get; } = new()
    {
        Hostname = "https://licenses-service.example"
    };
}
