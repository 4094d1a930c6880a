/*
 * Single-precision counterpart of IxsatoPolyline, passing its IxsatoPointF vertices and isClosed
 * flag straight to PolilyneBase.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoPolylineF : PolilyneBase<IxsatoPointF>
    {
        #region Constructors
        public IxsatoPolylineF(IEnumerable<IxsatoPointF> points = null, bool isClosed = false) : base(points, isClosed) {  }
        #endregion

    }
}
