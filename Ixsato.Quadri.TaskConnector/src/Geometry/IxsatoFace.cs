/*
 * A face of double-precision IxsatoPoint vertices; list behaviour comes from FaceBase, and null
 * points give an empty face.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoFace : FaceBase<IxsatoPoint>, ISetableGeometry
    {
        #region Constructors
        public IxsatoFace(IEnumerable<IxsatoPoint> points = null) : base(points) { }
        #endregion

    }
}
