/*
 * Keeps an AreaFilter as given and hands that same instance back when a filter is requested,
 * rather than building a new one from its parts.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class AreaFilterInformation : ElementFilterInformation<AreaFilter>
    {
        public AreaFilter ElementFilterBase { get; set; }

        public AreaFilterInformation(AreaFilter elementFilter) : base(elementFilter)
        {
            ElementFilterBase = elementFilter;
        }

        public override AreaFilter ToElementFilter()
        {
            return ElementFilterBase;
        }
    }
}
