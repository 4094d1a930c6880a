// Stand-in for the Revit API's element model (RevitAPI.dll, Autodesk.Revit.DB): ids, elements with parameters,
// categories, levels, views, sheets, families, worksets and links, as the callers of this repository use them.
// Elements are plain objects kept by their Document; the stand-in adds constructors so a model can be built.
using System.Collections;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB
{
    public class ElementId : IComparable<ElementId>, IEquatable<ElementId>
    {
        public ElementId(long id) { Value = id; }
        public ElementId(int id) { Value = id; }
        public ElementId(BuiltInCategory category) { Value = (long)category; }
        public ElementId(BuiltInParameter parameter) { Value = (long)parameter; }

        public long Value { get; }
        public int IntegerValue => (int)Value;
        public static ElementId InvalidElementId { get; } = new ElementId(-1);

        public int Compare(ElementId other) => Value.CompareTo(other.Value);
        public int CompareTo(ElementId other) => other is null ? 1 : Value.CompareTo(other.Value);
        public bool Equals(ElementId other) => other is not null && other.Value == Value;
        public override bool Equals(object obj) => obj is ElementId id && Equals(id);
        public override int GetHashCode() => Value.GetHashCode();
        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
        public static bool operator <(ElementId a, ElementId b) => a.CompareTo(b) < 0;
        public static bool operator >(ElementId a, ElementId b) => a.CompareTo(b) > 0;
        public override string ToString() => Value.ToString();
    }

    public class WorksetId : IEquatable<WorksetId>
    {
        public WorksetId(int id) { IntegerValue = id; }
        public int IntegerValue { get; }
        public static WorksetId InvalidWorksetId { get; } = new WorksetId(-1);
        public bool Equals(WorksetId other) => other is not null && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => obj is WorksetId w && Equals(w);
        public override int GetHashCode() => IntegerValue;
        public static bool operator ==(WorksetId a, WorksetId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(WorksetId a, WorksetId b) => !(a == b);
        public override string ToString() => IntegerValue.ToString();
    }

    public enum WorksetKind { OtherWorkset, UserWorkset, FamilyWorkset, StandardWorkset, ViewWorkset }

    public class Workset
    {
        public Workset(int id, string name, WorksetKind kind = WorksetKind.UserWorkset) { Id = new WorksetId(id); Name = name; Kind = kind; UniqueId = Guid.NewGuid(); }
        public WorksetId Id { get; }
        public string Name { get; set; }
        public WorksetKind Kind { get; }
        public Guid UniqueId { get; }
        public bool IsOpen { get; set; } = true;
    }

    public class WorksetTable
    {
        private readonly Document _document;
        internal WorksetTable(Document document) { _document = document; }
        public Workset GetWorkset(WorksetId id) => _document.Worksets.FirstOrDefault(w => w.Id == id);
    }

    public class FilteredWorksetCollector : IEnumerable<Workset>
    {
        private readonly Document _document;
        private WorksetKind? _kind;
        public FilteredWorksetCollector(Document document) { _document = document; }
        public FilteredWorksetCollector OfKind(WorksetKind kind) { _kind = kind; return this; }
        public IEnumerator<Workset> GetEnumerator() => _document.Worksets.Where(w => _kind is null || w.Kind == _kind).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Category
    {
        public Category(BuiltInCategory builtInCategory, string name, CategoryType categoryType = CategoryType.Model)
        {
            Id = new ElementId(builtInCategory); BuiltInCategory = builtInCategory; Name = name; CategoryType = categoryType;
        }

        public Category(long id, string name, CategoryType categoryType = CategoryType.Model)
        {
            Id = new ElementId(id); BuiltInCategory = BuiltInCategory.INVALID; Name = name; CategoryType = categoryType;
        }

        public ElementId Id { get; }
        public BuiltInCategory BuiltInCategory { get; }
        public string Name { get; set; }
        public CategoryType CategoryType { get; }
        public Category Parent { get; private set; }
        public CategoryNameMap SubCategories { get; } = new CategoryNameMap();
        public bool HasSubCategories => SubCategories.Size > 0;
        public bool CanAddSubcategory { get; set; } = true;
        public Material Material { get; set; }

        public static Category GetCategory(Document document, BuiltInCategory builtInCategory) => document.Settings.Categories.get_Item(builtInCategory);
        public static Category GetCategory(Document document, ElementId categoryId) => document.Settings.Categories.Cast<Category>().FirstOrDefault(c => c.Id == categoryId);
    }

    public class CategoryNameMap : IEnumerable<Category>
    {
        private readonly SortedDictionary<string, Category> _map = new();
        public int Size => _map.Count;
        public bool IsEmpty => _map.Count == 0;
        public void Insert(string name, Category category) => _map[name] = category;
        public bool Contains(string name) => _map.ContainsKey(name);
        public Category get_Item(string name) => _map.TryGetValue(name, out var c) ? c : null;
        public IEnumerator<Category> GetEnumerator() => _map.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Categories : IEnumerable<Category>
    {
        private readonly List<Category> _categories = new();
        public int Size => _categories.Count;
        public Category Add(Category category) { _categories.Add(category); return category; }
        public Category get_Item(BuiltInCategory builtInCategory) => _categories.FirstOrDefault(c => c.BuiltInCategory == builtInCategory);
        public Category get_Item(string name) => _categories.FirstOrDefault(c => c.Name == name);
        public IEnumerator<Category> GetEnumerator() => _categories.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CategorySet : IEnumerable<Category>
    {
        private readonly List<Category> _items = new();
        public bool Insert(Category c) { if (_items.Contains(c)) return false; _items.Add(c); return true; }
        public bool Contains(Category c) => _items.Contains(c);
        public int Size => _items.Count;
        public IEnumerator<Category> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    public abstract class Location { public virtual bool Move(XYZ translation) => false; public virtual bool Rotate(Line axis, double angle) => false; }

    public class LocationPoint : Location
    {
        public LocationPoint(XYZ point, double rotation = 0) { Point = point; Rotation = rotation; }
        public XYZ Point { get; set; }
        public double Rotation { get; set; }
        public override bool Move(XYZ translation) { Point = Point.Add(translation); return true; }
        public override bool Rotate(Line axis, double angle)
        {
            Point = Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin).OfPoint(Point);
            Rotation += angle;
            return true;
        }
    }

    public class LocationCurve : Location
    {
        public LocationCurve(Curve curve) { Curve = curve; }
        public Curve Curve { get; set; }
        public override bool Move(XYZ translation) { Curve = Curve.CreateTransformed(Transform.CreateTranslation(translation)); return true; }
        public override bool Rotate(Line axis, double angle) { Curve = Curve.CreateTransformed(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin)); return true; }
    }

    public class Element
    {
        private List<Parameter> _parameters = new();
        private Dictionary<Guid, Entity> _entities = new();
        private string _name;

        public Element() { }

        public Document Document { get; internal set; }
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public string UniqueId { get; internal set; } = Guid.NewGuid().ToString();
        public virtual string Name { get => _name; set { _name = value; Document?.MarkModified(Id); } }
        public Category Category { get; set; }
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
        public WorksetId WorksetId { get; set; } = WorksetId.InvalidWorksetId;
        public ElementId OwnerViewId { get; set; } = ElementId.InvalidElementId;
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        public ElementId CreatedPhaseId { get; set; } = ElementId.InvalidElementId;
        public ElementId DesignOptionId { get; set; } = ElementId.InvalidElementId;
        public Location Location { get; set; }
        public bool IsValidObject => Document is not null && Document.Contains(this);

        /// <summary>The stand-in's geometry of the element (model coordinates).</summary>
        public IList<GeometryObject> Geometry { get; private set; } = new List<GeometryObject>();

        public ParameterSet Parameters => new ParameterSet(_parameters);
        public IList<Parameter> GetOrderedParameters() => _parameters.ToList();

        /// <summary>After a memberwise copy: the copy gets its own parameter and geometry lists.</summary>
        internal void ResetMembers(Element source)
        {
            _parameters = new List<Parameter>();
            _entities = new Dictionary<Guid, Entity>(source._entities);
            Geometry = source.Geometry.ToList();
            foreach (var p in source._parameters) AddParameter(new Parameter(p.Definition, p.StorageType, p.Value, p.IsReadOnly));
        }

        public Parameter AddParameter(Parameter parameter)
        {
            parameter.Element = this;
            _parameters.Add(parameter);
            return parameter;
        }

        public IList<Parameter> GetParameters(string name) => _parameters.Where(p => p.Definition.Name == name).ToList();
        public Parameter LookupParameter(string name) => _parameters.FirstOrDefault(p => p.Definition.Name == name);
        public Parameter get_Parameter(BuiltInParameter parameterId) => _parameters.FirstOrDefault(p => p.Definition is InternalDefinition d && d.BuiltInParameter == parameterId);
        public Parameter get_Parameter(Guid guid) => _parameters.FirstOrDefault(p => p.GUID == guid);
        public Parameter get_Parameter(Definition definition) => _parameters.FirstOrDefault(p => p.Definition == definition);

        public ElementId GetTypeId() => TypeId;
        public void ChangeTypeId(ElementId typeId) { TypeId = typeId; Document?.MarkModified(Id); }
        public virtual GeometryElement get_Geometry(Options options) => Geometry.Count == 0 ? null : new GeometryElement(Geometry);

        /// <summary>
        /// The view argument is ignored, so this stub always gives a model box built from the
        /// points of geometry and location. Revit may return a view-specific box, or null when the
        /// element is not visible in that view.
        /// </summary>
        public virtual BoundingBoxXYZ get_BoundingBox(View view)
        {
            var points = Geometry.SelectMany(GeometryPoints).ToList();
            if (Location is LocationPoint lp) points.Add(lp.Point);
            if (Location is LocationCurve lc) points.AddRange(lc.Curve.Tessellate());
            if (points.Count == 0) return null;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                Max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z)),
            };
        }

        private static IEnumerable<XYZ> GeometryPoints(GeometryObject g) => g switch
        {
            Solid s => s.FaceList.SelectMany(f => f.Polygon),
            Curve c => c.Tessellate(),
            GeometryInstance gi => gi.GetInstanceGeometry().SelectMany(GeometryPoints),
            _ => Enumerable.Empty<XYZ>(),
        };

        /// <summary>
        /// Only elements owned by this view or typed by this element count as dependents in this
        /// stub. Revit also reports other dependents, such as hosted elements.
        /// </summary>
        public ICollection<ElementId> GetDependentElements(ElementFilter filter) =>
            Document.Elements.Where(e => e.OwnerViewId == Id || e.TypeId == Id).Where(e => filter is null || filter.PassesFilter(e)).Select(e => e.Id).ToList();

        public Entity GetEntity(Schema schema) => _entities.TryGetValue(schema.GUID, out var e) ? e : new Entity();
        public void SetEntity(Entity entity) { _entities[entity.Schema.GUID] = entity; Document?.MarkModified(Id); }
        public bool DeleteEntity(Schema schema) { var removed = _entities.Remove(schema.GUID); if (removed) Document?.MarkModified(Id); return removed; }
        internal bool HasEntity(Guid schemaGuid) => _entities.ContainsKey(schemaGuid);
    }

    public class ElementSet : IEnumerable<Element>
    {
        private readonly List<Element> _items = new();
        public bool Insert(Element element) { if (_items.Contains(element)) return false; _items.Add(element); return true; }
        public bool Contains(Element element) => _items.Contains(element);
        public int Size => _items.Count;
        public bool IsEmpty => _items.Count == 0;
        public IEnumerator<Element> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ParameterSet : IEnumerable<Parameter>
    {
        private readonly List<Parameter> _items;
        internal ParameterSet(IEnumerable<Parameter> items) { _items = items.ToList(); }
        public int Size => _items.Count;
        public bool IsEmpty => _items.Count == 0;
        public IEnumerator<Parameter> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ElementType : Element
    {
        public string FamilyName { get; set; }
    }

    public class Level : Element
    {
        public double Elevation { get; set; }
    }

    public class Phase : Element { }

    public class Family : Element
    {
        public IList<ElementId> SymbolIds { get; } = new List<ElementId>();
        public ISet<ElementId> GetFamilySymbolIds() => new HashSet<ElementId>(SymbolIds);
    }

    public class FamilySymbol : ElementType
    {
        public Family Family => Document?.GetElement(FamilyId) as Family;
        public ElementId FamilyId { get; set; } = ElementId.InvalidElementId;
        /// <summary>
        /// Every symbol starts active in this stub. In Revit a symbol can be inactive until
        /// Activate is called, and Activate needs an open transaction; here it only sets the flag
        /// and checks nothing.
        /// </summary>
        public bool IsActive { get; private set; } = true;
        public void Activate() => IsActive = true;
    }

    public class FamilyInstance : Element
    {
        public FamilySymbol Symbol => Document?.GetElement(TypeId) as FamilySymbol;
        public Structure.StructuralType StructuralType { get; set; }
        public Structure.StructuralInstanceUsage StructuralUsage { get; set; }
        public Structure.StructuralMaterialType StructuralMaterialType { get; set; }
        /// <summary>
        /// This stub builds only a rotation about Z at the location point, and identity without a
        /// LocationPoint. Revit's transform also reflects mirroring and flipped hand or facing
        /// orientation.
        /// </summary>
        public Transform GetTransform()
        {
            if (Location is not LocationPoint lp) return Transform.Identity;
            var t = Transform.CreateRotation(XYZ.BasisZ, lp.Rotation);
            t.Origin = lp.Point;
            return t;
        }
    }

    public class Wall : Element
    {
        public Structure.StructuralWallUsage StructuralUsage { get; set; }
    }

    public class Floor : Element
    {
    }

    public class Sketch : Element
    {
        public CurveArrArray Profile { get; } = new CurveArrArray();
        public SketchPlane SketchPlane { get; set; }
    }

    public class CurveArrArray : IEnumerable<CurveArray>
    {
        private readonly List<CurveArray> _items = new();
        public void Append(CurveArray a) => _items.Add(a);
        public int Size => _items.Count;
        public IEnumerator<CurveArray> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SketchPlane : Element
    {
        private Plane _plane;
        public Plane GetPlane() => _plane;
        public static SketchPlane Create(Document document, Plane plane) => document.AddElement(new SketchPlane { _plane = plane, Name = "SketchPlane" });
        /// <summary>
        /// The face's own orientation is ignored here: the plane always has a Z normal through
        /// GlobalPoint, or through the origin when that is null. Revit builds the plane from the
        /// referenced planar face itself.
        /// </summary>
        public static SketchPlane Create(Document document, Reference planarFace) =>
            Create(document, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, planarFace.GlobalPoint ?? XYZ.Zero));

        public static SketchPlane Create(Document document, ElementId levelId)
        {
            var level = (Level)document.GetElement(levelId);
            return Create(document, Plane.CreateByNormalAndOrigin(XYZ.BasisZ, new XYZ(0, 0, level.Elevation)));
        }
    }

    public class GraphicsStyle : Element
    {
        public Category GraphicsStyleCategory { get => Category; set => Category = value; }
    }

    public abstract class CurveElement : Element
    {
        public Curve GeometryCurve { get => (Location as LocationCurve)?.Curve; set => Location = new LocationCurve(value); }
        public SketchPlane SketchPlane { get; set; }
        public Element LineStyle { get; set; }
        public CurveElementType CurveElementType { get; protected set; }
    }

    public class ModelCurve : CurveElement { public ModelCurve() { CurveElementType = CurveElementType.ModelCurve; } }
    public class DetailCurve : CurveElement { public DetailCurve() { CurveElementType = CurveElementType.DetailCurve; } }
    public class DetailLine : DetailCurve { }
    public class ModelLine : ModelCurve { }

    public class TextNote : Element
    {
        public string Text { get; set; }
        public XYZ Coord { get; set; }
    }

    public class ParameterElement : Element
    {
        public Definition Definition { get; set; }
        public Definition GetDefinition() => Definition;
    }

    public class FilterElement : Element { }

    /// <summary>A named view filter: categories and an element filter.</summary>
    public class ParameterFilterElement : FilterElement
    {
        private List<ElementId> _categories = new();
        private ElementFilter _filter;

        public static ParameterFilterElement Create(Document document, string name, ICollection<ElementId> categories) => Create(document, name, categories, null);

        /// <summary>
        /// The categories are not validated in this stub. Revit throws when a given category cannot
        /// be used in a filter.
        /// </summary>
        public static ParameterFilterElement Create(Document document, string name, ICollection<ElementId> categories, ElementFilter elementFilter)
        {
            document.ThrowIfNotModifiable();
            if (document.Elements.OfType<ParameterFilterElement>().Any(f => f.Name == name))
                throw new Autodesk.Revit.Exceptions.ArgumentException($"A filter named '{name}' already exists.");
            return document.AddElement(new ParameterFilterElement { Name = name, _categories = categories.ToList(), _filter = elementFilter });
        }

        public ICollection<ElementId> GetCategories() => _categories.ToList();
        public ElementFilter GetElementFilter() => _filter;
    }

    public class SharedParameterElement : ParameterElement
    {
    }

    public class LinkElementId
    {
        public LinkElementId(ElementId hostElementId) { HostElementId = hostElementId; LinkInstanceId = ElementId.InvalidElementId; LinkedElementId = ElementId.InvalidElementId; }
        public LinkElementId(ElementId linkInstanceId, ElementId linkedElementId) { HostElementId = ElementId.InvalidElementId; LinkInstanceId = linkInstanceId; LinkedElementId = linkedElementId; }
        public ElementId HostElementId { get; }
        public ElementId LinkInstanceId { get; }
        public ElementId LinkedElementId { get; }
    }

    public class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        public ElementId ElementId { get; }
        public ElementId LinkedElementId { get; set; } = ElementId.InvalidElementId;
        public XYZ GlobalPoint { get; set; }
        public ElementReferenceType ElementReferenceType { get; set; }
    }

    public enum ElementReferenceType { REFERENCE_TYPE_NONE, REFERENCE_TYPE_LINEAR, REFERENCE_TYPE_SURFACE, REFERENCE_TYPE_FOREIGN, REFERENCE_TYPE_INSTANCE, REFERENCE_TYPE_CUT_EDGE, REFERENCE_TYPE_MESH }

    public enum ExternalFileReferenceType { CADLink, DWFMarkup, Decal, RevitLink, KeynoteTable, AssemblyCodeTable }

    public enum LinkedFileStatus { Invalid, NotFound, Unloaded, Loaded, InClosedWorkset, LocallyUnloaded, Imported, NotLoaded }

    public class ModelPath
    {
        public ModelPath(string path) { Path = path; }
        internal string Path { get; }
    }

    public static class ModelPathUtils
    {
        public static string ConvertModelPathToUserVisiblePath(ModelPath path) => path.Path;
    }

    public class ExternalFileReference
    {
        public ExternalFileReference(string path, ExternalFileReferenceType type) { Path = new ModelPath(path); ExternalFileReferenceType = type; }
        private ModelPath Path { get; }
        public ExternalFileReferenceType ExternalFileReferenceType { get; }
        /// <summary>
        /// Every reference reports Loaded in this stub, unlike Revit, which reports the link's
        /// actual status (for example NotFound or Unloaded). GetAbsolutePath also returns the
        /// stored path unchanged, whereas Revit resolves a relative path to an absolute one.
        /// </summary>
        public LinkedFileStatus GetLinkedFileStatus() => LinkedFileStatus.Loaded;
        public ModelPath GetAbsolutePath() => Path;
        public ModelPath GetPath() => Path;
    }

    public class RevitLinkType : ElementType
    {
        public string LinkPath { get; set; }
        public ElementId ParentId { get; set; } = ElementId.InvalidElementId;
        public Document LinkedDocument { get; set; }
        public ElementId GetParentId() => ParentId;
        public ICollection<ElementId> GetChildIds() => Document.Elements.OfType<RevitLinkType>().Where(t => t.ParentId == Id).Select(t => t.Id).ToList();
        public ExternalFileReference GetExternalFileReference() => new ExternalFileReference(LinkPath, ExternalFileReferenceType.RevitLink);
        public Document GetLinkedDocument() => LinkedDocument;
        public bool IsNestedLink => ParentId != ElementId.InvalidElementId;
        public static bool IsLoaded(Document document, ElementId typeId) => (document.GetElement(typeId) as RevitLinkType)?.LinkedDocument is not null;
    }

    public class RevitLinkInstance : Element
    {
        public Transform Transform { get; set; } = Transform.Identity;
        public Document GetLinkDocument() => (Document?.GetElement(TypeId) as RevitLinkType)?.LinkedDocument;
        public Transform GetTransform() => Transform;
        public Transform GetTotalTransform() => Transform;
    }

    public class BasePoint : Element
    {
        public bool IsShared { get; set; }
        public XYZ Position { get; set; } = XYZ.Zero;
    }

    public class ProjectLocation : Element { }

    public class Material : Element
    {
        public Color Color { get; set; }
    }

    public class Color
    {
        public Color(byte red, byte green, byte blue) { Red = red; Green = green; Blue = blue; }
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
        /// <summary>
        /// Always true here, unlike Revit, where a Color can hold an invalid or uninitialized value
        /// and IsValid is then false.
        /// </summary>
        public bool IsValid => true;
    }

    public class ScheduleSheetInstance : Element
    {
        public XYZ Point { get; set; } = XYZ.Zero;
        public bool IsTitleblockRevisionSchedule { get; set; }
    }

    public class BrowserOrganization : Element
    {
        public string FamilyName { get; set; }
        public BrowserOrganizationType Type { get; set; }
        public Func<ElementId, bool> Filter { get; set; } = _ => true;
        public bool AreFiltersSatisfied(ElementId elementId) => Filter(elementId);

        private static BrowserOrganization Get(Document document, BrowserOrganizationType type) =>
            document.Elements.OfType<BrowserOrganization>().FirstOrDefault(b => b.Type == type);

        public static BrowserOrganization GetCurrentBrowserOrganizationForViews(Document document) => Get(document, BrowserOrganizationType.Views);
        public static BrowserOrganization GetCurrentBrowserOrganizationForSheets(Document document) => Get(document, BrowserOrganizationType.Sheets);
        public static BrowserOrganization GetCurrentBrowserOrganizationForSchedules(Document document) => Get(document, BrowserOrganizationType.Schedules);
    }

    public class LabelUtils
    {
        /// <summary>
        /// This stub returns the enum member's name, unlike Revit, which returns the localized
        /// label a user sees. GetLabelForGroup likewise returns the raw TypeId string instead of a
        /// display label.
        /// </summary>
        public static string GetLabelFor(BuiltInParameter parameter) => parameter.ToString();
        public static string GetLabelFor(BuiltInCategory category) => category.ToString();
        public static string GetLabelForGroup(ForgeTypeId group) => group.TypeId;
    }
}

namespace Autodesk.Revit.DB
{
    public class CopyPasteOptions { }

    /// <summary>Moves, rotates, mirrors and copies elements by changing their locations.</summary>
    public static class ElementTransformUtils
    {
        private static IEnumerable<Element> Elements(Document document, ICollection<ElementId> ids)
        {
            document.ThrowIfNotModifiable();
            return ids.Select(id => document.GetElement(id) ?? throw new Autodesk.Revit.Exceptions.ArgumentException($"The element {id} does not exist."));
        }

        private static void Apply(Element e, Transform t)
        {
            switch (e.Location)
            {
                case LocationPoint lp:
                    lp.Point = t.OfPoint(lp.Point);
                    lp.Rotation += Math.Atan2(t.BasisX.Y, t.BasisX.X);
                    break;
                case LocationCurve lc:
                    lc.Curve = lc.Curve.CreateTransformed(t);
                    break;
            }
            for (int i = 0; i < e.Geometry.Count; i++) e.Geometry[i] = GeometryTransform.Apply(e.Geometry[i], t);
            e.Document.MarkModified(e.Id);
        }

        public static void MoveElements(Document document, ICollection<ElementId> ids, XYZ translation)
        {
            foreach (var e in Elements(document, ids)) Apply(e, Transform.CreateTranslation(translation));
        }

        public static void RotateElement(Document document, ElementId elementId, Line axis, double angle) => RotateElements(document, new[] { elementId }, axis, angle);
        public static void RotateElements(Document document, ICollection<ElementId> ids, Line axis, double angle)
        {
            foreach (var e in Elements(document, ids)) Apply(e, Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin));
        }

        public static IList<ElementId> MirrorElements(Document document, ICollection<ElementId> ids, Plane plane, bool mirrorCopies)
        {
            var reflection = Transform.CreateReflection(plane);
            if (!mirrorCopies)
            {
                foreach (var e in Elements(document, ids)) Apply(e, reflection);
                return ids.ToList();
            }
            var copies = CopyElements(document, ids, XYZ.Zero);
            foreach (var e in Elements(document, copies)) Apply(e, reflection);
            return copies.ToList();
        }

        public static ICollection<ElementId> CopyElements(Document document, ICollection<ElementId> ids, XYZ translation)
        {
            var copies = Elements(document, ids).Select(e => Copy(e, document, e.OwnerViewId)).ToList();
            foreach (var c in copies) Apply(c, Transform.CreateTranslation(translation));
            return copies.Select(c => c.Id).ToList();
        }

        public static ICollection<ElementId> CopyElements(View sourceView, ICollection<ElementId> ids, View destinationView, Transform additionalTransform, CopyPasteOptions options)
        {
            var copies = Elements(sourceView.Document, ids).Select(e => Copy(e, destinationView.Document, e.OwnerViewId == sourceView.Id ? destinationView.Id : e.OwnerViewId)).ToList();
            foreach (var c in copies) Apply(c, additionalTransform ?? Transform.Identity);
            return copies.Select(c => c.Id).ToList();
        }

        /// <summary>A memberwise copy with its own id, unique id and parameters.</summary>
        private static Element Copy(Element e, Document target, ElementId ownerViewId)
        {
            var copy = (Element)typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(e, null);
            copy.Id = ElementId.InvalidElementId;
            copy.UniqueId = Guid.NewGuid().ToString();
            copy.OwnerViewId = ownerViewId;
            copy.Location = e.Location switch { LocationPoint lp => new LocationPoint(lp.Point, lp.Rotation), LocationCurve lc => new LocationCurve(lc.Curve), _ => null };
            copy.ResetMembers(e);
            return target.AddElement(copy);
        }
    }
}
