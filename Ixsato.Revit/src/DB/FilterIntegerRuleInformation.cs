/*
 * Holds a FilterIntegerRule and returns the same instance from ToFilterRule, so no new integer
 * rule is constructed.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class FilterIntegerRuleInformation : FilterNumericValueRuleInformation<FilterIntegerRule>
    {
        public FilterIntegerRule FilterRuleBase { get; set; }

        public FilterIntegerRuleInformation(FilterIntegerRule filterRule) : base(filterRule)
        {
            FilterRuleBase = filterRule;
        }

        public override FilterIntegerRule ToFilterRule()
        {
            return FilterRuleBase;
        }
    }
}
