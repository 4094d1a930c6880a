/*
 * Copies the family id from a FamilySymbolFilter into a settable property and builds a new
 * FamilySymbolFilter from the current FamilyId when a filter is requested.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class FamilySymbolFilterInformation : ElementFilterInformation<FamilySymbolFilter>
    {
        public ElementId FamilyId { get; set; }

        public FamilySymbolFilterInformation(FamilySymbolFilter elementFilter) : base(elementFilter)
        {
            FamilyId = elementFilter.FamilyId;
        }

        public override FamilySymbolFilter ToElementFilter()
        {
            return new FamilySymbolFilter(FamilyId);
        }
    }
}
