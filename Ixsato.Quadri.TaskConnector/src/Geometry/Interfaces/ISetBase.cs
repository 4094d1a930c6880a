using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry.Interfaces
{
    /// <summary>
    /// An ordered list of the set's elements.
    /// </summary>
    interface ISetBase<T> : IList<T>
    {
    }
}
