/*
 * Keeps no state of its own; ToElementFilter builds a new PrimaryDesignOptionMemberFilter from the
 * inherited Inverted flag alone.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class PrimaryDesignOptionMemberFilterInformation : ElementFilterInformation<PrimaryDesignOptionMemberFilter>
    {
        public PrimaryDesignOptionMemberFilterInformation(PrimaryDesignOptionMemberFilter elementFilter)
            : base(elementFilter)
        {
        }

        public override PrimaryDesignOptionMemberFilter ToElementFilter()
        {
            return new PrimaryDesignOptionMemberFilter(Inverted);
        }
    }
}
