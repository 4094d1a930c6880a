/*
 * Turns Revit elements into features that carry triangulated surfaces. Generate first keeps only
 * the requested ids that are non-type elements of the options view. For each of those elements it
 * reads the geometry with the options' settings and walks it recursively through geometry
 * instances. Solid faces and meshes become triangles, and every vertex passes through the optional
 * transform. The per-call settings travel in a private Context object. Progress is reported as the
 * fraction of elements done, and completion is raised in a finally block, so it also fires on
 * cancellation or error.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using Novapoint.Service.TaskConnector;
using Cyvovo.Novapoint.Service.Geometry;
using System.Threading;
using Ixsato.Revit.QuadriConnector.Core.Mapper;
using Document = Autodesk.Revit.DB.Document;
using Tuple = Novapoint.Service.TaskConnector.Tuple;

namespace Ixsato.Revit.QuadriConnector.Core.Export;

internal class GeometryFeatureGenerator
{
    #region Constructor

    /// <summary>
    /// Element ids passed to Generate are resolved in this document, so they must belong to it.
    /// </summary>
    public GeometryFeatureGenerator(Document document)
    {
        Document = document;
    }

    #endregion

    #region  Properties

    public Document Document { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Builds one feature per element that is visible in the options view and has a level of
    /// detail; other ids are ignored.
    /// </summary>
    public IDictionary<long, Feature> Generate(IDictionary<long, double> lodByElementIds,
        GeometryFeatureGeneratorOptions options, Ixsato.Core.Progress.IProgression progression = default,
        CancellationToken cancellationToken = default)
    {
        var viewElements = new SortedSet<long>();

        // If the view id does not resolve to a view, nothing matches and an empty result is
        // returned.
        if (Document.GetElement(options.ViewId) is View view)
        {
            var fec = new FilteredElementCollector(Document, view.Id);
            // Element types are excluded here, so any type id in lodByElementIds is dropped by the
            // filter below.
            var allViewElementIds = fec.WhereElementIsNotElementType().ToElementIds();

            viewElements.UnionWith(allViewElementIds.Select(v => v.Value));
        }

        // The context is built once per call and shared by every element, so ConvertToOptions runs
        // only once.
        var context = new Context
        {
            LodByElementIds = lodByElementIds.Where(kvp => viewElements.Contains(kvp.Key))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value),
            Options = options.ConvertToOptions(),
            Transform = options.Transform
        };

        // This returns before RaiseBegin, so an empty run raises no progress events at all.
        if (!context.LodByElementIds.Any())
            return new Dictionary<long, Feature>();

        var features = new Dictionary<long, Feature>();

        progression?.RaiseBegin();
        var done = 0;

        try
        {
            foreach (var (id, lod) in context.LodByElementIds)
            {
                // A stale id yields null. _tryGenerateFeature then returns false, and progress
                // still advances for that element.
                var element = Document.GetElement(new ElementId(id));

                // Cancellation is checked before and after each element, so a cancel stops at most
                // one element later.
                cancellationToken.ThrowIfCancellationRequested();

                if (_tryGenerateFeature(context, element, lod, out var feature))
                {
                    features.Add(id, feature);
                }

                // The counter is incremented before the division. Example: with four elements, the
                // third reports 0.75 and the last reports 1.0.
                progression?.RaiseProgressChanged((double)++done / context.LodByElementIds.Count);
                cancellationToken.ThrowIfCancellationRequested();
            }

            return features;
        }

        finally
        {
            // This also runs when ThrowIfCancellationRequested throws, so listeners always see the
            // run end.
            progression?.RaiseCompleted();
        }
    }

    private bool _tryGenerateFeature(Context context, Element e, double levelOfDetail, out Feature feature)
    {
        // Elements that are missing or without geometry produce no feature.
        var geometryElement = e?.get_Geometry(context.Options);

        if (geometryElement is null)
        {
            feature = default;
            return false;
        }

        // The id is taken from IntegerValue, and Line is an empty polyline because only surfaces
        // are exported.
        feature = new Feature
        {
            Id = e.Id.IntegerValue,
            Surface = _exportGeometryElement(context, geometryElement, levelOfDetail),
            Line = new Cyvovo.Novapoint.Service.Geometry.NDAPI_Polyline(),
        };

        return true;
    }

    /// <summary>
    /// Geometry objects matched by no case below, such as curves or points, contribute nothing.
    /// Generate calls this without a token, so with the default token these checks never throw.
    /// </summary>
    private List<NDAPI_Surface> _exportGeometryElement(Context context, GeometryElement ge,
        double levelOfDetail,
        CancellationToken cancellationToken = default)
    {
        List<NDAPI_Surface> surfaces = [];

        foreach (var g in ge)
        {
            cancellationToken.ThrowIfCancellationRequested();

            switch (g)
            {
                // Empty solids with zero volume and area are skipped before being triangulated.
                case Solid solid when solid.Volume == 0.0d && solid.SurfaceArea == 0.0d:
                {
                    continue;
                }

                case Solid solid:
                {
                    var vertices = _exportSolid(context, solid, levelOfDetail);
                    surfaces.AddRange(vertices);
                    continue;
                }

                case Mesh mesh:
                {
                    var vertices = _exportMesh(context, mesh);
                    surfaces.AddRange(vertices);
                    continue;
                }

                // GetInstanceGeometry returns the nested geometry placed by the instance
                // transform, so recursion needs no extra placement.
                case GeometryInstance instance:
                {
                    var vertices = _exportGeometryElement(context, instance.GetInstanceGeometry(), levelOfDetail,
                        cancellationToken);
                    surfaces.AddRange(vertices);
                    continue;
                }
            }
        }

        return surfaces;
    }

    /// <summary>
    /// Each face is triangulated and converted on its own, so a solid yields one surface per face.
    /// </summary>
    private List<NDAPI_Surface> _exportSolid(Context context, Solid solid, double levelOfDetail)
    {
        if (!solid.Faces.OfType<Face>().Any())
            return [];

        List<NDAPI_Surface> surfaces = [];

        //Solid to Mesh 
        foreach (var face in solid.Faces.OfType<Face>())
        {
            var vertices = _exportMesh(
                context,
                face.Triangulate()
            );

            surfaces.AddRange(vertices);
        }

        return surfaces;
    }

    private List<NDAPI_Surface> _exportMesh(Context context, Mesh mesh)
    {

        if (mesh is null || mesh.NumTriangles == 0)
            return [];

        List<NDAPI_Surface> surfaces = [];

        var vertices = mesh.Vertices.ToList();

        if (vertices.Count == 0)
            return [];

        // A missing transform means points are exported unchanged.
        var transform = context.Transform ?? Transform.Identity;

        // All triangles of one mesh go into this single surface, so the returned list holds at
        // most one surface.
        NDAPI_Surface surface = new();

        for (var triangleIndex = 0; triangleIndex < mesh.NumTriangles; triangleIndex++)
        {
            var triangle = mesh.get_Triangle(triangleIndex);

            if (triangle is null)
                continue;

            // Example: with a translation of (10, 0, 0), the vertex (1, 2, 3) becomes (11, 2, 3).
            var p1 = transform.OfPoint(triangle.get_Vertex(0));
            var p2 = transform.OfPoint(triangle.get_Vertex(1));
            var p3 = transform.OfPoint(triangle.get_Vertex(2));

            //Vertex 1
            NDAPI_Vertex vertex1 = new(p1.X, p1.Y, p1.Z);

            //Vertex 2
            NDAPI_Vertex vertex2 = new(p2.X, p2.Y, p2.Z);

            //Vertex 3
            NDAPI_Vertex vertex3 = new(p3.X, p3.Y, p3.Z);

            surface.AddTriangle(vertex1, vertex2, vertex3);
        }

        surfaces.Add(surface);

        return surfaces;
    }

    /// <summary>
    /// A missing style, a missing category or a missing material fails the property pattern and
    /// returns false.
    /// </summary>
    private bool _isValidGraphicStyle(GeometryObject g)
    {
        // Only model categories that allow subcategories and have a valid material color pass.
        if (Document.GetElement(g.GraphicsStyleId) is not GraphicsStyle
        {
            GraphicsStyleCategory:
            {
                CategoryType: CategoryType.Model,
                CanAddSubcategory: true,
                Material.Color.IsValid: true
            }
        })
        {
            return false;
        }

        return true;
    }
    #endregion

    #region InnerTypes

    /// <summary>
    /// Per-call state shared by the private methods; a fresh instance is created in each Generate
    /// call.
    /// </summary>
    private sealed class Context
    {
        public IDictionary<long, double> LodByElementIds { get; set; } = new Dictionary<long, double>();
        public Options Options { get; set; }

        /// <summary>
        /// Null means vertices are used as read; _exportMesh substitutes the identity.
        /// </summary>
        public Transform Transform { get; set; }
    }

    #endregion
}
