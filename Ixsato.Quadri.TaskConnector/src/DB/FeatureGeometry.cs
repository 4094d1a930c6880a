/*
 * Pairs a Cyvovo Novapoint geometry, exposed as Parent, with an IxsatoGeometryBase instance; both
 * are set once in the constructor and are read-only afterwards.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Quadri.TaskConnector.DB
{
    public class FeatureGeometry
    {
        public FeatureGeometry(Cyvovo.Novapoint.Service.Geometry.Geometry parent, IxsatoGeometryBase geometry)
        {
            Parent = parent;
            Geometry = geometry;
        }

        public Cyvovo.Novapoint.Service.Geometry.Geometry Parent { get; }
        public IxsatoGeometryBase Geometry { get; }
    }
}
