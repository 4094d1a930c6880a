using Autodesk.Revit.DB;
using Ixsato.Revit.Extensions;

namespace Ixsato.Revit.Helpers
{
    /// <summary>
    /// Helper class for Lines.
    /// </summary>
    public static class LineHelper
    {
        /// <summary>
        /// A helper to try to create a bound line.
        /// </summary>
        /// <param name="start">Starting point of the <see cref="Line"/>.</param>
        /// <param name="end">End point of the <see cref="Line"/>.</param>
        /// <param name="line">The resulting <see cref="Line"/>. If creating the resulting line's either starting point or end point is too close together, the result will be null.</param>
        /// <returns>If the creating of the line succeded, returns true; otherwise should the points be too close together <see cref="Autodesk.Revit.ApplicationServices.Application.MinimumThickness"/>, return false.</returns>
        public static bool TryCreateBound(
            XYZ start,
            XYZ end,
            out Line line)
        {
            line = default;
            // Points closer than the minimum thickness count as equal, and the line is left null
            // with false returned instead of letting CreateBound fail.
            if (start.IsEqualTo(
                end,
                Autodesk.Revit.ApplicationServices.Application
                    .MinimumThickness))
            {
                return false;
            }

            line = Line.CreateBound(
                start,
                end);

            return true;
        }
    }
}
