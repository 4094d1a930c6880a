/*
 * The single-precision counterpart of IxsatoFace, holding IxsatoPointF vertices through FaceBase;
 * null points give an empty face.
 */
using System.Collections.Generic;
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoFaceF : FaceBase<IxsatoPointF>, ISetableGeometry
    {
        #region Constructors
        public IxsatoFaceF(IEnumerable<IxsatoPointF> points = null) : base(points) { }
        #endregion

    }
}
