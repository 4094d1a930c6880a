/*
 * A triangle of three single-precision IxsatoPointF corners, stored by TriangleBase and collected
 * into IxsatoTriangleFSet.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoTriangleF : TriangleBase<IxsatoPointF>, ISetableGeometry
    {
        #region Constructors
        public IxsatoTriangleF(IxsatoPointF point1, IxsatoPointF point2, IxsatoPointF point3) : base(point1, point2, point3) { }
        #endregion
    }
}
