/*
 * Nine anchor points of a rectangle, ordered row by row from top-left to bottom-right.
 */
namespace Ixsato.Revit.Extensions
{
    public enum ViewPortPoint
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
