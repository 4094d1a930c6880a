/*
 * Stores a SpaceTagFilter and returns the instance held in ElementFilterBase from ToElementFilter,
 * so assigning that property changes the result.
 */
using Autodesk.Revit.DB.Mechanical;

namespace Ixsato.Revit.DB
{
    public class SpaceTagFilterInformation : ElementFilterInformation<SpaceTagFilter>
    {
        public SpaceTagFilter ElementFilterBase { get; set; }

        public SpaceTagFilterInformation(SpaceTagFilter elementFilter) : base(elementFilter)
        {
            ElementFilterBase = elementFilter;
        }

        public override SpaceTagFilter ToElementFilter()
        {
            return ElementFilterBase;
        }
    }
}
