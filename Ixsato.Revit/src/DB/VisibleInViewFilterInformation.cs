/*
 * Keeps a VisibleInViewFilter as given and returns the instance in ElementFilterBase from
 * ToElementFilter, so no new filter is built.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class VisibleInViewFilterInformation : ElementFilterInformation<VisibleInViewFilter>
    {
        public VisibleInViewFilter ElementFilterBase { get; set; }

        public VisibleInViewFilterInformation(VisibleInViewFilter elementFilter) : base(elementFilter)
        {
            ElementFilterBase = elementFilter;
        }

        public override VisibleInViewFilter ToElementFilter()
        {
            return ElementFilterBase;
        }
    }
}
