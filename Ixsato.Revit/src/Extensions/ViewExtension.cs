using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Timers;
using UIFramework;

namespace Ixsato.Revit.Extensions
{
    public static class ViewExtension
    {
        /// <summary>
        /// With forceActivation, when the view is already active, the frame is reactivated through
        /// the UI framework rather than reassigning ActiveView.
        /// </summary>
        public static void Activate(this View view, bool forceActivation = false)
        {
            Document doc = view.Document;
            UIDocument uidoc = new UIDocument(doc);
            // Activates the document first, so the view switch below acts on this document's
            // window.
            doc.Activate();
            if (forceActivation && uidoc.ActiveView.Id == view.Id)
            {
                FrameWndManager manager = RevitExtension.MainWindow().frameManager;
                manager.onMDIActivate(manager.onGetActiveFrame().hostHWnd, true);
            }
            else
            {
                uidoc.ActiveView = view;
            }
        }

        public static UIView GetUIView(this View view)
        {
            UIDocument uidoc = new UIDocument(view.Document);
            return uidoc.GetOpenUIViews().FirstOrDefault(uiv => uiv.ViewId == view.Id);
        }

        public static bool IsOpenedView(this View view)
        {
            UIDocument uidoc = new UIDocument(view.Document);
            return uidoc.GetOpenUIViews().Any(uiv => uiv.ViewId == view.Id);
        }

        public static double GetElevation(this ViewPlan view, PlanViewPlane planViewPlane)
        {
            PlanViewRange planViewRange = view.GetViewRange();
            // The elevation is the level of the chosen plane plus its offset, for example a level
            // at 10.0 with offset -4.0 gives 6.0.
            return ((Level)view.Document.GetElement(planViewRange.GetLevelId(planViewPlane))).Elevation + planViewRange.GetOffset(planViewPlane);
        }


        public static System.Drawing.Image GetImage(this View view,
            ImageResolution imageResolution = ImageResolution.DPI_72,
            ImageFileType imageFileType = ImageFileType.PNG)
        {
            Document doc = view.Document;

            // A fresh folder per call lets the finally block delete everything the export wrote
            // without touching other files.
            string tempPath = Path.GetTempPath() + Guid.NewGuid().ToString();
            string uniqueId = Guid.NewGuid().ToString();
            string filepath = Path.Combine(tempPath, uniqueId);
            // A name matches when it starts with the id and ends in a file extension, whatever
            // image file type was exported.
            var regexfile = new Regex("^" + Regex.Escape(uniqueId) + @".*\.\w+$");
            try
            {
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
                ImageExportOptions options = new ImageExportOptions();
                options.FilePath = filepath;
                options.ShadowViewsFileType = imageFileType;
                options.HLRandWFViewsFileType = imageFileType;
                options.ImageResolution = imageResolution;
                options.ShouldCreateWebSite = false;
                options.ExportRange = ExportRange.SetOfViews;
                options.ZoomType = ZoomFitType.Zoom;
                options.Zoom = 100;

                // The export names files after FilePath with extra text added, which is why the
                // file is found by pattern below instead of by filepath.
                options.SetViewsAndSheets(new List<ElementId>() { view.Id });

                doc.ExportImage(options);

                filepath = Directory.GetFiles(tempPath).Where(f => regexfile.IsMatch(Path.GetFileName(f))).First();
                using (FileStream fsSource = new FileStream(filepath, FileMode.Open))
                {
                    // The image is decoded from a memory copy because the file stream closes and
                    // the folder is deleted before the caller uses the image.
                    MemoryStream ms = new MemoryStream();
                    fsSource.CopyTo(ms);
                    ms.Position = 0;

                    return System.Drawing.Image.FromStream(ms);
                }
            }
            finally
            {
                //clean temp folder
                if (tempPath != null && Directory.Exists(tempPath))
                    Directory.Delete(tempPath, true);
            }
        }


        /// <summary>
        /// Returns viewName, or viewName_N where N is one more than the highest suffix among other
        /// views of the same type, for example "Plan" with "Plan" and "Plan_3" present gives
        /// "Plan_4".
        /// </summary>
        public static string GetValidViewName(this View view, string viewName)
        {
            if (view == null) { throw new ArgumentNullException(nameof(view)); }
            Document doc = view.Document;
            ViewType viewType = view.ViewType;
            // This matches the bare name or the name with "_digits", which counts as 0 or as its
            // number.
            var isSearchViewName = new Regex("^" + Regex.Escape(viewName) + @"(_\d*){0,1}" + "$");
            var containNumberRegex = new Regex("^" + Regex.Escape(viewName) + @"(_\d*){1}" + "$");
            var viewNumber = new FilteredElementCollector(doc).WhereElementIsNotElementType()
                .OfClass(typeof(View)).Cast<View>()
                .Where(v => v.Id != view.Id)
                .Where(v => v.ViewType == viewType)
                .Where(v => isSearchViewName.IsMatch(v.Name))
                .Select(v => (int?)GetNumber(v.Name)).OrderByDescending(i => i).FirstOrDefault();

            // When there is no match, the name is returned unchanged; a bare match alone gives the
            // suffix _1.
            viewName = viewName + (viewNumber == null ? string.Empty : "_" + (viewNumber + 1));

            int GetNumber(string name)
            {
                if (containNumberRegex.IsMatch(name))
                {
                    // A "_" followed by no digits also matches, and int.Parse then throws on the
                    // empty string.
                    return int.Parse(name.Split('_').Last());
                }
                return 0;
            }

            return viewName;
        }


        public static void SetValidViewName(this View view, string viewName)
        {
            view.Name = view.GetValidViewName(viewName);
        }


        /// <summary>
        /// Find a view already exist with that name
        /// </summary>
        /// <param name="document"></param>
        /// <param name="viewType"></param>
        /// <param name="viewName"></param>
        /// <returns></returns>
        public static bool ViewNameExist(this Document document,ViewType viewType,string viewName)
        {
            return new FilteredElementCollector(document).WhereElementIsNotElementType()
                .OfClass(typeof(View)).Cast<View>()
                .Where(v => v.ViewType == viewType)
                .Any(v => v.Name == viewName);

        }


        /// <summary>
        /// Ask the user to pick a coordinate of a point. The point can be obtained by picking on an
        /// element, picking a point on a face, picking a point on edge or surface, or picking a point on a work plane location.
        /// </summary>
        /// <param name="view"></param>
        /// <returns>The object representing the coordinate the user picked. Instances of XYZ are given in the current project units. </returns>
        public static XYZ PickPoint(this View view, ObjectSnapTypes snapSettings = ObjectSnapTypes.Endpoints | ObjectSnapTypes.Midpoints | ObjectSnapTypes.Nearest | ObjectSnapTypes.WorkPlaneGrid | ObjectSnapTypes.Intersections | ObjectSnapTypes.Centers | ObjectSnapTypes.Perpendicular | ObjectSnapTypes.Tangents | ObjectSnapTypes.Quadrants | ObjectSnapTypes.Points, string statusPrompt = "", SketchPlane sketchPlane = null, bool forceActivationView = false)
        {
            Document doc = view.Document;
            UIDocument uidoc = new UIDocument(doc);
            view.Activate(forceActivationView);

            // Runs inside a transaction because setting the sketch plane modifies the document;
            // the false argument is passed to Modify, whose effect is not shown here.
            return doc.Modify("Temp transaction", (tr) =>
            {
                _updateSketchPlane(view, sketchPlane);
                return uidoc.Selection.PickPoint(snapSettings, statusPrompt);
            }, false);

        }

        /// <summary>
        /// Ask the user to select a reference to an element or to a face, an edge, or a point of an element using the Revit UI.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="objectType"></param>
        /// <param name="statusPrompt"></param>
        /// <param name="selectionFilter">A filter used to control what the user can select.</param>
        /// <returns>The object representing the information selected by the user.</returns>
        public static Reference PickObject(this View view, ObjectType objectType = ObjectType.Nothing, string statusPrompt = "", ISelectionFilter selectionFilter = null, bool forceActivationView = false)
        {
            UIDocument uidoc = new UIDocument(view.Document);
            view.Activate(forceActivationView);
            return uidoc.Selection.PickObject(objectType, selectionFilter, statusPrompt);
        }


        /// <summary>
        /// Ask the user to select references to multiple elements or to the faces, edges or points of elements using the Revit UI.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="objectType"></param>
        /// <param name="statusPrompt"></param>
        /// <param name="selectionFilter">A filter used to control what the user can select.</param>
        /// <param name="pPreSelected">An optional list of pre-selected items that the user can deselect.</param>
        /// <returns>The object representing the information selected by the user.</returns>
        public static IList<Reference> PickObjects(this View view, ObjectType objectType = ObjectType.Nothing, string statusPrompt = "", ISelectionFilter selectionFilter = null, bool forceActivationView = false, IList<Reference> pPreSelected = null)
        {
            UIDocument uidoc = new UIDocument(view.Document);
            view.Activate(forceActivationView);
            return uidoc.Selection.PickObjects(objectType, selectionFilter, statusPrompt, pPreSelected);
        }


        public static ModelCurve CreateDetailLine(this View view, XYZ startPoint, XYZ endPoint, ElementId lineStyleId, SketchPlane sketchPlane = null)
        {
            Document doc = view.Document;
            // A SubTransaction needs an open outer transaction; the finally block rolls back
            // whenever an exception leaves it started but not ended.
            using (var t = new SubTransaction(doc))
            {
                try
                {
                    t.Start();
                    #region Line

                    if (XYZExtension.IsEqualTo(startPoint, endPoint)) { throw new ArgumentException("Expected two different points."); }
                    var line = Line.CreateBound(startPoint, endPoint);
                    if (line == null) { throw new Exception("Geometry line creation failed."); }

                    _updateSketchPlane(view, sketchPlane);

                    // The given plane takes precedence over the view's own plane, which
                    // _updateSketchPlane has just assigned.
                    ModelCurve modelCurve = doc.Create.NewModelCurve(line, sketchPlane ?? view.SketchPlane) as ModelCurve;
                    modelCurve.LineStyle = doc.GetElement(lineStyleId);

                    t.Commit();
                    #endregion Line
                    return modelCurve;
                }
                finally
                {
                    if (t.HasStarted() && !t.HasEnded())
                    {
                        t.RollBack();
                    }
                }
            }
        }

        /// <summary>
        /// An explicit plane always replaces the view's plane; otherwise a default plane is set
        /// only when the view has none.
        /// </summary>
        private static void _updateSketchPlane(View view, SketchPlane sketchPlane = null)
        {
            if (sketchPlane != null)
            {
                view.SketchPlane = sketchPlane;
            }
            else if (view.SketchPlane == null)
            {
                view.SketchPlane = view.GetDefaultSketchPlane();
            }

        }

        public static SketchPlane GetDefaultSketchPlane(this View view)
        {
            if (view.SketchPlane != null) { return view.SketchPlane; }
            // Creates a new element through the view's origin, normal to its view direction, so it
            // must run inside a transaction.
            return SketchPlane.Create(view.Document, Plane.CreateByNormalAndOrigin(view.ViewDirection, view.Origin));
        }


        public static ViewFamilyType GetViewFamilyType(this View view)
        {
            return (ViewFamilyType)view.Document.GetElement(view.GetTypeId());
        }

        public static View GetViewTemplate(this View view)
        {
            return (View)view.Document.GetElement(view.ViewTemplateId);
        }

    }
}
