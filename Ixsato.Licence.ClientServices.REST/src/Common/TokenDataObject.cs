using Ixsato.Licence.Services.Models;

namespace Ixsato.Licence.ClientServices.REST.Common;

/// <summary>
/// A request body carrying the session token beside the data.
/// </summary>
public class TokenDataObject<T>
{
    public TokenDataObject(Token token, T data)
    {
        Token = token;
        Data = data;
    }

    public Token Token { get; }

    public T Data { get; }
}
