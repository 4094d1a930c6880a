/*
 * Collects IxsatoTriangleSet surfaces in a MultiSetBase, which reports MultiSet as its geometry
 * type; null input gives an empty collection.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoMultiSurface : MultiSetBase<IxsatoTriangleSet>, ISetableGeometry
    {
        #region Constructors
        public IxsatoMultiSurface(IEnumerable<IxsatoTriangleSet> elements = null) : base(elements) { }

        #endregion
    }
}
