/*
 * Turns imported feature geometry into Revit DirectShape elements and writes the feature's
 * property values into their parameters. ConvertToElementId reads each geometry's triangulated
 * surface twice: once as a tessellated mesh and once as the triangle edges drawn as bound lines.
 * It passes both lists to _getElementId. That method picks a category, deletes any earlier shape
 * made for the same feature and application id, creates a new DirectShape and fills its parameters
 * through _updateParameters.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Quadri.TaskConnector.Wrapper;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Import;
using Autodesk.Revit.DB;
using Novapoint.Service.TaskConnector;
using Cyvovo.Novapoint.Service.Geometry;
using Feature = Novapoint.Service.TaskConnector.Feature;
using LineType = Novapoint.Service.TaskConnector.LineType;

#endregion

namespace Ixsato.Revit.QuadriConnector.Core.Extension;

internal static class FeatureGeometryExtension
{
    internal static IEnumerable<ElementId> ConvertToElementId(this IEnumerable<FeatureGeometry> featureGeometries,
        ImportStateStep context, Transform transform,
        QuadriFeature feature)
    {
        // Returns the transformed segment as one bound line, or nothing when its ends are too
        // close, so that degenerate triangle edges never reach Line.CreateBound.
        static List<GeometryObject> _convertLine(XYZ start, XYZ end, Transform transform)
        {
            var startPoint = transform.OfPoint(start);
            var endPoint = transform.OfPoint(end);

            // A segment is dropped if it fails either of two checks: a fixed distance threshold or
            // IsAlmostEqualTo with AppConstants.FeetToMillimeter as tolerance.
            if (startPoint.DistanceTo(endPoint) < 0.0032d)
                return [];

            if (startPoint.IsAlmostEqualTo(endPoint, AppConstants.FeetToMillimeter))
                return [];
            
            var transformedLine = Line.CreateBound(startPoint, endPoint);
            return [transformedLine];
        }

        // Builds one connected face set from every triangle, taking target, fallback, graphics
        // style and closedness from context.Action; every object in the build result is returned,
        // and there may be more than one.
        static List<GeometryObject> _convertMesh(ImportStateStep context, NDAPI_Surface surface, Transform transform)
        {
            TessellatedShapeBuilder tsb = new()
            {
                Target = context.Action.DefaultTarget,
                Fallback = context.Action.DefaultFallback,
                GraphicsStyleId = context.Action.DefaultGraphicsStyle
            };

            tsb.OpenConnectedFaceSet(context.Action.DefaultClosed);
            
            for (var triangleIndex = 0; triangleIndex < surface.TriangleCounts; triangleIndex++)
            {
                surface.GetTriangle(triangleIndex, out var p1, out var p2, out var p3);

                var pt1 = transform.OfPoint(new XYZ(p1.x, p1.y, p1.z));
                var pt2 = transform.OfPoint(new XYZ(p2.x, p2.y, p2.z));
                var pt3 = transform.OfPoint(new XYZ(p3.x, p3.y, p3.z));

                IList<XYZ> vertices = [pt1, pt2, pt3];
                var face = new TessellatedFace(vertices, ElementId.InvalidElementId);
                tsb.AddFace(face);
            }
            
            tsb.CloseConnectedFaceSet();
            tsb.Build();
            
            var result = tsb.GetBuildResult();
            return result.GetGeometricalObjects().ToList();
        }

        // A null geometry, or one without a surface, yields an empty list and so adds nothing to
        // either shape.
        static List<GeometryObject> _createNewShape(ImportStateStep context, FeatureGeometry featureGeometry,
            Transform transform, bool onlyCurve)
        {
            var surface = featureGeometry?.Surface;

            var geometries = new List<GeometryObject>();

            if (surface is null)
                return geometries;

            // Edge mode emits each triangle edge separately, so an edge shared by two triangles
            // becomes two lines; the points are transformed inside _convertLine.
            if (onlyCurve)
            {
                for (var triangleIndex = 0; triangleIndex < surface.TriangleCounts; triangleIndex++)
                {
                    surface.GetTriangle(triangleIndex, out var p1, out var p2, out var p3);

                    var pt1 = new XYZ(p1.x, p1.y, p1.z);
                    var pt2 = new XYZ(p2.x, p2.y, p2.z);
                    var pt3 = new XYZ(p3.x, p3.y, p3.z);

                    geometries.AddRange(_convertLine(pt1, pt2, transform));
                    geometries.AddRange(_convertLine(pt2, pt3, transform));
                    geometries.AddRange(_convertLine(pt3, pt1, transform));
                }
            }
            else
            {
                geometries.AddRange(
                    _convertMesh(context, surface,
                        transform)
                );
            }


            return geometries;
        }


        var geometryObjects = new List<GeometryObject>();
        var onlyCurveObjects = new List<GeometryObject>();

        // A null sequence counts as empty; an array is enumerated as it is, and any other sequence
        // is copied once.
        foreach (var featureGeometry in featureGeometries is null
                     ? Array.Empty<FeatureGeometry>()
                     : featureGeometries as FeatureGeometry[] ?? featureGeometries.ToArray())
        {
            geometryObjects.AddRange(_createNewShape(context, featureGeometry, transform, false));
            onlyCurveObjects.AddRange(_createNewShape(context, featureGeometry, transform, true));
        }

        // The method is an iterator, so no shape is created or deleted until the caller enumerates
        // the result. A transparent feature yields the edge shape's id first and then the mesh
        // shape's id; any other feature yields only the mesh shape's id.
        if (feature.IsTransparent)
        {
            yield return _getElementId(context, feature, onlyCurveObjects, true);
        }

        yield return _getElementId(context, feature, geometryObjects, false);
    }


    /// <summary>
    /// A category read from the feature itself wins; otherwise the first mapping entry whose value
    /// equals the feature's category number supplies the category.
    /// </summary>
    private static ElementId _getElementId(ImportStateStep context, QuadriFeature feature,
        List<GeometryObject> geometryObjects, bool onlyCurve)
    {
        var document = context.MainDocumentInformation.Document;

        var category = _getFeatureCategory(feature) ??
                       context.CategoryTransformers.UsedCategoryMapping.FirstOrDefault(g =>
                           g.Value == (int)feature.Category).Key;

        // The suffix keeps a feature's edge shape and mesh shape apart, so replacing one never
        // deletes the other.
        var applicationId = "211A8093-0214-4CB4-9AC7-87F74F2A3FE8" + (onlyCurve ? "_TransparentDirectShape" : "");

        using var collector = new FilteredElementCollector(document);
        // An earlier shape counts as the same one only if its ApplicationId matches
        // case-insensitively and its QuadriId parameter holds this feature's id; deleting it makes
        // a repeated import replace the element instead of duplicating it.
        var ds = collector.OfCategory(category)
            .OfClass(typeof(DirectShape))
            .Cast<DirectShape>()
            .FirstOrDefault(d =>
            {
                if (!string.Equals(d.ApplicationId, applicationId, StringComparison.OrdinalIgnoreCase))
                    return false;

                var p = d.LookupParameter(AppConstants.QuadriId.Name);
                return p is not null && string.Equals(p.AsString(), feature.Id.ToString(),
                    StringComparison.OrdinalIgnoreCase);
            });

        if (ds is not null)
        {
            document.Delete(ds.Id);
        }

        ds = DirectShape.CreateElement(document, new ElementId(category));
        ds.ApplicationId = applicationId;
        ds.ApplicationDataId = AppConstants.VendorId;
        ds.SetShape(geometryObjects);

        // The edge shape is named after the feature's category, the mesh shape after the feature
        // id.
        ds.SetName(onlyCurve ? $"{feature.Category.ToString()}" : $"{feature.Id}");

        _updateParameters(feature, ds);

        return ds.Id;
    }

    /// <summary>
    /// Returns null, so that the caller falls back to the mapping, when the feature is not a
    /// QuadriFeature, when its recall definition lacks Category, or when the number is not a
    /// defined BuiltInCategory value.
    /// </summary>
    private static BuiltInCategory? _getFeatureCategory(Feature convertedFeature)
    {
        if (convertedFeature is not QuadriFeature feature)
            return null;

        var recallDefinition = feature.RecallDefinition;
        var categoryExists = recallDefinition.Contains("Category");

        if (!categoryExists)
            return null;

        var categoryId = (int)convertedFeature.Category;

        return Enum.IsDefined(typeof(BuiltInCategory), categoryId)
            ? (BuiltInCategory)categoryId
            : null;
    }

    /// <summary>
    /// The QuadriId parameter receives the feature id, which the lookup in _getElementId relies on
    /// later; every other writable parameter is filled only when a property of the same name
    /// exists.
    /// </summary>
    private static void _updateParameters(Feature convertedFeature, DirectShape ds)
    {
        if (convertedFeature is not QuadriFeature feature)
            return;

        foreach (Parameter parameter in ds.Parameters)
        {
            // Each parameter is guarded on its own, so one failed write leaves the loop running.
            try
            {
                if (parameter.IsReadOnly || parameter.Definition == null)
                    continue;

                var parameterName = parameter.Definition.Name;

                if (parameterName.Equals(AppConstants.QuadriId.Name, StringComparison.OrdinalIgnoreCase))
                {
                    parameter.Set(feature.Id.ToString());
                }
                else if (feature.Properties.TryGetValue(parameterName, out var prop))
                {
                    // The spec type id chooses the conversion: integer and number specs go through
                    // wrappers that also take the feature's length scale factor, and any other
                    // spec receives the string value.
                    switch (parameter.Definition.GetDataType().TypeId)
                    {
                        case "autodesk.spec:spec.boolean-2.0.0":
                            // Boolean parameters receive the bit value as an integer through
                            // Set(int).
                            parameter.Set(Convert.ToInt32(prop.ValueAsBit));
                            break;
                        case "autodesk.spec:spec.int-2.0.0" or "autodesk.spec:spec.int.digitCount-1.0.0":
                        {
                            var _ = new LongParameterWithTransform(prop, parameter, feature.ScaleFactorLength)
                                .Set();
                            break;
                        }
                        case "autodesk.spec:spec.number-2.0.0" or "autodesk.spec:spec.number.digitCount-1.0.0":
                        {
                            var _ = new DoubleParameterWithTransform(prop, parameter, feature.ScaleFactorLength)
                                .Set();
                            break;
                        }
                        default:
                            parameter.Set(prop.ValueAsString);
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // A parameter that cannot be written is skipped.
            }
        }
    }
}
