/*
 * Turns each rule of an ElementParameterFilter into a rule wrapper and, on request, rebuilds the
 * filter from those wrappers in their stored order together with the inherited Inverted flag.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class ElementParameterFilterInformation : ElementFilterInformation<ElementParameterFilter>
    {
        public IList<FilterRuleInformation> FilterRules { get; }

        public ElementParameterFilterInformation(ElementParameterFilter elementFilter) : base(elementFilter)
        {
            // ToList gives a separate list, so adding or reordering wrappers changes only the
            // rebuilt filter.
            FilterRules = elementFilter.GetRules().Select(r => FilterRuleInformation.CreateAssociatedInformation(r))
                .ToList();
        }

        public override ElementParameterFilter ToElementFilter()
        {
            return new ElementParameterFilter(FilterRules.Select(ri => ri.ToFilterRuleBase()).ToList(), Inverted);
        }
    }
}
