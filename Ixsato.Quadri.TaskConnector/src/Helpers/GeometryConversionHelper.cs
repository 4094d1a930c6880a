/*
 * Turns platform surfaces into triangle sets of IxsatoPoint corners. Indexed triangle data is
 * resolved into a flat point list, which GetTriangleSet cuts into consecutive threes. A grid
 * surface is walked cell by cell from its lower-left corner. Each fully defined cell becomes two
 * triangles, split along its shorter diagonal. A passed token is polled once per triangle or once
 * per grid row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Ixsato.Quadri.Extensions;
using Ixsato.Quadri.TaskConnector.Geometry;
using Novapoint.Service.TaskConnector;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Quadri.TaskConnector.Helpers
{
    /// <summary>
    /// Converts platform surfaces into IxsatoTriangleSet. Grid cells with an undefined corner are
    /// skipped.
    /// </summary>
    public static class GeometryConversionHelper
    {
        /// <summary>
        /// Compared with != below, so only exact matches mark a corner as undefined.
        /// </summary>
        private const double GridSurfaceUndef = -999999d;

        public static IxsatoTriangleSet Triangulate(TriangleSet triangleSet, CancellationToken? token = null)
        {
            return GetTriangleSet(Triangulate(triangleSet.Indexes, triangleSet.Vertices, token).ToList(), token);
        }

        public static IEnumerable<IxsatoPoint> Triangulate(List<uint> indexes, IEnumerable<NDAPI_Point> points, CancellationToken? token = null)
        {
            // Copying to an array makes each index lookup O(1); the returned sequence is lazy
            // until it is enumerated.
            var pointsArr = points.ToArray();
            return indexes.Select(i => pointsArr[i].ToPoint());
        }

        public static IxsatoTriangleSet GetTriangleSet(List<IxsatoPoint> points, CancellationToken? token = null)
        {
            var triangleSet = new IxsatoTriangleSet();
            // Integer division drops leftovers: 7 points give 2 triangles, and the seventh point
            // is ignored.
            for (int i = 0; i < points.Count / 3; i++)
            {
                token?.ThrowIfCancellationRequested();
                triangleSet.Add(new IxsatoTriangle(points[i * 3], points[i * 3 + 1], points[i * 3 + 2]));
            }
            return triangleSet;
        }

        public static IxsatoTriangleSet GeometryGrid(NDAPI_GridSurface gridSurface, CancellationToken? token = null)
        {
            // Each corner gets a new point, so no triangle shares the currentPoint instance that
            // keeps moving.
            IxsatoPoint _get(IxsatoPoint dp, double dq) => new IxsatoPoint(dp.X, dp.Y, dq, true);

            var res = new IxsatoTriangleSet();
            var rowpoint = gridSurface.LowleftCorner.ToPoint();
            var currentPoint = gridSurface.LowleftCorner.ToPoint();
            for (int row = 0; row < gridSurface.NumberOfRows - 1; row++)
            {
                token?.ThrowIfCancellationRequested();
                for (int column = 0; column < gridSurface.NumberOfColumns - 1; column++)
                {
                    // Values are row-major: with 4 columns, the cell at row 1, column 2 reads
                    // indexes 6, 7, 11 and 10.
                    int index = row * gridSurface.NumberOfColumns + column;
                    var z00 = gridSurface.GridValues[index];
                    var z10 = gridSurface.GridValues[index + 1];
                    var z11 = gridSurface.GridValues[index + gridSurface.NumberOfColumns + 1];
                    var z01 = gridSurface.GridValues[index + gridSurface.NumberOfColumns];

                    if (z00 != GridSurfaceUndef
                        && z10 != GridSurfaceUndef
                        && z11 != GridSurfaceUndef
                        && z01 != GridSurfaceUndef)
                    {
                        // currentPoint steps around the cell and ends back at its start corner
                        // before the column step below.
                        var p00 = _get(currentPoint, z00);
                        currentPoint.X += gridSurface.GridSize;
                        var p10 = _get(currentPoint, z10);
                        currentPoint.Y += gridSurface.GridSize;
                        var p11 = _get(currentPoint, z11);
                        currentPoint.X -= gridSurface.GridSize;
                        var p01 = _get(currentPoint, z01);
                        currentPoint.Y -= gridSurface.GridSize;
                        // Splits along the shorter 3D diagonal: if p00–p11 is longer, the shared
                        // edge is p10–p01; on a tie p00–p11 is kept.
                        if (p00.DistanceTo(p11) > p10.DistanceTo(p01))
                        {
                            res.Add(new IxsatoTriangle(p00, p10, p01));
                            res.Add(new IxsatoTriangle(p01, p11, p10));
                        }
                        else
                        {
                            res.Add(new IxsatoTriangle(p00, p10, p11));
                            res.Add(new IxsatoTriangle(p11, p01, p00));
                        }
                    }
                    currentPoint.X += gridSurface.GridSize;
                }

                rowpoint.Y += gridSurface.GridSize;
                // Cloning stops the per-cell moves of currentPoint from shifting rowpoint, and it
                // resets X at the start of each row.
                currentPoint = rowpoint.Clone() as IxsatoPoint;
            }

            return res;
        }
    }
}
