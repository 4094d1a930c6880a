/*
 * Keeps an AreaTagFilter as given and returns that very instance from ToElementFilter, so the
 * result is the constructor argument itself rather than a rebuilt copy.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class AreaTagFilterInformation : ElementFilterInformation<AreaTagFilter>
    {
        public AreaTagFilter ElementFilterBase { get; set; }

        public AreaTagFilterInformation(AreaTagFilter elementFilter) : base(elementFilter)
        {
            ElementFilterBase = elementFilter;
        }

        public override AreaTagFilter ToElementFilter()
        {
            return ElementFilterBase;
        }
    }
}
