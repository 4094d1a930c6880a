/*
 * Copies the structural material type from a StructuralMaterialTypeFilter so it can be changed,
 * and builds a new filter from the current value and the inherited Inverted flag each time.
 */
using Autodesk.Revit.DB.Structure;

namespace Ixsato.Revit.DB
{
    public class StructuralMaterialTypeFilterInformation : ElementFilterInformation<StructuralMaterialTypeFilter>
    {
        public StructuralMaterialType StructuralMaterialType { get; set; }

        public StructuralMaterialTypeFilterInformation(StructuralMaterialTypeFilter elementFilter) : base(
            elementFilter)
        {
            StructuralMaterialType = elementFilter.StructuralMaterialType;
        }

        public override StructuralMaterialTypeFilter ToElementFilter()
        {
            return new StructuralMaterialTypeFilter(StructuralMaterialType, Inverted);
        }
    }
}
