/*
 * Copies the wall usage from a StructuralWallUsageFilter into a settable property and creates a
 * new filter from it and the inherited Inverted flag whenever ToElementFilter runs.
 */
using Autodesk.Revit.DB.Structure;

namespace Ixsato.Revit.DB
{
    public class StructuralWallUsageFilterInformation : ElementFilterInformation<StructuralWallUsageFilter>
    {
        public StructuralWallUsage StructuralWallUsage { get; set; }

        public StructuralWallUsageFilterInformation(StructuralWallUsageFilter elementFilter) : base(elementFilter)
        {
            StructuralWallUsage = elementFilter.StructuralWallUsage;
        }

        public override StructuralWallUsageFilter ToElementFilter()
        {
            return new StructuralWallUsageFilter(StructuralWallUsage, Inverted);
        }
    }
}
