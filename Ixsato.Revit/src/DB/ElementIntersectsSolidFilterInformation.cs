/*
 * Captures the solid from an ElementIntersectsSolidFilter into a settable property and builds a
 * new filter from that solid and the inherited Inverted flag whenever ToElementFilter is called.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class ElementIntersectsSolidFilterInformation : ElementIntersectsFilterInformation<ElementIntersectsSolidFilter>
    {
        public Solid Solid { get; set; }

        public ElementIntersectsSolidFilterInformation(ElementIntersectsSolidFilter elementFilter)
            : base(elementFilter)
        {
            Solid = elementFilter.GetSolid();
        }

        public override ElementIntersectsSolidFilter ToElementFilter()
        {
            return new ElementIntersectsSolidFilter(Solid, Inverted);
        }
    }
}
