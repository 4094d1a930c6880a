/*
 * Keeps a SpaceFilter as given and returns that same instance from ToElementFilter, without
 * building a new filter.
 */
using Autodesk.Revit.DB.Mechanical;

namespace Ixsato.Revit.DB
{
    public class SpaceFilterInformation : ElementFilterInformation<SpaceFilter>
    {
        public SpaceFilter ElementFilterBase { get; set; }

        public SpaceFilterInformation(SpaceFilter elementFilter) : base(elementFilter)
        {
            ElementFilterBase = elementFilter;
        }

        public override SpaceFilter ToElementFilter()
        {
            return ElementFilterBase;
        }
    }
}
