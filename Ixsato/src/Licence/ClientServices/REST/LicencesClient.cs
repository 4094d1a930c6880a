using System;
using System.Collections.Generic;
using System.Web;
using Ixsato.Licence.ClientServices.REST.Common;
using System.Linq;
using Ixsato.Licence.Client.Common;
using Ixsato.Licence.Database.Enums;
using Ixsato.Licence.Database.ResourceMessages;
using Ixsato.Licence.Services.Common;
using Ixsato.Licence.Services.Interfaces;
using Ixsato.Licence.Services.Models;
using System.Threading.Tasks;

namespace Ixsato.Licence.ClientServices.REST;

[ApiVersion("2.0")]
public class LicencesClient : ClientBase
{
    public Database.Models.Licence[] Get(Token token, int[] ids = null, int[] orderIds = null, string[] userIds = null, string[] hardwareIds = null, bool? includeOrder = null, bool? includeUser = null, bool? includePackage = null, int? skip = null, int? take = null)
    {
        // Task.Run moves the async call off the caller's synchronization context, so blocking on
        // Result here does not deadlock a WPF UI thread; server failures arrive wrapped in
        // AggregateException.
        return Task.Run(() => GetAsync(token, ids, orderIds, userIds, hardwareIds, includeOrder, includeUser, includePackage, skip, take)).Result;
    }

    /// <summary>
    /// Retrieves licences based on specific conditions. All parameters can be empty.
    /// </summary>
    /// <param name="token">Token to identify the context.</param>
    /// <param name="ids">Ids of the licences to be fetched.</param>
    /// <param name="orderIds">Filters all orders with the corresponding order ids.</param>
    /// <param name="userIds">Filters all licences belonging to the user ids.</param>
    /// <param name="hardwareIds">Filters all licences belonging to the hardware ids.</param>
    /// <param name="includeOrder">Includes the corresponding order information if available.</param>
    /// <param name="includeUser">Includes the corresponding user information if available.</param>
    /// <param name="includePackage">Includes the corresponding package information if available.</param>
    /// <param name="skip">Parameter for pagination: Skip items to retrieve from index 0.</param>
    /// <param name="take">Parameter for pagination: The maximum amount of items to take from the index.</param>
    /// <returns>All matching licences.</returns>
    public async Task<Database.Models.Licence[]> GetAsync(Token token, int[] ids = null, int[] orderIds = null, string[] userIds = null, string[] hardwareIds = null, bool? includeOrder = null, bool? includeUser = null, bool? includePackage = null, int? skip = null, int? take = null)
    {
        // Each name is paired with its value, so the query string keys match the parameter names
        // exactly, for example "skip" and "take".
        IDictionary<string, object> parameter = GetParameter(nameof(ids), ids, nameof(orderIds), orderIds, nameof(userIds), userIds, nameof(hardwareIds), hardwareIds, nameof(includeOrder), includeOrder, nameof(includeUser), includeUser, nameof(includePackage), includePackage, nameof(skip), skip, nameof(take), take);
        // The "?" is always appended, so with no filters the address ends in a bare "?".
        return await GetAsync<Database.Models.Licence[]>(GetFullAddress("?" + CreateParameterQueryString(parameter)), token);
    }
        
    public async Task<byte[]> GetLicenceTokenAsync(Token token, int appId, LicenceType licenceType)
    {
        // The licence type enum is formatted by name into the path, for example "5/Shared" for
        // appId 5.
        return await GetAsync<byte[]>(GetFullAddress($"{appId}/{licenceType}"), token);
    }

    /// <summary>
    /// Creates a hardware licence based on daily bases. It is possible to only create the number of hardware licences as specified in the order.
    /// </summary>
    /// <param name="token">User token</param>
    /// <param name="orderId">Order id of the order that contains the package for the licence.</param>
    /// <param name="hardwareId">Id of the hardware of the client.</param>
    /// <param name="hardwareName">Name of the hardware at the client.</param>
    /// <returns>The licence.</returns>
    public async Task<Database.Models.Licence> CreateHardwareLicenceAsync(Token token, int orderId, string hardwareId, string hardwareName)
    {
        // Null hardware id or name is sent as an empty value rather than dropping the query key,
        // and both are escaped so spaces or ampersands in a machine name cannot break the query.
        return await PostAsync<Database.Models.Licence>(GetFullAddress($"hardware/{orderId}?hardwareId={Uri.EscapeDataString(hardwareId ?? string.Empty)}&hardwareName={Uri.EscapeDataString(hardwareName ?? string.Empty)}"), token);
    }
        
    public async Task<LicenceType[]> GetAccessibleLicenceTypeAsync(Token token,int appId)
    {
        return await GetAsync<LicenceType[]>(GetFullAddress($"accessible/{appId}"), token);
    }
        

    /// <summary>
    /// Give the information to the server, that the token is used borrowing a shared licence.
    /// </summary>
    public async Task UseSharedLicenceAsync(Token token, int appId ,DateTime expiredDateBorrowShareLicence)
    {
        // The DateTime goes into the path in the invariant round-trip form, escaped.
        await PutAsync(GetFullAddress($"shared/{appId}/{Uri.EscapeDataString(expiredDateBorrowShareLicence.ToString("o", System.Globalization.CultureInfo.InvariantCulture))}"), token);
    }

    /// <summary>
    /// Give the information to the server, that the token is not anymore used for borrowing a shared licence.
    /// </summary>
    public async Task ReleaseSharedLicenceAsync(Token token, int appId)
    {
        // Releasing needs only the app id; the server identifies the borrower from the token.
        await DeleteAsync(GetFullAddress($"shared/{appId}"), token);
    }

}
