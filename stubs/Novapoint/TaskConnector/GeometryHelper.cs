// Stand-in for the Quadri task connector's geometry services (Novapoint.Service.TaskConnector.GeometryHelper), written
// from its callers in 014: triangulation of bounded surfaces and tessellation of extrusion solids, done for real (ear
// clipping of the outer ring, circles split by chord height); also the conversion Quadri applies to result features.
using System;
using System.Collections.Generic;
using System.Linq;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Geometry;

namespace Novapoint.Service.TaskConnector
{
    public static class GeometryHelper
    {
        /// <summary>Segments of a circle in a plain surface, which has no chord height.</summary>
        private const int CircleSegments = 32;
        private const double ConvertedChordHeight = 0.01;
        private const double GridUndefined = -999999d;

        /// <summary>Triangulates the surface's outer ring (a polyline, design curve or circle).</summary>
        public static TriangleSet Triangulate(NDAPI_BoundedSurface surface)
        {
            var ring = _ring(surface?.OuterRing, new[] { 0d, 0d, 1d }, CircleSegments);
            var set = new TriangleSet();
            set.Vertices.AddRange(ring.Select(_point));
            set.Indexes.AddRange(_earClip(ring).Select(i => (uint)i));
            return set;
        }

        /// <summary>
        /// Sweeps the profile (the outer ring of the first bounded surface shell) along the extrusion direction. A circle
        /// is split so that no chord lies farther than chordHeight from the arc (with no positive chord height, as in a plain
        /// surface); withCaps adds both end faces.
        /// </summary>
        public static TriangleSet Tesselate(NDAPI_ExtrusionSolid extrusionSolid, bool withCaps, double chordHeight)
        {
            var profile = extrusionSolid?.Shells.OfType<NDAPI_BoundedSurface>().FirstOrDefault()?.OuterRing
                          ?? throw new Exception("The extrusion solid has no profile.");
            var d = extrusionSolid.Direction;
            var segments = profile is NDAPI_Circle circle && chordHeight > 0
                ? Math.Max(3, (int)Math.Ceiling(Math.PI / Math.Acos(1 - Math.Min(chordHeight / circle.Radius, 1))))
                : 0;
            var bottom = _ring(profile, d, segments);
            int n = bottom.Count;
            var set = new TriangleSet();
            set.Vertices.AddRange(bottom.Select(_point));
            set.Vertices.AddRange(bottom.Select(p => _point(new[] { p[0] + d[0], p[1] + d[1], p[2] + d[2] })));
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                set.Indexes.AddRange(new[] { i, j, n + j, i, n + j, n + i }.Select(k => (uint)k));
            }
            if (withCaps)
            {
                var cap = _earClip(bottom);
                for (int t = 0; t < cap.Count; t += 3)
                {
                    set.Indexes.AddRange(new[] { cap[t], cap[t + 2], cap[t + 1] }.Select(k => (uint)k));
                    set.Indexes.AddRange(new[] { n + cap[t], n + cap[t + 1], n + cap[t + 2] }.Select(k => (uint)k));
                }
            }
            return set;
        }

        /// <summary>A result feature as Quadri converts it: its shapes tessellated into surfaces, its curve as the line.</summary>
        internal static Feature Convert(Feature feature)
        {
            var leaves = new List<Geometry>();
            _flatten(feature.Geometry, leaves);
            var surfaces = new List<NDAPI_Surface>();
            foreach (var geometry in leaves)
            {
                switch (geometry)
                {
                    case NDAPI_TinSurface tin: surfaces.Add(_surface(tin.Indexes, tin.Vertexes)); break;
                    case NDAPI_GridSurface grid: surfaces.Add(_grid(grid)); break;
                    case NDAPI_BoundedSurface bounded: surfaces.Add(_surface(Triangulate(bounded))); break;
                    case NDAPI_ExtrusionSolid extrusion: surfaces.Add(_surface(Tesselate(extrusion, true, ConvertedChordHeight))); break;
                }
            }
            return new Feature
            {
                Id = feature.Id,
                Category = feature.Category,
                Attributes = feature.Attributes.ToList(),
                Geometry = feature.Geometry,
                Surface = surfaces,
                Line = leaves.Select(g => g is NDAPI_DesignCurve c ? c.ComputedCurve : g as NDAPI_Polyline).FirstOrDefault(l => l != null) ?? new NDAPI_Polyline(),
            };
        }

        /// <summary>A triangle soup as Quadri stores it: a TIN with shared vertices.</summary>
        internal static NDAPI_TinSurface ToTin(NDAPI_Surface surface)
        {
            var tin = new NDAPI_TinSurface();
            var indexByVertex = new Dictionary<System.Tuple<double, double, double>, uint>();
            for (int t = 0; t < surface.TriangleCounts; t++)
            {
                surface.GetTriangle(t, out var v1, out var v2, out var v3);
                foreach (var v in new[] { v1, v2, v3 })
                {
                    var key = System.Tuple.Create(v.x, v.y, v.z);
                    if (!indexByVertex.TryGetValue(key, out var index))
                    {
                        index = indexByVertex[key] = (uint)tin.Vertexes.Count;
                        tin.Vertexes.Add(new NDAPI_Point(v.x, v.y, v.z));
                    }
                    tin.Indexes.Add(index);
                }
            }
            return tin;
        }

        private static void _flatten(Geometry geometry, List<Geometry> leaves)
        {
            switch (geometry)
            {
                case null: break;
                case NDAPI_MultiGeometry multi: multi.Geometries.ForEach(g => _flatten(g, leaves)); break;
                case NDAPI_BoundedSolid solid: solid.Boundaries.ForEach(g => _flatten(g, leaves)); break;
                default: leaves.Add(geometry); break;
            }
        }

        private static NDAPI_Surface _surface(TriangleSet set) => _surface(set.Indexes, set.Vertices);

        private static NDAPI_Surface _surface(List<uint> indexes, List<NDAPI_Point> points)
        {
            var surface = new NDAPI_Surface();
            NDAPI_Vertex v(uint i) => new NDAPI_Vertex(points[(int)i].X, points[(int)i].Y, points[(int)i].Z);
            for (int t = 0; t + 2 < indexes.Count; t += 3)
                surface.AddTriangle(v(indexes[t]), v(indexes[t + 1]), v(indexes[t + 2]));
            return surface;
        }

        private static NDAPI_Surface _grid(NDAPI_GridSurface grid)
        {
            var surface = new NDAPI_Surface();
            int columns = grid.NumberOfColumns;
            NDAPI_Vertex v(int row, int column) => new NDAPI_Vertex(grid.LowleftCorner.X + column * grid.GridSize,
                grid.LowleftCorner.Y + row * grid.GridSize, grid.GridValues[row * columns + column]);
            for (int row = 0; row < grid.NumberOfRows - 1; row++)
            for (int column = 0; column < columns - 1; column++)
            {
                var cell = new[] { v(row, column), v(row, column + 1), v(row + 1, column + 1), v(row + 1, column) };
                if (cell.Any(c => c.z == GridUndefined))
                    continue;
                surface.AddTriangle(cell[0], cell[1], cell[2]);
                surface.AddTriangle(cell[2], cell[3], cell[0]);
            }
            return surface;
        }

        private static NDAPI_Point _point(double[] p) => new NDAPI_Point(p[0], p[1], p[2]);

        /// <summary>The ring's points, without a closing repeat; a circle lies in the plane normal to the given axis.</summary>
        private static List<double[]> _ring(Geometry ring, double[] normal, int segments)
        {
            List<double[]> points;
            switch (ring)
            {
                case NDAPI_DesignCurve curve:
                    return _ring(curve.ComputedCurve, normal, segments);
                case NDAPI_Polyline polyline:
                    points = polyline.Vertices.Select(v => new[] { v.X, v.Y, v.Z }).ToList();
                    if (points.Count > 1 && points[0].SequenceEqual(points[points.Count - 1]))
                        points.RemoveAt(points.Count - 1);
                    break;
                case NDAPI_Circle circle:
                    var n = _normalize(normal);
                    var u = _normalize(_cross(n, Math.Abs(n[0]) < 0.9 ? new[] { 1d, 0, 0 } : new[] { 0d, 1, 0 }));
                    var w = _cross(n, u);
                    var c = new[] { circle.Center.X, circle.Center.Y, circle.Center.Z };
                    points = Enumerable.Range(0, segments > 0 ? segments : CircleSegments).Select(k =>
                    {
                        double a = 2 * Math.PI * k / (segments > 0 ? segments : CircleSegments);
                        return Enumerable.Range(0, 3).Select(i => c[i] + circle.Radius * (Math.Cos(a) * u[i] + Math.Sin(a) * w[i])).ToArray();
                    }).ToList();
                    break;
                default:
                    throw new Exception("The surface has no polyline or circle as its outer ring.");
            }
            if (points.Count < 3)
                throw new Exception("The outer ring has fewer than three points.");
            return points;
        }

        /// <summary>Ear clipping of a simple planar polygon; returns three ring indexes per triangle.</summary>
        private static List<int> _earClip(List<double[]> ring)
        {
            // Newell normal: drop its largest axis to work in 2D, and walk the ring counter-clockwise.
            var normal = new double[3];
            for (int i = 0; i < ring.Count; i++)
            {
                var a = ring[i];
                var b = ring[(i + 1) % ring.Count];
                normal[0] += (a[1] - b[1]) * (a[2] + b[2]);
                normal[1] += (a[2] - b[2]) * (a[0] + b[0]);
                normal[2] += (a[0] - b[0]) * (a[1] + b[1]);
            }
            int drop = Enumerable.Range(0, 3).OrderByDescending(i => Math.Abs(normal[i])).First();
            int ax = (drop + 1) % 3, ay = (drop + 2) % 3;
            double sign = normal[drop] >= 0 ? 1 : -1;
            double cross(int o, int a, int b) => sign * ((ring[a][ax] - ring[o][ax]) * (ring[b][ay] - ring[o][ay])
                                                         - (ring[a][ay] - ring[o][ay]) * (ring[b][ax] - ring[o][ax]));

            var left = Enumerable.Range(0, ring.Count).ToList();
            var triangles = new List<int>();
            while (left.Count > 3)
            {
                int ear = -1;
                for (int k = 0; k < left.Count && ear < 0; k++)
                {
                    int p = left[(k + left.Count - 1) % left.Count], c = left[k], q = left[(k + 1) % left.Count];
                    if (cross(p, c, q) <= 0)
                        continue;
                    if (left.All(o => o == p || o == c || o == q || cross(p, c, o) < 0 || cross(c, q, o) < 0 || cross(q, p, o) < 0))
                        ear = k;
                }
                // A degenerate ring has no ear: cut its first corner so the loop ends.
                if (ear < 0)
                    ear = 0;
                triangles.AddRange(new[] { left[(ear + left.Count - 1) % left.Count], left[ear], left[(ear + 1) % left.Count] });
                left.RemoveAt(ear);
            }
            triangles.AddRange(left);
            return triangles;
        }

        private static double[] _cross(double[] a, double[] b) =>
            new[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };

        private static double[] _normalize(double[] v)
        {
            double length = Math.Sqrt(v.Sum(x => x * x));
            if (length == 0)
                throw new Exception("The extrusion has no direction.");
            return v.Select(x => x / length).ToArray();
        }
    }
}
