/*
 * Captures the element an ElementIntersectsElementFilter tests against; ToElementFilter builds a
 * new filter from that element and the inherited Inverted flag, so replacing Element changes what
 * the rebuilt filter intersects.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class ElementIntersectsElementFilterInformation : ElementIntersectsFilterInformation<ElementIntersectsElementFilter>
    {
        public Element Element { get; set; }

        public ElementIntersectsElementFilterInformation(ElementIntersectsElementFilter elementFilter)
            : base(elementFilter)
        {
            Element = elementFilter.GetElement();
        }

        public override ElementIntersectsElementFilter ToElementFilter()
        {
            return new ElementIntersectsElementFilter(Element, Inverted);
        }
    }
}
