using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Ixsato.Licence.Services.Exceptions;
using Ixsato.Licence.Services.Models;
using Newtonsoft.Json;

namespace Ixsato.Licence.ClientServices.REST.Common;

/// <summary>
/// Base of the web service clients. A client named "XyzClient" with [ApiVersion("2.0")] talks to
/// "v2/Xyz/" on the host of <see cref="ApiConfiguration.Options"/>, sends bodies as JSON, and turns
/// every refused call into the <see cref="ApiException"/> that the service's error answer names.
/// </summary>
public abstract class ClientBase : IHttpClient
{
    private static readonly HttpClient httpClient = new HttpClient();

    protected readonly JsonDeserializer jsonDeserializer = new JsonDeserializer();

    private Version ApiVersion => GetType().GetCustomAttribute<ApiVersionAttribute>(true)?.Version ?? new Version(1, 0);

    #region Addresses

    /// <summary>
    /// The address of the client's resource, e.g. "v2/Licences".
    /// </summary>
    protected string GetBaseOrDocumentAddress()
    {
        string name = GetType().Name;
        if (name.EndsWith("Client")) name = name.Substring(0, name.Length - "Client".Length);
        return $"v{ApiVersion.Major}/{name}";
    }

    protected string GetFullAddress(string suffix = "") => GetBaseOrDocumentAddress() + "/" + suffix;

    protected string GetTokenAddress(Token token) => GetFullAddress(Uri.EscapeDataString(Convert.ToBase64String(token?.PrivateToken ?? new byte[0])));

    /// <summary>
    /// Pairs names and values: ("ids", ids, "skip", skip) gives { ids: ids, skip: skip }.
    /// </summary>
    protected IDictionary<string, object> GetParameter(params object[] namesAndValues)
    {
        var parameter = new Dictionary<string, object>();
        for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
            parameter[(string) namesAndValues[i]] = namesAndValues[i + 1];
        return parameter;
    }

    /// <summary>
    /// Null values are left out; a list gives its key once per value.
    /// </summary>
    protected string CreateParameterQueryString(IDictionary<string, object> parameter)
    {
        var parts = new List<string>();
        foreach (var pair in parameter.Where(p => p.Value != null))
        {
            IEnumerable values = pair.Value is IEnumerable list && !(pair.Value is string) ? list : new[] { pair.Value };
            foreach (object value in values)
                parts.Add(Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(value is bool b ? (b ? "true" : "false") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)));
        }
        return string.Join("&", parts);
    }

    #endregion

    #region Requests

    protected Task<T> GetAsync<T>(string address, Token token) => SendAsyncMsg<Token, T>(NewRequest(HttpMethod.Get, address, token));

    protected Task<T> PostAsync<T>(string address, object body) => SendAsyncMsg<object, T>(NewRequest(HttpMethod.Post, address, body));

    protected Task<TOut> PostAsync<TIn, TOut>(string address, TIn body) => SendAsyncMsg<TIn, TOut>(NewRequest(HttpMethod.Post, address, body));

    protected Task PutAsync(string address, Token token) => SendAsyncMsg(NewRequest(HttpMethod.Put, address, token));

    protected Task PutAsync<T>(string address, T body) => SendAsyncMsg(NewRequest(HttpMethod.Put, address, body));

    protected Task DeleteAsync(string address, Token token) => SendAsyncMsg(NewRequest(HttpMethod.Delete, address, token));

    /// <summary>
    /// Blocking GET of a path below the client's resource.
    /// </summary>
    protected ApiResponse ExecuteGet(string path, Token token) => new ApiResponse(Send(NewRequest(HttpMethod.Get, GetFullAddress(path), token)).GetAwaiter().GetResult());

    /// <summary>
    /// Blocking PUT of a path below the client's resource; the token travels with the body.
    /// </summary>
    protected ApiResponse ExecutePut(string path, Token token, object body) => new ApiResponse(Send(NewRequest(HttpMethod.Put, GetFullAddress(path), new TokenDataObject<object>(token, body))).GetAwaiter().GetResult());

    protected HttpContent CreateContentWithToken(Token token) => CreateContent(token);

    protected void ApplyClientVersion(HttpRequestMessage request) => request.Headers.Add("api-version", ApiVersion.ToString());

    protected async Task<TOut> SendAsyncMsg<TIn, TOut>(HttpRequestMessage request)
    {
        string content = await Send(request).ConfigureAwait(false);
        return JsonConvert.DeserializeObject<TOut>(content);
    }

    protected async Task SendAsyncMsg(HttpRequestMessage request)
    {
        await Send(request).ConfigureAwait(false);
    }

    private HttpRequestMessage NewRequest(HttpMethod method, string address, object body)
    {
        var request = new HttpRequestMessage(method, address) { Content = CreateContent(body) };
        ApplyClientVersion(request);
        return request;
    }

    private static HttpContent CreateContent(object body) => new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

    /// <summary>
    /// Sends the request to the configured host and gives the answer's body; a refused call throws
    /// the <see cref="ApiException"/> of the error the service answered.
    /// </summary>
    private static async Task<string> Send(HttpRequestMessage request)
    {
        using (request)
        {
            if (!request.RequestUri.IsAbsoluteUri)
                request.RequestUri = new Uri(new Uri(ApiConfiguration.Options.Hostname.TrimEnd('/') + "/"), request.RequestUri);

            using (var response = await httpClient.SendAsync(request).ConfigureAwait(false))
            {
                string content = response.Content is null ? null : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                    throw GetApiException(response.StatusCode, response.ReasonPhrase, content);
                return content;
            }
        }
    }

    private static ApiException GetApiException(HttpStatusCode statusCode, string reason, string content)
    {
        ApiResponseException error = null;
        try
        {
            error = JsonConvert.DeserializeObject<ApiResponseException>(content ?? string.Empty);
        }
        catch (JsonException)
        {
            // Not an error answer of the service: only the status code tells what happened.
        }

        if (error is null)
            return ApiException.Default(statusCode, reason);
        if (error.StatusCode == 0)
            error.StatusCode = statusCode;
        return ApiException.FromResponse(error);
    }

    #endregion
}
