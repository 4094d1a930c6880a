/*
 * Collects IxsatoTriangleF triangles in a SetBase; as IMultiSetableGeometry it is the element type
 * of IxsatoMultiSurfaceF.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoTriangleFSet : SetBase<IxsatoTriangleF>, ISetableGeometry, IMultiSetableGeometry
    {
        #region Constructors

        public IxsatoTriangleFSet(IEnumerable<IxsatoTriangleF> elements = null) : base(elements) { }
        #endregion
    }
}
