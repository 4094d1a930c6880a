/*
 * Get-only holder for one converted QuadriTask: the top task it came from, the QuadriTask itself
 * and a read-only view of the feature-to-geometries map.
 */
using Ixsato.Core.Extensions;
using Ixsato.Quadri.TaskConnector.DB;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.GeometryConverter
{
    public class GeometryConvertionResult
    {
        public GeometryConvertionResult(Novapoint.Service.TaskConnector.Task mainTask, QuadriTask parentTask, IDictionary<QuadriFeature, IEnumerable<FeatureGeometry>> geometries)
        {
            // As GeometryConvertionBuilder passes them, the geometry sequences inside are
            // deferred, so reading them runs conversions.
            Geometries = geometries.AsReadOnly();
            MainTask = mainTask;
            ParentTask = parentTask;
        }
        public Novapoint.Service.TaskConnector.Task MainTask { get; }
        public QuadriTask ParentTask { get; }
        public IReadOnlyDictionary<QuadriFeature, IEnumerable<FeatureGeometry>> Geometries { get; }
    }
}
