/*
 * A triangle of three double-precision IxsatoPoint corners, held by TriangleBase, and the element
 * type of IxsatoTriangleSet.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoTriangle : TriangleBase<IxsatoPoint>, ISetableGeometry
    {
        #region Constructors

            public IxsatoTriangle(IxsatoPoint point1, IxsatoPoint point2, IxsatoPoint point3) : base(point1, point2, point3) { }
        #endregion
    }
}
