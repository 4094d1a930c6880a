/*
 * Turns the geometries from the earlier conversion results into Revit DirectShape elements, inside
 * a transaction named after the step title. Features whose geometry maps to nothing create no
 * element. Any exception, including cancellation, is stored on the shared state and reported as an
 * abort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector.Geometry;
using Ixsato.Quadri.TaskConnector.GeometryConverter;
using Ixsato.Revit.QuadriConnector.Core.Extension;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
    /// <summary>
    /// Last step of the import: each converted feature becomes one DirectShape of the document, built from its surfaces,
    /// polylines and points, in one transaction.
    /// </summary>
    public class AddGeometryToRevitStep : Step<ImportStateStep, CompositeProgression>
    {
        public AddGeometryToRevitStep(string title) : base(title)
        { }

        protected override void _execute(ImportStateStep state, CompositeProgression Progression, CancellationToken token)
        {
            // A state already faulted by an earlier step makes this step do nothing except report
            // an abort.
            if (state.IsFaulted)
            {
                Progression.RaiseAborted(string.Empty);
                return;
            }

            try
            {
                var features = state.ConversionResults.SelectMany(r => r.Geometries).ToList();
                // Commit is reached only when every feature succeeded; on an exception the using
                // scope disposes the started transaction without committing before the catch runs.
                using var transaction = new Transaction(state.Document, Title);
                transaction.Start();

                for (var index = 0; index < features.Count; index++)
                {
                    // Cancellation throws here and is handled by the catch below like any other
                    // failure.
                    token.ThrowIfCancellationRequested();

                    var geometryObjects = features[index].Value
                        .SelectMany(g => _toRevitGeometryObjects(g.Geometry))
                        .ToList();
                    if (geometryObjects.Any())
                    {
                        var directShape = DirectShape.CreateElement(state.Document, new ElementId(BuiltInCategory.OST_GenericModel));
                        directShape.ApplicationId = AppConstants.VendorId;
                        // Ties the element to its source through the parent's id, read back as
                        // text.
                        directShape.ApplicationDataId = features[index].Key.Parent.Id.ToString();
                        directShape.SetShape(geometryObjects);
                        directShape.SetName(features[index].Key.Name);
                    }

                    // Progress counts features, including empty ones: with 4 features it goes
                    // 0.25, 0.5, 0.75, 1.0.
                    Progression.RaiseProgressChanged((double)(index + 1) / features.Count);
                }

                transaction.Commit();
            }
            catch (Exception ex)
            {
                state.SetException(ex);
                Progression.RaiseAborted(string.Empty);
            }
        }

        /// <summary>
        /// Unmatched geometry types yield no objects. A point becomes one Revit Point at its
        /// coordinates.
        /// </summary>
        private static IEnumerable<GeometryObject> _toRevitGeometryObjects(Ixsato.Quadri.TaskConnector.Geometry.Base.IxsatoGeometryBase geometry) => geometry switch
        {
            IxsatoMultiSurface multiSurface => multiSurface.ToRevitGeometryObjects(null),
            IxsatoTriangleSet triangleSet => triangleSet.ToRevitGeometryObjects(null),
            IxsatoPolyline polyline => polyline.ToRevitGeometryObjects(null),
            IxsatoPoint point => new GeometryObject[] { Autodesk.Revit.DB.Point.Create(point.ToXYZ()) },
            _ => Enumerable.Empty<GeometryObject>()
        };
    }
}
