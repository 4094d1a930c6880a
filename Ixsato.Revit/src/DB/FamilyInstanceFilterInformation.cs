/*
 * Stores a FamilyInstanceFilter unchanged and returns that same instance from ToElementFilter, so
 * the result is whatever is currently assigned to ElementFilterBase.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class FamilyInstanceFilterInformation : ElementFilterInformation<FamilyInstanceFilter>
    {
        public FamilyInstanceFilter ElementFilterBase { get; set; }

        public FamilyInstanceFilterInformation(FamilyInstanceFilter elementFilter) : base(elementFilter)
        {
            ElementFilterBase = elementFilter;
        }

        public override FamilyInstanceFilter ToElementFilter()
        {
            return ElementFilterBase;
        }
    }
}
