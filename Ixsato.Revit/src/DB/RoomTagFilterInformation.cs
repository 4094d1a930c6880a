/*
 * Stores a RoomTagFilter unchanged and hands back whatever instance ElementFilterBase holds when
 * ToElementFilter is called.
 */
using Autodesk.Revit.DB.Architecture;

namespace Ixsato.Revit.DB
{
    public class RoomTagFilterInformation : ElementFilterInformation<RoomTagFilter>
    {
        public RoomTagFilter ElementFilterBase { get; set; }

        public RoomTagFilterInformation(RoomTagFilter elementFilter) : base(elementFilter)
        {
            ElementFilterBase = elementFilter;
        }

        public override RoomTagFilter ToElementFilter()
        {
            return ElementFilterBase;
        }
    }
}
