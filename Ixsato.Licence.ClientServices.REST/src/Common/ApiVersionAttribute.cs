using System;

namespace Ixsato.Licence.ClientServices.REST.Common;

/// <summary>
/// Version of the web service API a client speaks, e.g. "2.0" for the "v2/..." routes.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class ApiVersionAttribute : Attribute
{
    public ApiVersionAttribute(string version)
    {
        Version = new Version(version);
    }

    public Version Version { get; }
}
