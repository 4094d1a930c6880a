using Newtonsoft.Json;

namespace Ixsato.Licence.ClientServices.REST.Common;

/// <summary>
/// The body of a successful answer of the web service.
/// </summary>
public class ApiResponse
{
    public ApiResponse(string content)
    {
        Content = content;
    }

    public string Content { get; }
}

/// <summary>
/// Reads the JSON body of an answer.
/// </summary>
public class JsonDeserializer
{
    public T Deserialize<T>(ApiResponse response) => JsonConvert.DeserializeObject<T>(response.Content);
}
