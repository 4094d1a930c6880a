/*
 * Copies the structural usage from a StructuralInstanceUsageFilter into a settable property and
 * builds a new filter from that usage and the inherited Inverted flag on each request.
 */
using Autodesk.Revit.DB.Structure;

namespace Ixsato.Revit.DB
{
    public class StructuralInstanceUsageFilterInformation : ElementFilterInformation<StructuralInstanceUsageFilter>
    {
        public StructuralInstanceUsage StructuralUsage { get; set; }

        public StructuralInstanceUsageFilterInformation(StructuralInstanceUsageFilter elementFilter)
            : base(elementFilter)
        {
            StructuralUsage = elementFilter.StructuralUsage;
        }

        public override StructuralInstanceUsageFilter ToElementFilter()
        {
            return new StructuralInstanceUsageFilter(StructuralUsage, Inverted);
        }
    }
}
