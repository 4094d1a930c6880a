/*
 * Creates a new HasValueFilterRule from the ParameterId captured by the shared presence-rule base.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class HasValueFilterRuleInformation : ParameterValuePresenceRuleInformation<HasValueFilterRule>
    {
        public HasValueFilterRuleInformation(HasValueFilterRule filterRule) : base(filterRule)
        {
        }

        public override HasValueFilterRule ToFilterRule()
        {
            return new HasValueFilterRule(ParameterId);
        }
    }
}
