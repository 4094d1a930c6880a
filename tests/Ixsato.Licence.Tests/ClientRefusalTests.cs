/*
 * Runs each call of the authentication, licence and package REST clients against a local server
 * that refuses every request. For each call it checks the exact method, path and query that was
 * sent, and that the refusal surfaces as an ApiUnauthorizedException with the default unauthorized
 * type, status and message. The constructor points the shared ApiConfiguration hostname at a new
 * server for each test, and Dispose restores the saved hostname and shuts the server down.
 */
using System.Net;
using Ixsato.Licence.ClientServices.REST;
using Ixsato.Licence.Database.Enums;
using Ixsato.Licence.Services.Exceptions;
using Ixsato.Licence.Services.Models;
using LicenceServer;
using Xunit;

namespace Ixsato.Licence.Tests;

/// <summary>
/// The clients against the licence server stand-in, which refuses every request.
/// </summary>
public class ClientRefusalTests : IDisposable
{
    private static readonly Token Token = new("user-1", "alice@mail.example", new DateTime(2030, 1, 2), true, new byte[] { 1, 2, 3 });
    private static readonly AuthenticationClient Authentication = new();
    private static readonly LicencesClient Licences = new();
    private static readonly PackagesClient Packages = new();

    private readonly RefusingLicenceServer _server = new();
    /// <summary>
    /// Read before the constructor overwrites it, so Dispose can put the global setting back as it
    /// was found.
    /// </summary>
    private readonly string _hostname = ApiConfiguration.Options.Hostname;

    public ClientRefusalTests()
    {
        ApiConfiguration.Options.Hostname = _server.Address.ToString();
    }

    public void Dispose()
    {
        ApiConfiguration.Options.Hostname = _hostname;
        _server.Dispose();
    }

    /// <summary>
    /// Each entry pairs the expected request line with the call that should produce it. It shows
    /// the encoding rules: a null hardware name is still sent as an empty parameter, spaces,
    /// slashes and colons are percent-escaped, and the date is written with seven fractional
    /// digits.
    /// </summary>
    public static TheoryData<string, Func<Task>> Calls => new()
    {
        { "POST /v2/Authentication", () => Authentication.LoginAsync(new Authenticate { UserName = "alice", Password = "secret" }) },
        { "DELETE /v2/Authentication/", () => Authentication.LogoutAsync(Token) },
        { "GET /v2/Authentication/AQID", () => Authentication.ValidateTokenAsync(Token) },
        { "GET /v2/Licences/?ids=4&ids=5&includeUser=true&take=10", () => Licences.GetAsync(Token, ids: new[] { 4, 5 }, includeUser: true, take: 10) },
        { "GET /v2/Licences/147/Shared", () => Licences.GetLicenceTokenAsync(Token, 147, LicenceType.Shared) },
        { "POST /v2/Licences/hardware/3?hardwareId=hw%201&hardwareName=", () => Licences.CreateHardwareLicenceAsync(Token, 3, "hw 1", null) },
        { "GET /v2/Licences/accessible/147", () => Licences.GetAccessibleLicenceTypeAsync(Token, 147) },
        { "PUT /v2/Licences/shared/147/2030-01-02T03%3A04%3A05.0000000", () => Licences.UseSharedLicenceAsync(Token, 147, new DateTime(2030, 1, 2, 3, 4, 5)) },
        { "DELETE /v2/Licences/shared/147", () => Licences.ReleaseSharedLicenceAsync(Token, 147) },
        { "GET /v2/Packages/", () => Packages.GetAsync(Token, ids: new[] { 1 }, rightTypes: new[] { PackageRightType.Read }) },
        { "POST /v2/Packages/", () => Packages.CreateAsync(Token, new PackageInfo { Name = "Publisher" }) },
        { "PUT /v2/Packages/7", () => Packages.UpdateAsync(Token, 7, new PackageInfo { Name = "Publisher" }) },
        { "DELETE /v2/Packages/7", () => Packages.DeleteAsync(Token, 7) },
        { "PUT /v2/Packages/7?application_id=147", () => Packages.AddApplicationAsync(Token, 7, 147) },
        { "DELETE /v2/Packages/7?application_id=147", () => Packages.DeleteApplicationAsync(Token, 7, 147) },
        { "GET /v2/Packages/users/dom%2Falice/rights", () => Packages.GetAllUserRightsAsync(Token, "dom/alice") },
        { "GET /v2/Packages/users/rights/?id=7", () => Packages.GetUsersWithRightsAsync(Token, 7) },
        { "PUT /v2/Packages/users/alice/rights/7?overwrite", () => Packages.SetUserRightsAsync(Token, 7, "alice", new Dictionary<PackageRightType, RightAccess> { [PackageRightType.Read] = RightAccess.Read }, true) },
        { "GET /v2/Packages/groups/2/rights/7", () => Packages.GetGroupRightsAsync(Token, 7, 2) },
    };

    [Theory]
    [MemberData(nameof(Calls))]
    public async Task EveryCallIsRefusedAsUnauthorized(string request, Func<Task> call)
    {
        // ThrowsAsync awaits the call, so the refusal arrives as the exception itself, not
        // wrapped.
        var refusal = await Assert.ThrowsAsync<ApiUnauthorizedException>(call);

        // LastRequest holds the method and the path with its query, as in the request strings of
        // Calls.
        Assert.Equal(request, _server.LastRequest);
        Assert.Equal((HttpStatusCode.Unauthorized, ExceptionType.UnauthorizedException_Default, "Pas d'accès à cet objet."), (refusal.StatusCode, refusal.ExceptionType, refusal.Message));
    }

    [Fact]
    public void BlockingCallsWrapTheRefusal()
    {
        // The blocking Get waits on the async call, so the refusal comes wrapped in an
        // AggregateException.
        var error = Assert.Throws<AggregateException>(() => Licences.Get(Token));

        Assert.IsType<ApiUnauthorizedException>(error.InnerException);
    }
}
