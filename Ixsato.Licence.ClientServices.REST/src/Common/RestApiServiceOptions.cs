namespace Ixsato.Licence.ClientServices.REST.Common;

/// <summary>
/// Where the licence web service is reached.
/// </summary>
public class RestApiServiceOptions
{
    public string Hostname { get; set; }
}
