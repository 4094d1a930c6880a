/*
 * Keeps a FilterGlobalParameterAssociationRule as given and returns the instance currently held in
 * FilterRuleBase from ToFilterRule, so replacing that property changes the rule handed back.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class FilterGlobalParameterAssociationRuleInformation : FilterNumericValueRuleInformation<FilterGlobalParameterAssociationRule>
    {
        public FilterGlobalParameterAssociationRule FilterRuleBase { get; set; }

        public FilterGlobalParameterAssociationRuleInformation(FilterGlobalParameterAssociationRule filterRule) : base(
            filterRule)
        {
            FilterRuleBase = filterRule;
        }

        public override FilterGlobalParameterAssociationRule ToFilterRule()
        {
            return FilterRuleBase;
        }
    }
}
