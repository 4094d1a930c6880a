/*
 * Collects IxsatoTriangle triangles in a SetBase; GeometryConversionHelper fills it, and
 * IxsatoMultiSurface groups several of them.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoTriangleSet : SetBase<IxsatoTriangle>, ISetableGeometry, IMultiSetableGeometry
    {
        #region Constructors

        public IxsatoTriangleSet(IEnumerable<IxsatoTriangle> elements = null) : base(elements) { }
        #endregion

           
    }
}
