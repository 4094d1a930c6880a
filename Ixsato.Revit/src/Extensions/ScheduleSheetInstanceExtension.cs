/*
 * Moves a schedule placed on a sheet so that a chosen point of its box lands on a given sheet
 * position. The box size comes from its bounding box in the owning sheet, the position is shifted
 * by that size, and the result is assigned to the instance's Point.
 */
using Autodesk.Revit.DB;
using System.Linq;

namespace Ixsato.Revit.Extensions
{
    public static class ScheduleSheetInstanceExtension
    {

        public static void SetBoxPosition(this ScheduleSheetInstance viewport, XYZ position, ViewPortPoint viewPortPoint)
        {
            Document doc = viewport.Document;
            BoundingBoxXYZ bb = viewport.get_BoundingBox(doc.GetElement(viewport.OwnerViewId) as ViewSheet);

            // Width and height are the bounding-box extents along the sheet's X and Y axes.
            double width = (bb.Max - bb.Min).X;
            double height = (bb.Max - bb.Min).Y;
            // The offsets treat Point as the box's top-left corner, so TopLeft, which has no case,
            // reaches the default with no shift; e.g. width 2 and height 1 with BottomRight give
            // position + (-2, 1, 0).
            switch (viewPortPoint)
            {
                case ViewPortPoint.TopCenter:
                    position += new XYZ(-width / 2, 0, 0);
                    break;
                case ViewPortPoint.TopRight:
                    position += new XYZ(-width, 0, 0);
                    break;
                case ViewPortPoint.MiddleLeft:
                    position += new XYZ(0, height / 2, 0);
                    break;
                case ViewPortPoint.MiddleCenter:
                    position += new XYZ(-width / 2, height / 2, 0);
                    break;
                case ViewPortPoint.MiddleRight:
                    position += new XYZ(-width, height / 2, 0);
                    break;
                case ViewPortPoint.BottomLeft:
                    position += new XYZ(0, height, 0);
                    break;
                case ViewPortPoint.BottomCenter:
                    position += new XYZ(-width / 2, height, 0);
                    break;
                case ViewPortPoint.BottomRight:
                    position += new XYZ(-width, height, 0);
                    break;
                default:
                    break;
            }
            viewport.Point = position;



        }
    }
}
