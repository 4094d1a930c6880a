/*
 * Keeps a RoomFilter as given and returns that same instance from ToElementFilter rather than
 * constructing a new one.
 */
using Autodesk.Revit.DB.Architecture;

namespace Ixsato.Revit.DB
{
    public class RoomFilterInformation : ElementFilterInformation<RoomFilter>
    {
        public RoomFilter ElementFilterBase { get; set; }

        public RoomFilterInformation(RoomFilter elementFilter) : base(elementFilter)
        {
            ElementFilterBase = elementFilter;
        }

        public override RoomFilter ToElementFilter()
        {
            return ElementFilterBase;
        }
    }
}
