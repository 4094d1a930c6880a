// Stand-in for the geometry model of the Novapoint service client (Cyvovo.Novapoint.Service.Geometry), written from
// its callers in 014 and 015: the shapes a Quadri feature carries. The model file (QuadriModel) reads and writes them.
using System.Collections.Generic;

namespace Cyvovo.Novapoint.Service.Geometry
{
    /// <summary>Base of every shape a feature can carry.</summary>
    public abstract class Geometry
    {
    }

    public class NDAPI_Point : Geometry
    {
        public NDAPI_Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public bool HasUndifinedZ { get; internal set; }
    }

    public class NDAPI_MultiGeometry : Geometry
    {
        public List<Geometry> Geometries { get; } = new List<Geometry>();
    }

    public class NDAPI_Polyline : Geometry
    {
        public List<PolylineVertex> Vertices { get; } = new List<PolylineVertex>();
    }

    /// <summary>A design curve; its computed curve is the polyline the design evaluates to.</summary>
    public class NDAPI_DesignCurve : Geometry
    {
        public NDAPI_Polyline ComputedCurve { get; internal set; } = new NDAPI_Polyline();
    }

    /// <summary>A circle around Center, in the plane normal to the extrusion (or horizontal in a surface).</summary>
    public class NDAPI_Circle : Geometry
    {
        public double Radius { get; internal set; }
        internal NDAPI_Point Center { get; set; } = new NDAPI_Point(0, 0, 0);
    }

    /// <summary>A planar surface bounded by its outer ring (a polyline or a circle).</summary>
    public class NDAPI_BoundedSurface : Geometry
    {
        public Geometry OuterRing { get; internal set; }
    }

    /// <summary>A solid given by its boundary surfaces.</summary>
    public class NDAPI_BoundedSolid : Geometry
    {
        public List<Geometry> Boundaries { get; } = new List<Geometry>();
    }

    /// <summary>A profile (the first bounded surface of Shells) swept along Direction.</summary>
    public class NDAPI_ExtrusionSolid : Geometry
    {
        public List<Geometry> Shells { get; } = new List<Geometry>();
        internal double[] Direction { get; set; } = { 0, 0, 1 };
    }

    /// <summary>A triangulated network: three indexes into Vertexes per triangle.</summary>
    public class NDAPI_TinSurface : Geometry
    {
        public List<uint> Indexes { get; } = new List<uint>();
        public List<NDAPI_Point> Vertexes { get; } = new List<NDAPI_Point>();
    }

    /// <summary>A height grid: row-major values, GridSize apart, from the lower-left corner.</summary>
    public class NDAPI_GridSurface : Geometry
    {
        public NDAPI_Point LowleftCorner { get; internal set; } = new NDAPI_Point(0, 0, 0);
        public int NumberOfRows { get; internal set; }
        public int NumberOfColumns { get; internal set; }
        public List<double> GridValues { get; } = new List<double>();
        public double GridSize { get; internal set; }
    }

    public class NDAPI_Vertex
    {
        public double x;
        public double y;
        public double z;

        public NDAPI_Vertex(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>A triangle soup, as a feature's surface is sent to and received from Quadri.</summary>
    public class NDAPI_Surface : Geometry
    {
        private readonly List<NDAPI_Vertex> _vertices = new List<NDAPI_Vertex>();

        public int TriangleCounts => _vertices.Count / 3;

        public void AddTriangle(NDAPI_Vertex v1, NDAPI_Vertex v2, NDAPI_Vertex v3)
        {
            _vertices.Add(v1);
            _vertices.Add(v2);
            _vertices.Add(v3);
        }

        public void GetTriangle(int index, out NDAPI_Vertex v1, out NDAPI_Vertex v2, out NDAPI_Vertex v3)
        {
            v1 = _vertices[index * 3];
            v2 = _vertices[index * 3 + 1];
            v3 = _vertices[index * 3 + 2];
        }
    }
}
