/*
 * Copies a FilterCategoryRule's category ids into a separate list and builds a new rule from that
 * list, so edits to Categories appear only in the rebuilt rule.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class FilterCategoryRuleInformation : FilterRuleInformation<FilterCategoryRule>
    {
        public IList<ElementId> Categories { get; }

        public FilterCategoryRuleInformation(FilterCategoryRule filterRule) : base(filterRule)
        {
            Categories = filterRule.GetCategories().ToList();
        }

        public override FilterCategoryRule ToFilterRule()
        {
            return new FilterCategoryRule(Categories);
        }
    }
}
