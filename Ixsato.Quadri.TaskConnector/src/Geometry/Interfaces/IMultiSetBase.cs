using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry.Interfaces
{
    /// <summary>
    /// An ordered list of the multi-set's sets.
    /// </summary>
    interface IMultiSetBase<T> : IList<T>
    {
    }
}
