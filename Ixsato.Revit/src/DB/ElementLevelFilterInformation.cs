/*
 * Copies the level id out of an ElementLevelFilter, then builds a fresh filter from the current
 * LevelId and the inherited Inverted flag on each request.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class ElementLevelFilterInformation : ElementFilterInformation<ElementLevelFilter>
    {
        public ElementId LevelId { get; set; }

        public ElementLevelFilterInformation(ElementLevelFilter elementFilter) : base(elementFilter)
        {
            LevelId = elementFilter.LevelId;
        }

        public override ElementLevelFilter ToElementFilter()
        {
            return new ElementLevelFilter(LevelId, Inverted);
        }
    }
}
