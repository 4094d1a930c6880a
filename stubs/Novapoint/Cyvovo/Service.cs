// Stand-in for the Novapoint service client's shared types (Cyvovo.Novapoint.Service), written from its callers in 014
// and 015: polyline vertices and the triangle sets the geometry helper returns.
using System.Collections.Generic;
using Cyvovo.Novapoint.Service.Geometry;

namespace Cyvovo.Novapoint.Service
{
    /// <summary>A polyline vertex; 014 reads X/Y/Z, 015 reads x/y/z.</summary>
    public class PolylineVertex
    {
        public double x;
        public double y;
        public double z;

        internal PolylineVertex(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public double X => x;
        public double Y => y;
        public double Z => z;
    }

    /// <summary>Triangles as three indexes into Vertices each.</summary>
    public class TriangleSet
    {
        public List<uint> Indexes { get; } = new List<uint>();
        public List<NDAPI_Point> Vertices { get; } = new List<NDAPI_Point>();
    }
}
