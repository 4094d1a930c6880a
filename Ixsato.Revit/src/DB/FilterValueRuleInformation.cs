/*
 * Adds two empty generic layers that narrow T first to FilterValueRule and then to
 * FilterNumericValueRule, so the numeric rule wrappers share one base type.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public abstract class FilterValueRuleInformation<T> : FilterRuleInformation<T> where T : FilterValueRule
    {
        #region Constructors

        protected FilterValueRuleInformation(T filterRule) : base(filterRule)
        {
        }

        #endregion
    }

    public abstract class FilterNumericValueRuleInformation<T> : FilterValueRuleInformation<T>
        where T : FilterNumericValueRule
    {
        #region Constructors

        protected FilterNumericValueRuleInformation(T filterRule) : base(filterRule)
        {
        }

        #endregion
    }
}
