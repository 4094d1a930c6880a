using System.Threading.Tasks;
using Ixsato.Licence.ClientServices.REST.Common;
using Ixsato.Licence.Services.Models;

namespace Ixsato.Licence.ClientServices.REST;

/// <summary>
/// Client for accessing the web service over ReST interface to hold authentication features.
/// </summary>
[ApiVersion("2.0")]
public class AuthenticationClient : ClientBase
{
    /// <summary>
    /// Logs the user in and retrieves a session token to determine rights.
    /// </summary>
    /// <param name="authenticate">Authentication everything throughs standard database authentication.</param>
    /// <returns>Token that is used to authenticate all requests afterwards.</returns>
    public async Task<Token> LoginAsync(Authenticate authenticate)
    {
        // Login posts the credentials before any token exists, so the request uses the base
        // address rather than the full resource address.
        return await PostAsync<Token>(GetBaseOrDocumentAddress(), authenticate);
    }

    /// <summary>
    /// Logs the user out. The token is no longer valid.
    /// </summary>
    /// <param name="token">Token to be invalidated.</param>
    public async Task LogoutAsync(Token token)
    {
        // Logout is a DELETE on the resource address carrying the token that is being invalidated.
        await DeleteAsync(GetFullAddress(), token);
    }

    /// <summary>
    /// Validates if a token is correct and valid.
    /// 
    /// This call extends the session of a user, if the user is valid and exists.
    /// </summary>
    /// <param name="token">Token to be checked.</param>
    public async Task<bool> ValidateTokenAsync(Token token)
    {
        // The token goes into the address and is also passed as the request token, so the check
        // itself counts as activity and extends the session.
        return await GetAsync<bool>(GetTokenAddress(token), token);
    }
}
