/*
 * Groups IxsatoFaceF faces in a SetBase collection; as IMultiSetableGeometry it can itself be an
 * element of a MultiSetBase.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoFaceFSet : SetBase<IxsatoFaceF>, ISetableGeometry, IMultiSetableGeometry
    {
        #region Constructors

        public IxsatoFaceFSet(IEnumerable<IxsatoFaceF> elements = null) : base(elements) { }
        #endregion
    }
}
