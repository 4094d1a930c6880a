/*
 * Copies the ids to exclude from an ExclusionFilter into a separate list, so callers can add or
 * remove ids before ToElementFilter builds a new filter from them.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Ixsato.Revit;

namespace Ixsato.Revit.DB
{
    public class ExclusionFilterInformation : ElementFilterInformation<ExclusionFilter>
    {
        public IList<ElementId> IdsToExclude { get; }

        public ExclusionFilterInformation(ExclusionFilter elementFilter) : base(elementFilter)
        {
            IdsToExclude = elementFilter.GetIdsToExclude().ToList();
        }

        public override ExclusionFilter ToElementFilter()
        {
            return new ExclusionFilter(IdsToExclude);
        }
    }
}
