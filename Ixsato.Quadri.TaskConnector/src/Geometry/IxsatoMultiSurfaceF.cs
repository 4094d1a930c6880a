/*
 * Single-precision counterpart of IxsatoMultiSurface, collecting IxsatoTriangleFSet surfaces in a
 * MultiSetBase; a null argument gives an empty collection.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoMultiSurfaceF : MultiSetBase<IxsatoTriangleFSet>, ISetableGeometry
    {
        #region Constructors
        public IxsatoMultiSurfaceF(IEnumerable<IxsatoTriangleFSet> elements = null) : base(elements) { }

        #endregion
    }
}
