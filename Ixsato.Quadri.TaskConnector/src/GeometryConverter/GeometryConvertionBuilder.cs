/*
 * Converts the geometries of a TaskResult, producing one GeometryConvertionResult per QuadriTask
 * that maps each QuadriFeature to its converted geometries.
 */
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Quadri.TaskConnector.Extensions;
using Ixsato.Quadri.TaskConnector.GeometryExtractor;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Quadri.TaskConnector.GeometryConverter
{
    public class GeometryConvertionBuilder
    {
        public GeometryConvertionBuilder()
        {
        }

        public IEnumerable<GeometryConvertionResult> Build(TaskResult taskResult, double lodValue)
        {
            // Deferred: each enumeration of the returned sequence redoes the work. ToDictionary
            // throws if two features are equal keys. lodValue becomes GetConverted's coef, which
            // only extrusion solids use.
            return taskResult.Children.Select(qt => new GeometryConvertionResult(taskResult.Parent, qt, this._getConvertionResult(qt, lodValue).ToDictionary(kvp => kvp.Key, kvp => kvp.Value)));
        }

        private IEnumerable<KeyValuePair<QuadriFeature, IEnumerable<FeatureGeometry>>> _getConvertionResult(QuadriTask quadriTask, double lodValue)
        {
            foreach (var qf in quadriTask.Children)
            {
                yield return new KeyValuePair<QuadriFeature, IEnumerable<FeatureGeometry>>(qf, this._getFeatureGeometries(qf, lodValue));
            }
        }

        private IEnumerable<FeatureGeometry> _getFeatureGeometries(QuadriFeature quadriFeature, double lodValue)
        {
            // Not materialized, so conversions run again each time a stored sequence is
            // enumerated.
            return quadriFeature.Children.Select(g => new FeatureGeometry(g, g.GetConverted(lodValue)));
        }
    }
}
