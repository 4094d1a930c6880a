/*
 * Ordered list of T vertices plus a settable IsClosed flag.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry.Interfaces
{
    interface IPolylineBase<T> : IList<T>
    {
        bool IsClosed { get; set; }
    }
}
