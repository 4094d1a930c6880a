/*
 * Places a sheet viewport so that a chosen corner or edge midpoint of its box lands on a given
 * point, by shifting that point to the box center before setting it.
 */
using Autodesk.Revit.DB;
using System.Linq;

namespace Ixsato.Revit.Extensions
{
    public static class ViewPortExtension
    {
        public static void SetBoxPosition(this Viewport viewport, XYZ position, ViewPortPoint viewPortPoint)
        {
            var document = viewport.Document;
            var boundingBox = viewport.get_BoundingBox(document.GetElement(viewport.SheetId) as ViewSheet);
            // The box size is measured in the sheet that the viewport sits on.
            var boundingBoxX = (boundingBox.Max - boundingBox.Min).X;
            var boundingBoxY = (boundingBox.Max - boundingBox.Min).Y;

            // Each case moves from the anchor toward the center by half the box size; for example,
            // TopLeft at (1, 2) with a 0.4 by 0.2 box gives the center (1.2, 1.9). A value with no
            // case uses the point as the center.
            switch (viewPortPoint)
            {
                case ViewPortPoint.TopLeft:
                    position += new XYZ(boundingBoxX / 2, -boundingBoxY / 2, 0);
                    break;

                case ViewPortPoint.TopCenter:
                    position += new XYZ(0, -boundingBoxY / 2, 0);
                    break;

                case ViewPortPoint.TopRight:
                    position += new XYZ(-boundingBoxX / 2, -boundingBoxY / 2, 0);
                    break;

                case ViewPortPoint.MiddleLeft:
                    position += new XYZ(boundingBoxX / 2, 0, 0);
                    break;

                case ViewPortPoint.MiddleRight:
                    position += new XYZ(-boundingBoxX / 2, 0, 0);
                    break;

                case ViewPortPoint.BottomLeft:
                    position += new XYZ(boundingBoxX / 2, boundingBoxY / 2, 0);
                    break;

                case ViewPortPoint.BottomCenter:
                    position += new XYZ(0, boundingBoxY / 2, 0);
                    break;

                case ViewPortPoint.BottomRight:
                    position += new XYZ(-boundingBoxX / 2, boundingBoxY / 2, 0);
                    break;
            }
            viewport.SetBoxCenter(position);
        }
    }
}
