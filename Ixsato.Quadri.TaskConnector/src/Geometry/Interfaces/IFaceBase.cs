using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry.Interfaces
{
    /// <summary>
    /// An ordered list of the face's vertices.
    /// </summary>
    interface IFaceBase<T> : IList<T>
    {
    }
}
