/*
 * Copies the structural type from an ElementStructuralTypeFilter into a settable property and
 * creates a new filter from it and the inherited Inverted flag each time ToElementFilter runs.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace Ixsato.Revit.DB
{
    public class ElementStructuralTypeFilterInformation : ElementFilterInformation<ElementStructuralTypeFilter>
    {
        public StructuralType StructuralType { get; set; }

        public ElementStructuralTypeFilterInformation(ElementStructuralTypeFilter elementFilter)
            : base(elementFilter)
        {
            StructuralType = elementFilter.StructuralType;
        }

        public override ElementStructuralTypeFilter ToElementFilter()
        {
            return new ElementStructuralTypeFilter(StructuralType, Inverted);
        }
    }
}
