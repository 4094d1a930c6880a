using System.Collections.Generic;

namespace Ixsato.Licence.ClientServices.REST.Common;

/// <summary>
/// Formats lists as the comma separated values of a header or query.
/// </summary>
public static class QueryValueHelper
{
    public static string GetIdListString(IEnumerable<int> ids) => string.Join(",", ids);

    public static string GetEnumListString<T>(IEnumerable<T> values) where T : struct => string.Join(",", values);
}
