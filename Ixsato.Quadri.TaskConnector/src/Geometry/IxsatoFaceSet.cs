/*
 * Groups double-precision IxsatoFace faces in a SetBase collection; as IMultiSetableGeometry it
 * can also be an element of a MultiSetBase.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoFaceSet : SetBase<IxsatoFace>, ISetableGeometry, IMultiSetableGeometry
    {
        #region Constructors

        public IxsatoFaceSet(IEnumerable<IxsatoFace> elements = null) : base(elements) { }
        #endregion
    }
}
