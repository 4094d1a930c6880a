/*
 * Holds a FilterDoubleRule unchanged and returns that instance from ToFilterRule, fitting it into
 * the numeric value rule wrapper hierarchy without copying its fields.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class FilterDoubleRuleInformation : FilterNumericValueRuleInformation<FilterDoubleRule>
    {
        public FilterDoubleRule FilterRuleBase { get; set; }

        public FilterDoubleRuleInformation(FilterDoubleRule filterRule) : base(filterRule)
        {
            FilterRuleBase = filterRule;
        }

        public override FilterDoubleRule ToFilterRule()
        {
            return FilterRuleBase;
        }
    }
}
