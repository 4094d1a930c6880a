/*
 * A polyline of double-precision IxsatoPoint vertices; the vertex list and the isClosed flag are
 * handed to PolilyneBase unchanged.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoPolyline : PolilyneBase<IxsatoPoint>
    {
        #region Constructors
        public IxsatoPolyline(IEnumerable<IxsatoPoint> points = null, bool isClosed = false) : base(points, isClosed) { }
        #endregion
    }
}
