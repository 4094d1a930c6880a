/*
 * Copies the parameter name from a SharedParameterApplicableRule into a settable property and
 * builds a new rule from the current ParameterName when ToFilterRule runs.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class SharedParameterApplicableRuleInformation : FilterRuleInformation<SharedParameterApplicableRule>
    {
        public string ParameterName { get; set; }

        public SharedParameterApplicableRuleInformation(SharedParameterApplicableRule filterRule) : base(filterRule)
        {
            ParameterName = filterRule.ParameterName;
        }

        public override SharedParameterApplicableRule ToFilterRule()
        {
            return new SharedParameterApplicableRule(ParameterName);
        }
    }
}
