/*
 * Keeps a FilterStringRule unchanged and returns that same instance from ToFilterRule, so
 * everything the rule holds carries over untouched.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class FilterStringRuleInformation : FilterRuleInformation<FilterStringRule>
    {
        public FilterStringRule FilterRuleBase { get; set; }

        public FilterStringRuleInformation(FilterStringRule filterRule) : base(filterRule)
        {
            FilterRuleBase = filterRule;
        }

        public override FilterStringRule ToFilterRule()
        {
            return FilterRuleBase;
        }
    }
}
