/*
 * Copies the structural material type from a FamilyStructuralMaterialTypeFilter, letting callers
 * change it, and builds a new filter from that type and the inherited Inverted flag on each
 * ToElementFilter call.
 */
using Autodesk.Revit.DB.Structure;

namespace Ixsato.Revit.DB
{
    public class FamilyStructuralMaterialTypeFilterInformation : ElementFilterInformation<FamilyStructuralMaterialTypeFilter>
    {
        public StructuralMaterialType StructuralMaterialType { get; set; }

        public FamilyStructuralMaterialTypeFilterInformation(FamilyStructuralMaterialTypeFilter elementFilter)
            : base(elementFilter)
        {
            StructuralMaterialType = elementFilter.StructuralMaterialType;
        }

        public override FamilyStructuralMaterialTypeFilter ToElementFilter()
        {
            return new FamilyStructuralMaterialTypeFilter(StructuralMaterialType, Inverted);
        }
    }
}
