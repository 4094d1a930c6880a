/*
 * Copies the parameter id from a presence rule into a settable property that the has-value and
 * has-no-value wrappers use to rebuild their rules.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public abstract class ParameterValuePresenceRuleInformation<T> : FilterRuleInformation<T>
        where T : ParameterValuePresenceRule
    {
        #region Properties

        public ElementId ParameterId { get; set; }

        #endregion

        #region Constructors

        protected ParameterValuePresenceRuleInformation(T filterRule) : base(filterRule)
        {
            ParameterId = filterRule.Parameter;
        }

        #endregion
    }
}
