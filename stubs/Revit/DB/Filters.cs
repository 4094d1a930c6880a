// Stand-in for the Revit API's element filters, filter rules and FilteredElementCollector (RevitAPI.dll,
// Autodesk.Revit.DB): every filter really tests the elements of the document. Intersection filters compare
// bounding boxes (the stand-in has no solid modeller).
using System.Collections;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    public abstract class ElementFilter
    {
        protected ElementFilter(bool inverted = false) { Inverted = inverted; }
        public bool Inverted { get; }
        public bool PassesFilter(Element element) => Passes(element) != Inverted;
        public bool PassesFilter(Document document, ElementId id) => document.GetElement(id) is { } e && PassesFilter(e);
        protected abstract bool Passes(Element element);
    }

    public abstract class ElementQuickFilter : ElementFilter { protected ElementQuickFilter(bool inverted) : base(inverted) { } }
    public abstract class ElementSlowFilter : ElementFilter { protected ElementSlowFilter(bool inverted) : base(inverted) { } }

    public class ElementCategoryFilter : ElementQuickFilter
    {
        public ElementCategoryFilter(BuiltInCategory category, bool inverted = false) : this(new ElementId(category), inverted) { }
        public ElementCategoryFilter(ElementId categoryId, bool inverted = false) : base(inverted) { CategoryId = categoryId; }
        public ElementId CategoryId { get; }
        protected override bool Passes(Element e) => e.Category?.Id == CategoryId;
    }

    public class ElementMulticategoryFilter : ElementQuickFilter
    {
        private readonly List<ElementId> _ids;
        public ElementMulticategoryFilter(ICollection<ElementId> categoryIds, bool inverted = false) : base(inverted) { _ids = categoryIds.ToList(); }
        public ElementMulticategoryFilter(ICollection<BuiltInCategory> categories, bool inverted = false) : this(categories.Select(c => new ElementId(c)).ToList(), inverted) { }
        protected override bool Passes(Element e) => e.Category is not null && _ids.Contains(e.Category.Id);
    }

    public class ElementClassFilter : ElementQuickFilter
    {
        /// <summary>
        /// Any type is accepted here. Revit throws ArgumentException for classes that have no
        /// native counterpart, such as Room, Area or their tags, and those have to be found through
        /// their base class or a dedicated filter.
        /// </summary>
        public ElementClassFilter(Type type, bool inverted = false) : base(inverted) { ElementClass = type; }
        public Type ElementClass { get; }
        protected override bool Passes(Element e) => ElementClass.IsInstanceOfType(e);
    }

    public class ElementIsElementTypeFilter : ElementQuickFilter
    {
        public ElementIsElementTypeFilter(bool inverted = false) : base(inverted) { }
        protected override bool Passes(Element e) => e is ElementType;
    }

    public class ElementOwnerViewFilter : ElementQuickFilter
    {
        public ElementOwnerViewFilter(ElementId viewId, bool inverted = false) : base(inverted) { ViewId = viewId; }
        public ElementId ViewId { get; }
        protected override bool Passes(Element e) => e.OwnerViewId == ViewId;
    }

    public class ElementLevelFilter : ElementQuickFilter
    {
        public ElementLevelFilter(ElementId levelId, bool inverted = false) : base(inverted) { LevelId = levelId; }
        public ElementId LevelId { get; }
        protected override bool Passes(Element e) => e.LevelId == LevelId;
    }

    public class ElementWorksetFilter : ElementQuickFilter
    {
        public ElementWorksetFilter(WorksetId worksetId, bool inverted = false) : base(inverted) { WorksetId = worksetId; }
        public WorksetId WorksetId { get; }
        protected override bool Passes(Element e) => e.WorksetId == WorksetId;
    }

    public class ExclusionFilter : ElementQuickFilter
    {
        private readonly List<ElementId> _ids;
        public ExclusionFilter(ICollection<ElementId> idsToExclude) : base(false) { _ids = idsToExclude.ToList(); }
        public ICollection<ElementId> GetIdsToExclude() => _ids.ToList();
        protected override bool Passes(Element e) => !_ids.Contains(e.Id);
    }

    public class FamilySymbolFilter : ElementQuickFilter
    {
        public FamilySymbolFilter(ElementId familyId) : base(false) { FamilyId = familyId; }
        public ElementId FamilyId { get; }
        protected override bool Passes(Element e) => e is FamilySymbol s && s.FamilyId == FamilyId;
    }

    public class FamilyInstanceFilter : ElementQuickFilter
    {
        public FamilyInstanceFilter(Document document, ElementId familySymbolId) : base(false) { FamilySymbolId = familySymbolId; }
        public ElementId FamilySymbolId { get; }
        protected override bool Passes(Element e) => e is FamilyInstance i && i.TypeId == FamilySymbolId;
    }

    public class CurveElementFilter : ElementQuickFilter
    {
        public CurveElementFilter(CurveElementType curveElementType, bool inverted = false) : base(inverted) { CurveElementType = curveElementType; }
        public CurveElementType CurveElementType { get; }
        protected override bool Passes(Element e) => e is CurveElement c && c.CurveElementType == CurveElementType;
    }

    public class ElementStructuralTypeFilter : ElementQuickFilter
    {
        public ElementStructuralTypeFilter(StructuralType structuralType, bool inverted = false) : base(inverted) { StructuralType = structuralType; }
        public StructuralType StructuralType { get; }
        protected override bool Passes(Element e) => e is FamilyInstance i && i.StructuralType == StructuralType;
    }

    public class FamilyStructuralMaterialTypeFilter : ElementQuickFilter
    {
        public FamilyStructuralMaterialTypeFilter(StructuralMaterialType structuralMaterialType, bool inverted = false) : base(inverted) { StructuralMaterialType = structuralMaterialType; }
        public StructuralMaterialType StructuralMaterialType { get; }
        /// <summary>
        /// This stub decides from the family's placed instances, so a family with no instances in
        /// the document never passes. Revit reads the structural material type stored on the family
        /// itself.
        /// </summary>
        protected override bool Passes(Element e) => e is Family f && f.Document.Elements.OfType<FamilyInstance>().Any(i => i.Symbol?.FamilyId == f.Id && i.StructuralMaterialType == StructuralMaterialType);
    }

    public class StructuralMaterialTypeFilter : ElementQuickFilter
    {
        public StructuralMaterialTypeFilter(StructuralMaterialType structuralMaterialType, bool inverted = false) : base(inverted) { StructuralMaterialType = structuralMaterialType; }
        public StructuralMaterialType StructuralMaterialType { get; }
        protected override bool Passes(Element e) => e is FamilyInstance i && i.StructuralMaterialType == StructuralMaterialType;
    }

    public class StructuralInstanceUsageFilter : ElementQuickFilter
    {
        public StructuralInstanceUsageFilter(StructuralInstanceUsage structuralUsage, bool inverted = false) : base(inverted) { StructuralUsage = structuralUsage; }
        public StructuralInstanceUsage StructuralUsage { get; }
        protected override bool Passes(Element e) => e is FamilyInstance i && i.StructuralUsage == StructuralUsage;
    }

    public class StructuralWallUsageFilter : ElementQuickFilter
    {
        public StructuralWallUsageFilter(StructuralWallUsage structuralWallUsage, bool inverted = false) : base(inverted) { StructuralWallUsage = structuralWallUsage; }
        public StructuralWallUsage StructuralWallUsage { get; }
        protected override bool Passes(Element e) => e is Wall w && w.StructuralUsage == StructuralWallUsage;
    }

    public class PrimaryDesignOptionMemberFilter : ElementQuickFilter
    {
        public PrimaryDesignOptionMemberFilter(bool inverted = false) : base(inverted) { }
        /// <summary>
        /// Any element carrying a design option passes here, whether or not that option is primary.
        /// Revit passes only members of a primary design option.
        /// </summary>
        protected override bool Passes(Element e) => e.DesignOptionId != ElementId.InvalidElementId;
    }

    /// <summary>Filters by the category the element belongs to (rooms, areas, spaces and their tags).</summary>
    public abstract class CategoryOwnedFilter : ElementSlowFilter
    {
        private readonly BuiltInCategory _category;
        protected CategoryOwnedFilter(BuiltInCategory category) : base(false) { _category = category; }
        protected override bool Passes(Element e) => e.Category?.BuiltInCategory == _category;
    }

    public class AreaFilter : CategoryOwnedFilter { public AreaFilter() : base(BuiltInCategory.OST_Areas) { } }
    public class AreaTagFilter : CategoryOwnedFilter { public AreaTagFilter() : base(BuiltInCategory.OST_AreaTags) { } }

    public class VisibleInViewFilter : ElementSlowFilter
    {
        private readonly Document _document;
        public VisibleInViewFilter(Document document, ElementId viewId, bool inverted = false) : base(inverted) { _document = document; ViewId = viewId; }
        public ElementId ViewId { get; }

        /// <summary>Model elements, and elements owned by the view; categories hidden in the view are left out.</summary>
        protected override bool Passes(Element e)
        {
            // Visibility here rests only on view ownership and the view's three hide-all switches
            // for model, annotation and analytical categories. Revit also applies per-category and
            // per-element hiding, view filters, the crop region and phase. As a result, more
            // elements pass here than in Revit.
            if (e is ElementType || e.Document != _document) return false;
            if (e.OwnerViewId != ElementId.InvalidElementId) return e.OwnerViewId == ViewId;
            var view = _document.GetElement(ViewId) as View;
            if (view is not null && e.Category is { } c)
            {
                if (c.CategoryType == CategoryType.Model && view.AreModelCategoriesHidden) return false;
                if (c.CategoryType == CategoryType.Annotation && view.AreAnnotationCategoriesHidden) return false;
                if (c.CategoryType == CategoryType.AnalyticalModel && view.AreAnalyticalModelCategoriesHidden) return false;
            }
            return e.Category is not null;
        }
    }

    public class ElementPhaseStatusFilter : ElementSlowFilter
    {
        private readonly List<ElementOnPhaseStatus> _statuses;
        public ElementPhaseStatusFilter(ElementId phaseId, ICollection<ElementOnPhaseStatus> phaseStatuses, bool inverted = false) : base(inverted) { PhaseId = phaseId; _statuses = phaseStatuses.ToList(); }
        public ElementPhaseStatusFilter(ElementId phaseId, ElementOnPhaseStatus phaseStatus, bool inverted = false) : this(phaseId, new[] { phaseStatus }, inverted) { }
        public ElementId PhaseId { get; }
        public ICollection<ElementOnPhaseStatus> GetPhaseStatuses() => _statuses.ToList();

        /// <summary>Elements created in the phase are New, those created earlier Existing (phase order is element id order).</summary>
        protected override bool Passes(Element e)
        {
            // Only the created phase is read, and phase order is taken from id values rather than
            // the project's phase sequence. Demolished and Temporary therefore never arise,
            // whereas Revit derives them from the demolished phase and the phase filter.
            if (e.CreatedPhaseId == ElementId.InvalidElementId) return _statuses.Contains(ElementOnPhaseStatus.None);
            var status = e.CreatedPhaseId == PhaseId ? ElementOnPhaseStatus.New
                : e.CreatedPhaseId.Value < PhaseId.Value ? ElementOnPhaseStatus.Existing : ElementOnPhaseStatus.Future;
            return _statuses.Contains(status);
        }
    }

    public class ElementParameterFilter : ElementSlowFilter
    {
        private readonly List<FilterRule> _rules;
        public ElementParameterFilter(FilterRule rule, bool inverted = false) : this(new[] { rule }, inverted) { }
        public ElementParameterFilter(IList<FilterRule> rules, bool inverted = false) : base(inverted) { _rules = rules.ToList(); }
        public IList<FilterRule> GetRules() => _rules.ToList();
        protected override bool Passes(Element e) => _rules.All(r => r.ElementPasses(e));
    }

    public abstract class ElementIntersectsFilter : ElementSlowFilter
    {
        protected ElementIntersectsFilter(bool inverted) : base(inverted) { }

        internal static Outline Box(BoundingBoxXYZ b) => b is null ? null : new Outline(b.Min, b.Max);

        protected static bool Overlap(Element e, Outline other)
        {
            var own = Box(e.get_BoundingBox(null));
            return own is not null && other is not null && own.Intersects(other, 0);
        }
    }

    public class ElementIntersectsElementFilter : ElementIntersectsFilter
    {
        private readonly Element _element;
        public ElementIntersectsElementFilter(Element element, bool inverted = false) : base(inverted) { _element = element; }
        public Element GetElement() => _element;
        protected override bool Passes(Element e) => e.Id != _element.Id && Overlap(e, Box(_element.get_BoundingBox(null)));
    }

    public class ElementIntersectsSolidFilter : ElementIntersectsFilter
    {
        private readonly Solid _solid;
        public ElementIntersectsSolidFilter(Solid solid, bool inverted = false) : base(inverted) { _solid = solid; }
        public Solid GetSolid() => _solid;
        protected override bool Passes(Element e) => Overlap(e, Box(_solid.GetBoundingBox()));
    }

    public class BoundingBoxIntersectsFilter : ElementQuickFilter
    {
        private readonly Outline _outline;
        public BoundingBoxIntersectsFilter(Outline outline, bool inverted = false) : base(inverted) { _outline = outline; }
        protected override bool Passes(Element e) => ElementIntersectsFilter.Box(e.get_BoundingBox(null)) is { } b && b.Intersects(_outline, 0);
    }

    public abstract class ElementLogicalFilter : ElementFilter
    {
        protected readonly List<ElementFilter> Filters;
        protected ElementLogicalFilter(IList<ElementFilter> filters) { Filters = filters.ToList(); }
    }

    public class LogicalAndFilter : ElementLogicalFilter
    {
        public LogicalAndFilter(ElementFilter first, ElementFilter second) : base(new[] { first, second }) { }
        public LogicalAndFilter(IList<ElementFilter> filters) : base(filters) { }
        protected override bool Passes(Element e) => Filters.All(f => f.PassesFilter(e));
    }

    public class LogicalOrFilter : ElementLogicalFilter
    {
        public LogicalOrFilter(ElementFilter first, ElementFilter second) : base(new[] { first, second }) { }
        public LogicalOrFilter(IList<ElementFilter> filters) : base(filters) { }
        protected override bool Passes(Element e) => Filters.Any(f => f.PassesFilter(e));
    }

    // Rules

    public abstract class FilterRule
    {
        internal abstract bool ElementPasses(Element element);
    }

    public class FilterCategoryRule : FilterRule
    {
        private readonly List<ElementId> _categories;
        public FilterCategoryRule(ICollection<ElementId> categories) { _categories = categories.ToList(); }
        public ICollection<ElementId> GetCategories() => _categories.ToList();
        internal override bool ElementPasses(Element e) => e.Category is not null && _categories.Contains(e.Category.Id);
    }

    public class FilterInverseRule : FilterRule
    {
        private readonly FilterRule _inner;
        public FilterInverseRule(FilterRule innerRule) { _inner = innerRule; }
        public FilterRule GetInnerRule() => _inner;
        internal override bool ElementPasses(Element e) => !_inner.ElementPasses(e);
    }

    public class SharedParameterApplicableRule : FilterRule
    {
        public SharedParameterApplicableRule(string parameterName) { ParameterName = parameterName; }
        public string ParameterName { get; }
        internal override bool ElementPasses(Element e) => e.GetParameters(ParameterName).Any(p => p.IsShared);
    }

    public abstract class ParameterValuePresenceRule : FilterRule
    {
        protected ParameterValuePresenceRule(ElementId parameter) { Parameter = parameter; }
        public ElementId Parameter { get; }
        internal Parameter Find(Element e) => e.Parameters.FirstOrDefault(p => p.Id == Parameter);
    }

    public class HasValueFilterRule : ParameterValuePresenceRule
    {
        public HasValueFilterRule(ElementId parameter) : base(parameter) { }
        internal override bool ElementPasses(Element e) => Find(e)?.HasValue == true;
    }

    public class HasNoValueFilterRule : ParameterValuePresenceRule
    {
        public HasNoValueFilterRule(ElementId parameter) : base(parameter) { }
        internal override bool ElementPasses(Element e) => Find(e) is { HasValue: false };
    }

    public class ParameterValueProvider
    {
        public ParameterValueProvider(ElementId parameter) { Parameter = parameter; }
        public ElementId Parameter { get; }
        internal Parameter Find(Element e) => e.Parameters.FirstOrDefault(p => p.Id == Parameter);
    }

    public abstract class FilterValueRule : FilterRule
    {
        protected FilterValueRule(ParameterValueProvider valueProvider) { ValueProvider = valueProvider; }
        internal ParameterValueProvider ValueProvider { get; }
    }

    public abstract class FilterNumericRuleEvaluator { internal abstract bool Evaluate(double value, double rule, double epsilon); }
    public class FilterNumericEquals : FilterNumericRuleEvaluator { internal override bool Evaluate(double v, double r, double eps) => Math.Abs(v - r) <= eps; }
    public class FilterNumericGreater : FilterNumericRuleEvaluator { internal override bool Evaluate(double v, double r, double eps) => v > r + eps; }
    public class FilterNumericGreaterOrEqual : FilterNumericRuleEvaluator { internal override bool Evaluate(double v, double r, double eps) => v >= r - eps; }
    public class FilterNumericLess : FilterNumericRuleEvaluator { internal override bool Evaluate(double v, double r, double eps) => v < r - eps; }
    public class FilterNumericLessOrEqual : FilterNumericRuleEvaluator { internal override bool Evaluate(double v, double r, double eps) => v <= r + eps; }

    public abstract class FilterStringRuleEvaluator { internal abstract bool Evaluate(string value, string rule); }
    public class FilterStringEquals : FilterStringRuleEvaluator { internal override bool Evaluate(string v, string r) => string.Equals(v, r, StringComparison.OrdinalIgnoreCase); }
    public class FilterStringContains : FilterStringRuleEvaluator { internal override bool Evaluate(string v, string r) => v?.IndexOf(r, StringComparison.OrdinalIgnoreCase) >= 0; }
    public class FilterStringBeginsWith : FilterStringRuleEvaluator { internal override bool Evaluate(string v, string r) => v?.StartsWith(r, StringComparison.OrdinalIgnoreCase) == true; }
    public class FilterStringEndsWith : FilterStringRuleEvaluator { internal override bool Evaluate(string v, string r) => v?.EndsWith(r, StringComparison.OrdinalIgnoreCase) == true; }

    public abstract class FilterNumericValueRule : FilterValueRule
    {
        protected FilterNumericValueRule(ParameterValueProvider valueProvider, FilterNumericRuleEvaluator evaluator) : base(valueProvider) { Evaluator = evaluator; }
        internal FilterNumericRuleEvaluator Evaluator { get; }
        public FilterNumericRuleEvaluator GetEvaluator() => Evaluator;
    }

    public class FilterDoubleRule : FilterNumericValueRule
    {
        public FilterDoubleRule(ParameterValueProvider valueProvider, FilterNumericRuleEvaluator evaluator, double ruleValue, double epsilon) : base(valueProvider, evaluator) { RuleValue = ruleValue; Epsilon = epsilon; }
        public double RuleValue { get; set; }
        public double Epsilon { get; set; }
        internal override bool ElementPasses(Element e) => ValueProvider.Find(e) is { StorageType: StorageType.Double } p && Evaluator.Evaluate(p.AsDouble(), RuleValue, Epsilon);
    }

    public class FilterIntegerRule : FilterNumericValueRule
    {
        public FilterIntegerRule(ParameterValueProvider valueProvider, FilterNumericRuleEvaluator evaluator, int ruleValue) : base(valueProvider, evaluator) { RuleValue = ruleValue; }
        public int RuleValue { get; set; }
        internal override bool ElementPasses(Element e) => ValueProvider.Find(e) is { StorageType: StorageType.Integer } p && Evaluator.Evaluate(p.AsInteger(), RuleValue, 0);
    }

    public class FilterElementIdRule : FilterNumericValueRule
    {
        public FilterElementIdRule(ParameterValueProvider valueProvider, FilterNumericRuleEvaluator evaluator, ElementId ruleValue) : base(valueProvider, evaluator) { RuleValue = ruleValue; }
        public ElementId RuleValue { get; set; }
        internal override bool ElementPasses(Element e) => ValueProvider.Find(e) is { StorageType: StorageType.ElementId } p && Evaluator.Evaluate(p.AsElementId().Value, RuleValue.Value, 0);
    }

    public class FilterGlobalParameterAssociationRule : FilterNumericValueRule
    {
        public FilterGlobalParameterAssociationRule(ParameterValueProvider valueProvider, FilterNumericRuleEvaluator evaluator, ElementId globalParameterId) : base(valueProvider, evaluator) { GlobalParameterId = globalParameterId; }
        public ElementId GlobalParameterId { get; }
        /// <summary>
        /// This stub compares the element id stored in the parameter with the global parameter's
        /// id. Revit instead tests whether the parameter is associated with that global parameter,
        /// whatever value it holds.
        /// </summary>
        internal override bool ElementPasses(Element e) => ValueProvider.Find(e) is { StorageType: StorageType.ElementId } p && Evaluator.Evaluate(p.AsElementId().Value, GlobalParameterId.Value, 0);
    }

    public class FilterStringRule : FilterValueRule
    {
        public FilterStringRule(ParameterValueProvider valueProvider, FilterStringRuleEvaluator evaluator, string ruleString) : base(valueProvider) { Evaluator = evaluator; RuleString = ruleString; }
        internal FilterStringRuleEvaluator Evaluator { get; }
        public string RuleString { get; set; }
        public FilterStringRuleEvaluator GetEvaluator() => Evaluator;
        internal override bool ElementPasses(Element e) => ValueProvider.Find(e) is { StorageType: StorageType.String } p && Evaluator.Evaluate(p.AsString(), RuleString);
    }

    public class FilteredElementCollector : IEnumerable<Element>, IDisposable
    {
        public void Dispose() { }

        private readonly Document _document;
        private readonly List<Func<Element, bool>> _conditions = new();
        private bool _kindChosen;

        public FilteredElementCollector(Document document) { _document = document; }

        /// <summary>Elements visible in the view.</summary>
        public FilteredElementCollector(Document document, ElementId viewId) : this(document)
        {
            var visible = new VisibleInViewFilter(document, viewId);
            _conditions.Add(visible.PassesFilter);
        }

        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds) : this(document)
        {
            if (elementIds.Count == 0) throw new Autodesk.Revit.Exceptions.ArgumentException("The input element set is empty.");
            var ids = new HashSet<ElementId>(elementIds);
            _conditions.Add(e => ids.Contains(e.Id));
        }

        private FilteredElementCollector Where(Func<Element, bool> condition) { _conditions.Add(condition); return this; }

        /// <summary>
        /// Like ElementClassFilter in this stub, any type is accepted here, while Revit throws
        /// ArgumentException for types such as Room or Area that it cannot filter by class.
        /// </summary>
        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);
        public FilteredElementCollector OfCategory(BuiltInCategory category) => Where(e => e.Category?.BuiltInCategory == category);
        public FilteredElementCollector WhereElementIsElementType() { _kindChosen = true; return Where(e => e is ElementType); }
        public FilteredElementCollector WhereElementIsNotElementType() { _kindChosen = true; return Where(e => e is not ElementType); }
        public FilteredElementCollector WherePasses(ElementFilter filter) => Where(filter.PassesFilter);
        public FilteredElementCollector UnionWith(FilteredElementCollector other)
        {
            var own = this.ToList(); var union = own.Union(other).ToList();
            _conditions.Clear();
            return Where(union.Contains);
        }

        public IList<Element> ToElements() => this.ToList();
        public ICollection<ElementId> ToElementIds() => this.Select(e => e.Id).ToList();
        public Element FirstElement() => this.FirstOrDefault();

        /// <summary>Like Revit, a collector must be narrowed before it is read.</summary>
        public IEnumerator<Element> GetEnumerator()
        {
            if (_conditions.Count == 0 && !_kindChosen)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The collector does not have a filter applied.");
            return _document.Elements.Where(e => _conditions.All(c => c(e))).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
