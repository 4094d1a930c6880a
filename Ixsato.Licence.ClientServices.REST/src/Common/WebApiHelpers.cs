namespace Ixsato.Licence.ClientServices.REST.Common;

/// <summary>
/// Names of the request headers that carry lists.
/// </summary>
public static class WebApiHelpers
{
    public static string GetIdList(string name) => name + "_list";

    public static string GetEnumList(string name) => name + "_list";
}
