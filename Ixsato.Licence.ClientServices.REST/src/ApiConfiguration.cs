using System;
using Ixsato.Licence.ClientServices.REST.Common;

namespace Ixsato.Licence.ClientServices.REST;

public class ApiConfiguration
{
    /// <summary>
    /// One shared instance for all callers; changes made to it affect every client.
    /// </summary>
    public static RestApiServiceOptions Options { get; } = new()
    {
        // The environment variable IXSATO_LICENCE_SERVICE points a run at another service address.
        Hostname = Environment.GetEnvironmentVariable(HostnameVariable) ?? "https://licenses-service.example"
    };

    public const string HostnameVariable = "IXSATO_LICENCE_SERVICE";
}
