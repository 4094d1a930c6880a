/*
 * Places a viewport on its sheet so that a chosen point of its box lands on a given position. The
 * box size is read from the viewport's bounding box in its sheet, the position is shifted to the
 * box centre, and SetBoxCenter applies it.
 */
using Autodesk.Revit.DB;
using System.Linq;

namespace Ixsato.Revit.Extensions
{
    public static class  ViewPortExtension
    {

        public static void SetBoxPosition(this Viewport viewport, XYZ position, ViewPortPoint viewPortPoint)
        {
            Document doc = viewport.Document;
            BoundingBoxXYZ bb = viewport.get_BoundingBox(doc.GetElement(viewport.SheetId) as ViewSheet);

            // Width and height are the viewport's extents on the sheet along X and Y.
            double width = (bb.Max - bb.Min).X;
            double height = (bb.Max - bb.Min).Y;
            // Each case converts an edge or corner point into the centre; e.g. width 4 and height
            // 2 with TopLeft give position + (2, -1, 0). MiddleCenter has no case, so the default
            // uses the position as the centre unchanged.
            switch (viewPortPoint)
            {
                case ViewPortPoint.TopLeft:
                    position += new XYZ(+width / 2, -height / 2, 0);
                    break;
                case ViewPortPoint.TopCenter:
                    position += new XYZ(0, -height / 2, 0);
                    break;
                case ViewPortPoint.TopRight:
                    position += new XYZ(-width / 2, -height / 2, 0);
                    break;
                case ViewPortPoint.MiddleLeft:
                    position += new XYZ(+width / 2, 0, 0);
                    break;
                case ViewPortPoint.MiddleRight:
                    position += new XYZ(-width / 2, 0, 0);
                    break;
                case ViewPortPoint.BottomLeft:
                    position += new XYZ(+width / 2, height / 2, 0);
                    break;
                case ViewPortPoint.BottomCenter:
                    position += new XYZ(0, +height / 2, 0);
                    break;
                case ViewPortPoint.BottomRight:
                    position += new XYZ(-width / 2, height / 2, 0);
                    break;
                default:
                    break;
            }
            viewport.SetBoxCenter(position);



        }

    }
}
