// Stand-in for the Revit API's points, meshes, polylines, tessellated shape building and direct shapes (RevitAPI.dll,
// Autodesk.Revit.DB): triangles are gathered into face sets and become a solid when every face set is closed
// (each edge shared by two faces), else a mesh, as the builder's target and fallback say.
namespace Autodesk.Revit.DB
{
    public class MeshTriangle
    {
        private readonly XYZ[] _vertices;
        private readonly int[] _indices;
        internal MeshTriangle(XYZ[] vertices, int[] indices) { _vertices = vertices; _indices = indices; }
        public XYZ get_Vertex(int index) => _vertices[index];
    }

    public class Mesh : GeometryObject
    {
        private readonly List<XYZ> _vertices;
        private readonly List<int[]> _triangles;

        internal Mesh(IEnumerable<XYZ[]> triangles)
        {
            _vertices = new List<XYZ>();
            _triangles = new List<int[]>();
            foreach (var t in triangles)
                _triangles.Add(t.Select(p =>
                {
                    var i = _vertices.FindIndex(v => v.IsAlmostEqualTo(p));
                    if (i < 0) { _vertices.Add(p); i = _vertices.Count - 1; }
                    return i;
                }).ToArray());
        }

        public IList<XYZ> Vertices => _vertices.ToList();
        public int NumTriangles => _triangles.Count;
        public MeshTriangle get_Triangle(int index) => new MeshTriangle(_triangles[index].Select(i => _vertices[i]).ToArray(), _triangles[index]);
        public bool IsClosed => Edges().All(e => e.Value == 2);

        private Dictionary<(int, int), int> Edges()
        {
            var edges = new Dictionary<(int, int), int>();
            foreach (var t in _triangles)
                for (int k = 0; k < 3; k++)
                {
                    var key = (Math.Min(t[k], t[(k + 1) % 3]), Math.Max(t[k], t[(k + 1) % 3]));
                    edges[key] = edges.TryGetValue(key, out var n) ? n + 1 : 1;
                }
            return edges;
        }
    }

    public partial class Face
    {
        /// <summary>A fan triangulation of the face's polygon.</summary>
        public Mesh Triangulate() => new Mesh(Enumerable.Range(1, Polygon.Count - 2).Select(i => new[] { Polygon[0], Polygon[i], Polygon[i + 1] }));
        /// <summary>
        /// The level of detail is ignored here and the plain fan triangulation is returned. In
        /// Revit, this argument (0 to 1) controls how finely the face is tessellated.
        /// </summary>
        public Mesh Triangulate(double levelOfDetail) => Triangulate();
    }

    public class Point : GeometryObject
    {
        private Point(XYZ coord) { Coord = coord; }
        public XYZ Coord { get; }
        public static Point Create(XYZ coord) => new Point(coord);
    }

    public class PolyLine : GeometryObject
    {
        private readonly List<XYZ> _coordinates;
        private PolyLine(IEnumerable<XYZ> coordinates) { _coordinates = coordinates.ToList(); }
        public static PolyLine Create(IList<XYZ> coordinates)
        {
            if (coordinates.Count < 2) throw new Autodesk.Revit.Exceptions.ArgumentException("A polyline needs two points at least.");
            return new PolyLine(coordinates);
        }
    }

    public class TessellatedFace
    {
        public TessellatedFace(IList<XYZ> outerLoopVertices, ElementId materialId)
        {
            if (outerLoopVertices.Count < 3) throw new Autodesk.Revit.Exceptions.ArgumentsInconsistentException("A face needs three vertices at least.");
            Vertices = outerLoopVertices.ToList();
            MaterialId = materialId;
        }
        internal List<XYZ> Vertices { get; }
        public ElementId MaterialId { get; }
    }

    public enum TessellatedShapeBuilderTarget { AnyGeometry, Solid, Mesh }
    public enum TessellatedShapeBuilderFallback { Mesh, Abort, Salvage }
    public enum TessellatedShapeBuilderOutcome { Nothing, Mesh, SolidOrShell, Solid = SolidOrShell }

    public class TessellatedShapeBuilderIssue
    {
        internal TessellatedShapeBuilderIssue(string description) { Description = description; }
        public string Description { get; }
        public override string ToString() => Description;
    }

    public class TessellatedShapeBuilderResult
    {
        private readonly List<GeometryObject> _objects;
        private readonly List<TessellatedShapeBuilderIssue> _issues;
        internal TessellatedShapeBuilderResult(TessellatedShapeBuilderOutcome outcome, List<GeometryObject> objects, List<TessellatedShapeBuilderIssue> issues)
        {
            Outcome = outcome; _objects = objects; _issues = issues;
        }
        public TessellatedShapeBuilderOutcome Outcome { get; }
        public bool AreObjectsAvailable => _objects.Count > 0;
        public IList<GeometryObject> GetGeometricalObjects() => _objects.ToList();
        /// <summary>
        /// The set index is ignored and the issues of every face set come back. Revit returns only
        /// the issues of the face set that was asked for.
        /// </summary>
        public IList<TessellatedShapeBuilderIssue> GetIssuesForFaceSet(int setIndex) => _issues.ToList();
    }

    public class TessellatedShapeBuilder : IDisposable
    {
        private readonly List<(bool Closed, List<TessellatedFace> Faces)> _sets = new();
        private (bool Closed, List<TessellatedFace> Faces)? _open;
        private TessellatedShapeBuilderResult _result;

        public TessellatedShapeBuilderTarget Target { get; set; } = TessellatedShapeBuilderTarget.AnyGeometry;
        public TessellatedShapeBuilderFallback Fallback { get; set; } = TessellatedShapeBuilderFallback.Mesh;
        public ElementId GraphicsStyleId { get; set; } = ElementId.InvalidElementId;

        public void OpenConnectedFaceSet(bool isSolid)
        {
            if (_open is not null) throw new Autodesk.Revit.Exceptions.InvalidOperationException("A face set is already open.");
            _open = (isSolid, new List<TessellatedFace>());
        }

        public void AddFace(TessellatedFace face)
        {
            if (_open is null) throw new Autodesk.Revit.Exceptions.InvalidOperationException("No face set is open.");
            _open.Value.Faces.Add(face);
        }

        public void CloseConnectedFaceSet()
        {
            if (_open is null) throw new Autodesk.Revit.Exceptions.InvalidOperationException("No face set is open.");
            _sets.Add(_open.Value);
            _open = null;
        }

        public void Build()
        {
            var objects = new List<GeometryObject>();
            var issues = new List<TessellatedShapeBuilderIssue>();
            var outcome = TessellatedShapeBuilderOutcome.Nothing;
            foreach (var set in _sets.Where(s => s.Faces.Count > 0))
            {
                var mesh = new Mesh(set.Faces.SelectMany(f => Enumerable.Range(1, f.Vertices.Count - 2).Select(i => new[] { f.Vertices[0], f.Vertices[i], f.Vertices[i + 1] })));
                if (Target != TessellatedShapeBuilderTarget.Mesh && set.Closed && mesh.IsClosed)
                {
                    objects.Add(new Solid(set.Faces.Select(f => (Face)new PlanarFace(f.Vertices))) { GraphicsStyleId = GraphicsStyleId });
                    outcome = TessellatedShapeBuilderOutcome.SolidOrShell;
                }
                else if (Target != TessellatedShapeBuilderTarget.Solid || Fallback != TessellatedShapeBuilderFallback.Abort)
                {
                    mesh.GraphicsStyleId = GraphicsStyleId;
                    objects.Add(mesh);
                    if (outcome == TessellatedShapeBuilderOutcome.Nothing) outcome = TessellatedShapeBuilderOutcome.Mesh;
                }
                else
                    issues.Add(new TessellatedShapeBuilderIssue("The face set is not closed: no solid could be built."));
            }
            if (objects.Count == 0 && issues.Count == 0) issues.Add(new TessellatedShapeBuilderIssue("The builder has no faces."));
            _result = new TessellatedShapeBuilderResult(outcome, objects, issues);
        }

        public TessellatedShapeBuilderResult GetBuildResult() => _result ?? throw new Autodesk.Revit.Exceptions.InvalidOperationException("Build has not been called.");

        public void Clear() { _sets.Clear(); _open = null; _result = null; }
        /// <summary>
        /// The body is empty in this stub, whereas Revit's builder releases its native resources
        /// here.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>An element holding free geometry, created by an application.</summary>
    public class DirectShape : Element
    {
        public string ApplicationId { get; set; }
        public string ApplicationDataId { get; set; }

        /// <summary>
        /// This stub accepts any category id and makes up a category when none is found. Revit
        /// throws an ArgumentException for an id that is not valid for direct shapes.
        /// </summary>
        public static DirectShape CreateElement(Document document, ElementId categoryId)
        {
            document.ThrowIfNotModifiable();
            var category = Category.GetCategory(document, categoryId) ?? new Category(categoryId.Value, ((BuiltInCategory)categoryId.Value).ToString());
            return document.AddElement(new DirectShape { Category = category, Name = "Direct Shape" });
        }

        public void SetShape(IList<GeometryObject> shape)
        {
            Geometry.Clear();
            foreach (var g in shape) Geometry.Add(g);
            Document?.MarkModified(Id);
        }

        public void SetName(string name) => Name = name;
    }
}

namespace Autodesk.Revit.Exceptions
{
    public class ArgumentsInconsistentException : ArgumentException { public ArgumentsInconsistentException(string message) : base(message) { } }
}
