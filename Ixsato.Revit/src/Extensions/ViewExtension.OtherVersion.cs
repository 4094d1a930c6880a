/*
 * Extends Revit views with helpers for activation, image export, unique naming, interactive
 * picking and line drawing. The picking methods activate the view through Activate first.
 * PickPoint and CreateDetailLine make sure the view has a sketch plane through UpdateSketchPlane,
 * which falls back to GetDefaultSketchPlane. GetImage exports to a throwaway temp folder and reads
 * the result back into memory.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Ixsato.Revit.Extensions
{
    public static class ViewExtension
    {
        /// <summary>
        /// Makes the view active in its document. With forceActivation set and the view already
        /// active, it instead re-activates the current MDI frame through the main window's frame
        /// manager and returns without assigning ActiveView.
        /// </summary>
        public static void Activate(this View view, bool forceActivation = false)
        {
            var document = view.Document;
            var uiDocument = new UIDocument(document);
            document.Activate();

            if (forceActivation && uiDocument.ActiveView.Id == view.Id)
            {
                var mainWindow = RevitExtension.MainWindow();
                var frameManager = mainWindow.frameManager;
                frameManager.onMDIActivate(frameManager.onGetActiveFrame().hostHWnd, true);
                return;
            }

            uiDocument.ActiveView = view;
        }

        /// <summary>
        /// Returns null when no open UI window shows this view.
        /// </summary>
        public static UIView GetUIView(this View view)
        {
            var uiDocument = new UIDocument(view.Document);
            return uiDocument.GetOpenUIViews().FirstOrDefault(uiv => uiv.ViewId == view.Id);
        }

        public static bool IsOpenedView(this View view)
        {
            var uiDocument = new UIDocument(view.Document);
            return uiDocument.GetOpenUIViews().Any(uiv => uiv.ViewId == view.Id);
        }

        /// <summary>
        /// Absolute height of a view-range plane, taken as the elevation of the level it is tied to
        /// plus its offset; for example, a level at 10 with an offset of 4 gives 14.
        /// </summary>
        public static double GetElevation(this ViewPlan view, PlanViewPlane planViewPlane)
        {
            var viewRange = view.GetViewRange();
            return ((Level)view.Document.GetElement(viewRange.GetLevelId(planViewPlane))).Elevation + viewRange.GetOffset(planViewPlane);
        }

        /// <summary>
        /// The folder is the temp path plus one GUID and the file prefix is another GUID, so the
        /// export can be found afterwards and the whole folder removed.
        /// </summary>
        public static System.Drawing.Image GetImage(this View view, ImageResolution imageResolution = ImageResolution.DPI_72, ImageFileType imageFileType = ImageFileType.PNG)
        {
            var document = view.Document;
            var filePath = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString();
            var fileName = Guid.NewGuid().ToString();
            var finalPath = Path.Combine(filePath, fileName);
            // Matches any file that starts with the GUID prefix and ends in an extension, because
            // the exported file is located by pattern rather than by its exact name.
            var regexfile = new Regex("^" + Regex.Escape(fileName) + @".*\.[^.]+$");
            try
            {
                // Export image
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }

                var imageExportOptions = new ImageExportOptions();
                {
                    imageExportOptions.FilePath = finalPath;
                    imageExportOptions.ShadowViewsFileType = imageFileType;
                    imageExportOptions.HLRandWFViewsFileType = imageFileType;
                    imageExportOptions.ImageResolution = imageResolution;
                    imageExportOptions.ShouldCreateWebSite = false;
                    imageExportOptions.ExportRange = ExportRange.SetOfViews;
                    imageExportOptions.ZoomType = ZoomFitType.Zoom;
                    imageExportOptions.Zoom = 100;
                }

                imageExportOptions.SetViewsAndSheets(new[] { view.Id });

                document.ExportImage(imageExportOptions);

                // First throws if the export produced no matching file; the finally block still
                // removes the folder.
                finalPath = Directory.GetFiles(filePath).Where(f => regexfile.IsMatch(Path.GetFileName(f))).First();

                using (FileStream stream = new FileStream(finalPath, FileMode.Open))
                {
                    // The bytes are copied into memory because Image.FromStream needs its stream
                    // to stay open for as long as the image is used, and the file is deleted in
                    // finally.
                    var memoryStream = new MemoryStream();
                    stream.CopyTo(memoryStream);
                    memoryStream.Position = 0;

                    return System.Drawing.Image.FromStream(memoryStream);
                }
            }
            finally
            {
                if (filePath != null && Directory.Exists(filePath))
                {
                    Directory.Delete(filePath, true);
                }
            }
        }

        /// <summary>
        /// Returns viewName unchanged when no other view of the same type is named viewName or
        /// viewName_N. Otherwise it appends one more than the highest suffix, and a bare name
        /// counts as 0. Existing Plan and Plan_2 give Plan_3, and Plan alone gives Plan_1. The view
        /// itself is excluded from the search.
        /// </summary>
        public static string GetValidViewName(this View view, string viewName)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            var document = view.Document;
            var viewType = view.ViewType;
            // Matches the bare name or the name plus an underscore suffix; containNumberRegex
            // requires the suffix.
            var isSearchViewName = new Regex("^" + Regex.Escape(viewName) + @"(_\d*){0,1}$");
            var containNumberRegex = new Regex("^" + Regex.Escape(viewName) + @"(_\d*){1}$");

            var viewNameNumber = new FilteredElementCollector(document).WhereElementIsNotElementType()
                .OfClass(typeof(View)).Cast<View>()
                .Where(v => v.Id != view.Id)
                .Where(v => v.ViewType == viewType)
                .Where(v => isSearchViewName.IsMatch(v.Name))
                .Select(v =>
                {
                    int GetNumber(string name)
                    {
                        if (containNumberRegex.IsMatch(name))
                        {
                            // The regex ensures that the text after the last underscore is the
                            // suffix, even when viewName itself contains underscores.
                            return int.Parse(name.Split('_').Last());
                        }
                        else
                        {
                            return 0;
                        }
                    }

                    // Casting to int? makes FirstOrDefault yield null when nothing matches, which
                    // keeps that case apart from the 0 of a bare-name match.
                    return (int?)GetNumber(v.Name);
                })
                .OrderByDescending(i => i)
                .FirstOrDefault();

            return viewName + ((viewNameNumber == null) ? string.Empty : $"_{viewNameNumber + 1}");
        }

        public static void SetValidViewName(this View view, string viewName)
        {
            view.Name = view.GetValidViewName(viewName);
        }

        /// <summary>
        /// Exact, case-sensitive name comparison among non-type views of the given view type.
        /// </summary>
        public static bool ViewNameExist(this Document document, ViewType viewType, string viewName)
        {
            return new FilteredElementCollector(document).WhereElementIsNotElementType()
                .OfClass(typeof(View)).Cast<View>()
                .Where(v => v.ViewType == viewType)
                .Where(v => v.Name == viewName).Any();
        }

        /// <summary>
        /// Runs the pick inside document.Modify because assigning a sketch plane changes the
        /// document, and Revit's PickPoint needs a work plane on the active view.
        /// </summary>
        public static XYZ PickPoint(this View view, ObjectSnapTypes snapSettings = (ObjectSnapTypes.Endpoints | ObjectSnapTypes.Midpoints | ObjectSnapTypes.Nearest | ObjectSnapTypes.WorkPlaneGrid | ObjectSnapTypes.Intersections | ObjectSnapTypes.Centers | ObjectSnapTypes.Perpendicular | ObjectSnapTypes.Tangents | ObjectSnapTypes.Quadrants | ObjectSnapTypes.Points), string statusPrompt = "", SketchPlane sketchPlane = null, bool forceActivationView = false)
        {
            var document = view.Document;
            var uiDocument = new UIDocument(document);
            view.Activate(forceActivationView);
            var result = document.Modify("Temp transaction", tr =>
            {
                view.UpdateSketchPlane(sketchPlane);

                return uiDocument.Selection.PickPoint(snapSettings, statusPrompt);
            }, false);

            return result;
        }

        /// <summary>
        /// Activates the view first so the pick happens there; selectionFilter and statusPrompt go
        /// straight to Revit's Selection.
        /// </summary>
        public static Reference PickObject(this View view, ObjectType objectType = ObjectType.Nothing, string statusPrompt = "", ISelectionFilter selectionFilter = null, bool forceActivationView = false)
        {
            var uiDocument = new UIDocument(view.Document);
            view.Activate(forceActivationView);
            return uiDocument.Selection.PickObject(objectType, selectionFilter, statusPrompt);
        }

        /// <summary>
        /// Works like PickObject but returns several references; pPreSelected is passed through as
        /// the initial selection.
        /// </summary>
        public static IList<Reference> PickObjects(this View view, ObjectType objectType = ObjectType.Nothing, string statusPrompt = "", ISelectionFilter selectionFilter = null, bool forceActivationView = false, IList<Reference> pPreSelected = null)
        {
            var uiDocument = new UIDocument(view.Document);
            view.Activate(forceActivationView);
            return uiDocument.Selection.PickObjects(objectType, selectionFilter, statusPrompt, pPreSelected);
        }

        /// <summary>
        /// Runs in a sub-transaction, so the caller must already have a transaction open. On any
        /// exception, the finally block rolls back the sketch plane change and the new curve
        /// together.
        /// </summary>
        public static ModelCurve CreateDetailLine(this View view, XYZ startPoint, XYZ endPoint, ElementId lineStyleId, SketchPlane sketchPlane = null)
        {
            var document = view.Document;
            Line geometryLine;
            ModelCurve result;
            using (var subTransaction = new Autodesk.Revit.DB.SubTransaction(document))
            {
                try
                {
                    subTransaction.Start();

                    // Uses this library's IsEqualTo, so points closer than 1e-8 count as equal and
                    // are rejected.
                    if (startPoint.IsEqualTo(endPoint))
                    {
                        throw new ArgumentException("Expected two different points.");
                    }

                    if ((geometryLine = Line.CreateBound(startPoint, endPoint)) == null)
                    {
                        throw new Exception("Geometry line creation failed.");
                    }

                    view.UpdateSketchPlane(sketchPlane);

                    // When no plane is passed, UpdateSketchPlane has just made sure
                    // view.SketchPlane is set.
                    result = document.Create.NewModelCurve(geometryLine, sketchPlane ?? view.SketchPlane);
                    result.LineStyle = document.GetElement(lineStyleId);
                    subTransaction.Commit();
                }
                finally
                {
                    if (subTransaction.HasStarted() && !subTransaction.HasEnded())
                    {
                        subTransaction.RollBack();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// An explicit plane always replaces the view's plane. Otherwise an existing plane is kept,
        /// and only a missing one is given the default.
        /// </summary>
        private static void UpdateSketchPlane(this View view, SketchPlane sketchPlane = null)
        {
            if (sketchPlane != null)
            {
                view.SketchPlane = sketchPlane;
                return;
            }

            if (view.SketchPlane == null)
            {
                view.SketchPlane = view.GetDefaultSketchPlane();
            }
        }

        /// <summary>
        /// Returns the view's plane if it has one. Otherwise it creates a new SketchPlane element
        /// through the view origin, normal to the view direction. Creating a plane needs an open
        /// transaction, and each call on a view without a plane makes another one.
        /// </summary>
        public static SketchPlane GetDefaultSketchPlane(this View view)
        {
            if (view.SketchPlane != null)
            {
                return view.SketchPlane;
            }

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
