namespace Ixsato.Licence.ClientServices.REST.Common;

/// <summary>
/// A client of the licence web service.
/// </summary>
public interface IHttpClient
{
}
