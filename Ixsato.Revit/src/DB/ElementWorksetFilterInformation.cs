/*
 * Copies the workset id out of an ElementWorksetFilter, then builds a new filter from the current
 * WorksetId and the inherited Inverted flag on each call.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class ElementWorksetFilterInformation : ElementFilterInformation<ElementWorksetFilter>
    {
        public WorksetId WorksetId { get; set; }

        public ElementWorksetFilterInformation(ElementWorksetFilter elementFilter) : base(elementFilter)
        {
            WorksetId = elementFilter.WorksetId;
        }

        public override ElementWorksetFilter ToElementFilter()
        {
            return new ElementWorksetFilter(WorksetId, Inverted);
        }
    }
}
