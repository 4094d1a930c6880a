/*
 * Sets up the two-level base for rule wrappers: a non-generic class callers can hold for any rule,
 * and a generic class that ties each wrapper to one FilterRule type. CreateAssociatedInformation
 * picks the wrapper for a given rule, and ToFilterRuleBase hands back the typed ToFilterRule
 * result as a plain FilterRule, which lets the parameter filter and inverse rule wrappers rebuild
 * mixed rules without knowing their types.
 */
using Autodesk.Revit.DB;
using Ixsato;

namespace Ixsato.Revit.DB
{
    public abstract class FilterRuleInformation
    {
        #region Methods

        public abstract FilterRule ToFilterRuleBase();

        public static FilterRuleInformation CreateAssociatedInformation(FilterRule filterRule)
        {
            // Type patterns are tried top to bottom and the first match wins, so a new case for a
            // base type must come after its subclasses.
            switch (filterRule)
            {
                case FilterCategoryRule r:
                    return new FilterCategoryRuleInformation(r);
                case FilterInverseRule r:
                    return new FilterInverseRuleInformation(r);
                case FilterDoubleRule r:
                    return new FilterDoubleRuleInformation(r);
                case FilterElementIdRule r:
                    return new FilterElementIdRuleInformation(r);
                case FilterGlobalParameterAssociationRule r:
                    return new FilterGlobalParameterAssociationRuleInformation(r);
                case FilterIntegerRule r:
                    return new FilterIntegerRuleInformation(r);
                case FilterStringRule r:
                    return new FilterStringRuleInformation(r);
                case HasNoValueFilterRule r:
                    return new HasNoValueFilterRuleInformation(r);
                case HasValueFilterRule r:
                    return new HasValueFilterRuleInformation(r);
                case SharedParameterApplicableRule r:
                    return new SharedParameterApplicableRuleInformation(r);
            }

            // Any other rule type, and a null rule, yields null.
            return null;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The rule is not stored here; each subclass keeps what it needs.
        /// </summary>
        protected FilterRuleInformation(FilterRule filterRule)
        {
        }

        #endregion
    }

    public abstract class FilterRuleInformation<T> : FilterRuleInformation where T : FilterRule
    {
        #region Methods

        public sealed override FilterRule ToFilterRuleBase()
        {
            return ToFilterRule();
        }

        public abstract T ToFilterRule();

        #endregion

        #region Constructors

        protected FilterRuleInformation(T filterRule) : base(filterRule)
        {
        }

        #endregion
    }
}
