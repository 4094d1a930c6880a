/*
 * Copies a phase id and the list of phase statuses out of an ElementPhaseStatusFilter, then builds
 * a new filter from both plus the inherited Inverted flag.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class ElementPhaseStatusFilterInformation : ElementFilterInformation<ElementPhaseStatusFilter>
    {
        public ElementId PhaseId { get; set; }
        public IList<ElementOnPhaseStatus> PhaseStatuses { get; }

        public ElementPhaseStatusFilterInformation(ElementPhaseStatusFilter elementFilter) : base(elementFilter)
        {
            PhaseId = elementFilter.PhaseId;
            // Copied with ToList, so edits to this list reach only the rebuilt filter.
            PhaseStatuses = elementFilter.GetPhaseStatuses().ToList();
        }

        public override ElementPhaseStatusFilter ToElementFilter()
        {
            return new ElementPhaseStatusFilter(PhaseId, PhaseStatuses, Inverted);
        }
    }
}
