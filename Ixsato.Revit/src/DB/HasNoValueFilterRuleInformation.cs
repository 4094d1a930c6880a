/*
 * Rebuilds a HasNoValueFilterRule from the parameter id that the shared base class copied from the
 * original rule.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class HasNoValueFilterRuleInformation : ParameterValuePresenceRuleInformation<HasNoValueFilterRule>
    {
        public HasNoValueFilterRuleInformation(HasNoValueFilterRule filterRule) : base(filterRule)
        {
        }

        public override HasNoValueFilterRule ToFilterRule()
        {
            return new HasNoValueFilterRule(ParameterId);
        }
    }
}
