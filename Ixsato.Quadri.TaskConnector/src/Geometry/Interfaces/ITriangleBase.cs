/*
 * Triangle contract: three settable points of type T, also enumerable as a sequence of T.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry.Interfaces
{
    interface ITriangleBase<T> : IEnumerable<T>
    {
        T Point1 { get; set; }
        T Point2 { get; set; }
        T Point3 { get; set; }
    }
}
