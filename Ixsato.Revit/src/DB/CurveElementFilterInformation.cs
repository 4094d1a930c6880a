/*
 * Copies the curve element type out of a CurveElementFilter into a settable property, then builds
 * a fresh CurveElementFilter from that type and the inherited Inverted flag.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class CurveElementFilterInformation : ElementFilterInformation<CurveElementFilter>
    {
        public CurveElementType CurveElementType { get; set; }

        public CurveElementFilterInformation(CurveElementFilter elementFilter) : base(elementFilter)
        {
            CurveElementType = elementFilter.CurveElementType;
        }

        public override CurveElementFilter ToElementFilter()
        {
            return new CurveElementFilter(CurveElementType, Inverted);
        }
    }
}
