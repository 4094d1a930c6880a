/*
 * Wraps the inner rule of a FilterInverseRule through the rule factory, which recurses for nested
 * inverses, and wraps the rebuilt inner rule in a new FilterInverseRule.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class FilterInverseRuleInformation : FilterRuleInformation<FilterInverseRule>
    {
        public FilterRuleInformation InnerRule { get; set; }

        public FilterInverseRuleInformation(FilterInverseRule filterRule) : base(filterRule)
        {
            InnerRule = FilterRuleInformation.CreateAssociatedInformation(filterRule.GetInnerRule());
        }

        public override FilterInverseRule ToFilterRule()
        {
            return new FilterInverseRule(InnerRule.ToFilterRuleBase());
        }
    }
}
