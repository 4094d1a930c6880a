/*
 * Creates a bound line only when the endpoints are farther apart than Revit's minimum thickness;
 * otherwise it returns false and leaves the line null.
 */
using Ixsato.Revit.Extensions;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Helpers;

public static class LineHelper
{
    public static bool TryCreateBound(XYZ start, XYZ end, out Line? line)
    {
        line = null;

        if (start.IsEqualTo(end, Autodesk.Revit.ApplicationServices.Application.MinimumThickness))
        {
            return false;
        }

        line = Line.CreateBound(start, end);
        return true;
    }
}
