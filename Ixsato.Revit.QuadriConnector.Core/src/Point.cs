using System;

using Cyvovo.Novapoint.Service;

namespace Ixsato.Revit.QuadriConnector.Core
{
    /// <summary>
    /// Planar point with an optional height; all coordinates are in millimetres.
    /// </summary>
    public class Point
    {
        /// <summary>
        /// Returns a new instance on each access, so changing it never alters later uses of Zero.
        /// </summary>
        public static Point Zero { get { return new Point(); } }

        /// <summary>
        /// in [mm]
        /// </summary>
        public double X;

        /// <summary>
        /// in [mm]
        /// </summary>
        public double Y;

        /// <summary>
        /// in [mm]
        /// </summary>
        public Nullable<double> Z;

        public Point()
        {
        }

        /// <param name="X">in [mm]</param>
        /// <param name="Y">in [mm]</param>
        /// <param name="Z">in [mm]</param>
        public Point(double X, double Y, Nullable<double> Z = null)
        {
            this.X = X;
            this.Y = Y;
            this.Z = Z;
        }

        /// <summary>
        /// Copies the vertex coordinates as they are, with no unit conversion, so the vertex is
        /// expected to be in millimetres already.
        /// </summary>
        public static explicit operator Point(PolylineVertex pv)
        {
            return new Point(pv.x, pv.y, pv.z);
        }
    }
}
