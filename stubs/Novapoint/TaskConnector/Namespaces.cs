// Stand-in for names of the Quadri task connector that 015 and 027 import without using anything from them
// (Novapoint.Service.Collections, Novapoint.Service.TaskConnector.Logging, the aliases Tuple and LineType): declared
// empty so that those imports resolve.
namespace Novapoint.Service.TaskConnector
{
    public class Tuple
    {
    }

    public enum LineType
    {
    }
}

namespace Novapoint.Service.TaskConnector.Logging
{
    internal class NamespaceMarker
    {
    }
}

namespace Novapoint.Service.Collections
{
    internal class NamespaceMarker
    {
    }
}
