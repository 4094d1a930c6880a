// Stand-in for the Revit API's views, sheets and viewports (RevitAPI.dll, Autodesk.Revit.DB): view data that the
// callers read, sheet and viewport creation, and plan view ranges. Nothing is drawn.
namespace Autodesk.Revit.DB
{
    public class View : Element
    {
        public ViewType ViewType { get; set; } = ViewType.FloorPlan;
        public Level GenLevel => Document?.GetElement(GenLevelId) as Level;
        public ElementId GenLevelId { get; set; } = ElementId.InvalidElementId;
        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ ViewDirection { get; set; } = XYZ.BasisZ;
        public SketchPlane SketchPlane { get; set; }
        public ElementId ViewTemplateId { get; set; } = ElementId.InvalidElementId;
        public bool IsTemplate { get; set; }
        public bool CanBePrinted => !IsTemplate && ViewType != ViewType.Schedule && ViewType != ViewType.ProjectBrowser && ViewType != ViewType.SystemBrowser && ViewType != ViewType.Internal;
        public bool IsAssemblyView { get; set; }
        public int Scale { get; set; } = 100;
        public ViewDetailLevel DetailLevel { get; set; } = ViewDetailLevel.Medium;
        public DisplayStyle DisplayStyle { get; set; } = DisplayStyle.Wireframe;
        public bool CropBoxActive { get; set; }
        public bool CropBoxVisible { get; set; }
        public bool AreModelCategoriesHidden { get; set; }
        public bool AreAnnotationCategoriesHidden { get; set; }
        public bool AreAnalyticalModelCategoriesHidden { get; set; }
        public bool AreImportCategoriesHidden { get; set; }
    }

    public class View3D : View
    {
        private BoundingBoxXYZ _sectionBox = new BoundingBoxXYZ();
        public View3D() { ViewType = ViewType.ThreeD; }
        public bool IsSectionBoxActive { get; set; }
        public BoundingBoxXYZ GetSectionBox() => _sectionBox;
        public void SetSectionBox(BoundingBoxXYZ box) { _sectionBox = box; IsSectionBoxActive = true; Document?.MarkModified(Id); }

        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId)
        {
            document.ThrowIfNotModifiable();
            return document.AddElement(new View3D { TypeId = viewFamilyTypeId, Name = "{3D}", ViewDirection = new XYZ(-1, 1, -1).Normalize() });
        }
    }

    public enum PlanViewPlane { TopClipPlane, CutPlane, BottomClipPlane, UnderlayBottom, ViewDepthPlane }

    public class PlanViewRange
    {
        private readonly Dictionary<PlanViewPlane, (ElementId Level, double Offset)> _planes = new();
        public ElementId GetLevelId(PlanViewPlane plane) => _planes.TryGetValue(plane, out var v) ? v.Level : ElementId.InvalidElementId;
        public double GetOffset(PlanViewPlane plane) => _planes.TryGetValue(plane, out var v) ? v.Offset : 0;
    }

    public class ViewPlan : View
    {
        public PlanViewRange ViewRange { get; set; } = new PlanViewRange();
        public PlanViewRange GetViewRange() => ViewRange;
    }

    public class ViewSchedule : View
    {
        public ViewSchedule() { ViewType = ViewType.Schedule; }
        public bool IsTitleblockRevisionSchedule { get; set; }
    }

    public class ViewFamilyType : ElementType
    {
        public ViewFamily ViewFamily { get; set; }
    }

    public class ViewSheet : View
    {
        public ViewSheet() { ViewType = ViewType.DrawingSheet; }
        public string SheetNumber { get; set; }

        public static ViewSheet Create(Document document, ElementId titleBlockTypeId)
        {
            document.ThrowIfNotModifiable();
            var sheet = document.AddElement(new ViewSheet { Name = "Sheet", SheetNumber = (document.Elements.OfType<ViewSheet>().Count() + 1).ToString() });
            if (titleBlockTypeId != ElementId.InvalidElementId)
            {
                var symbol = document.GetElement(titleBlockTypeId) as FamilySymbol;
                document.AddElement(new FamilyInstance { TypeId = titleBlockTypeId, OwnerViewId = sheet.Id, Category = symbol?.Category, Name = symbol?.Name });
            }
            return sheet;
        }
    }

    public class Viewport : Element
    {
        private XYZ _boxCenter = XYZ.Zero;
        public ElementId SheetId => OwnerViewId;
        public ElementId ViewId { get; private set; } = ElementId.InvalidElementId;
        public ViewportRotation Rotation { get; set; }

        /// <summary>
        /// viewSheetId is ignored here, and only a view already placed in a viewport is refused.
        /// Revit also refuses views it cannot place on the sheet, and it lets some views, such as
        /// legends, go on more than one sheet.
        /// </summary>
        public static bool CanAddViewToSheet(Document document, ElementId viewSheetId, ElementId viewId) =>
            !document.Elements.OfType<Viewport>().Any(v => v.ViewId == viewId);

        public static Viewport Create(Document document, ElementId viewSheetId, ElementId viewId, XYZ point)
        {
            document.ThrowIfNotModifiable();
            if (!CanAddViewToSheet(document, viewSheetId, viewId))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The view is already placed on a sheet.");
            return document.AddElement(new Viewport { OwnerViewId = viewSheetId, ViewId = viewId, _boxCenter = point, Name = (document.GetElement(viewId) as View)?.Name });
        }

        public XYZ GetBoxCenter() => _boxCenter;
        public void SetBoxCenter(XYZ point) { _boxCenter = point; Document?.MarkModified(Id); }

        /// <summary>The box is a 1×1 square around the box center (the stand-in does not lay out view contents).</summary>
        public override BoundingBoxXYZ get_BoundingBox(View view) =>
            new BoundingBoxXYZ { Min = _boxCenter.Subtract(new XYZ(0.5, 0.5, 0)), Max = _boxCenter.Add(new XYZ(0.5, 0.5, 0)) };
    }

    public enum ViewportRotation { None, Clockwise, Counterclockwise }
}
