/*
 * Keeps a FilterElementIdRule as given and hands that same instance back from ToFilterRule instead
 * of building a new rule from its parts.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class FilterElementIdRuleInformation : FilterNumericValueRuleInformation<FilterElementIdRule>
    {
        public FilterElementIdRule FilterRuleBase { get; set; }

        public FilterElementIdRuleInformation(FilterElementIdRule filterRule) : base(filterRule)
        {
            FilterRuleBase = filterRule;
        }

        public override FilterElementIdRule ToFilterRule()
        {
            return FilterRuleBase;
        }
    }
}
