/*
 * Finds a sheet's title blocks and duplicates sheets. DuplicateSheet creates an empty sheet and
 * switches it to the source's type. It then copies placed elements through
 * _duplicateSheet_CopyElement before copying writable parameters through
 * _duplicateSheet_CopyParameter. Both helpers take ids and fetch the sheets again from the
 * document. All of this changes the document, so callers need an open transaction.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Revit.Extensions
{
    public static class ViewSheetExtension
    {
        /// <summary>
        /// Lazy: each enumeration runs the collector again and casts each id back to
        /// FamilyInstance.
        /// </summary>
        public static IEnumerable<FamilyInstance> GetTitleBlocks(this ViewSheet viewSheet)
        {
            return viewSheet.GetTitleBlockIds().Select(id => (FamilyInstance)viewSheet.Document.GetElement(id));
        }

        public static IEnumerable<ElementId> GetTitleBlockIds(this ViewSheet viewSheet)
        {
            // The collector is limited to elements owned by the sheet view and keeps only
            // title-block family instances.
            return new FilteredElementCollector(viewSheet.Document, viewSheet.Id).WhereElementIsNotElementType()
                .WherePasses(new LogicalAndFilter(new ElementClassFilter(typeof(FamilyInstance)), new ElementCategoryFilter(BuiltInCategory.OST_TitleBlocks))).ToElementIds();
        }

        /// <summary>
        /// The new sheet copies the type, legends, schedules, text, detail lines and family
        /// instances, and the writable parameters except the sheet number; other viewports are not copied.
        /// </summary>
        public static ViewSheet DuplicateSheet(this ViewSheet viewSheet)
        {
            var document = viewSheet.Document;
            // Created with no title block; title blocks come across later as copied family
            // instances.
            var viewSheetCreated = ViewSheet.Create(viewSheet.Document, ElementId.InvalidElementId);
            viewSheetCreated.ChangeTypeId(viewSheet.GetTypeId());

            _duplicateSheet_CopyElement(document, viewSheet.Id, viewSheetCreated.Id);
            _duplicateSheet_CopyParameter(document, viewSheet.Id, viewSheetCreated.Id);

            return viewSheetCreated;
        }

        private static void _duplicateSheet_CopyElement(Document document, ElementId sourceViewSheetId, ElementId duplicatedViewSheetId)
        {
            var sourceViewSheet = document.GetElement(sourceViewSheetId) as ViewSheet;
            var duplicatedViewSheet = document.GetElement(duplicatedViewSheetId) as ViewSheet;

            // ToArray takes a snapshot of the sheet's elements before the copies start adding new
            // elements to the document.
            foreach (var el in new FilteredElementCollector(document, sourceViewSheet.Id).WhereElementIsNotElementType().ToArray())
            {
                // Only legend viewports are placed again, at the same center and rotation, because
                // Revit allows a legend on several sheets but other views on only one. Every other
                // viewport is dropped.
                if (el is Viewport vp)
                {
                    var viewType = (document.GetElement(vp.ViewId) as View).ViewType;
                    if (viewType == ViewType.Legend)
                    {
                        var viewportDuplicated = Viewport.Create(document, duplicatedViewSheet.Id, vp.ViewId, vp.GetBoxCenter());
                        viewportDuplicated.Rotation = vp.Rotation;
                    }
                    continue;
                }

                if (el is ScheduleSheetInstance scheduleSheetInstance)
                {
                    // Revision schedules that belong to a title block are skipped rather than
                    // copied separately.
                    if (scheduleSheetInstance.IsTitleblockRevisionSchedule)
                    {
                        continue;
                    }

                    // The identity transform keeps each copy at the same sheet position.
                    ElementTransformUtils.CopyElements(sourceViewSheet, new ElementId[] { el.Id }, duplicatedViewSheet, Transform.Identity, new CopyPasteOptions());
                    continue;
                }

                // FamilyInstance includes the title blocks; element kinds not listed here are not
                // copied.
                if (el is TextNote || el is DetailLine || el is FamilyInstance)
                {
                    ElementTransformUtils.CopyElements(sourceViewSheet, new ElementId[] { el.Id }, duplicatedViewSheet, Transform.Identity, new CopyPasteOptions());
                    continue;
                }
            }
        }

        private static void _duplicateSheet_CopyParameter(Document document, ElementId sourceViewSheetId, ElementId duplicatedViewSheetId)
        {
            var sourceViewSheet = document.GetElement(sourceViewSheetId) as ViewSheet;
            var duplicatedViewSheet = document.GetElement(duplicatedViewSheetId) as ViewSheet;

            foreach (Parameter parameter in sourceViewSheet.Parameters)
            {
                // Skips read-only or empty parameters, and any parameter with no writable match on
                // the new sheet when looked up by definition.
                if (parameter.IsReadOnly || !parameter.HasValue)
                {
                    continue;
                }

                var dupParameter = duplicatedViewSheet.get_Parameter(parameter.Definition);
                if (dupParameter == null || dupParameter.IsReadOnly)
                {
                    continue;
                }

                // Shared and project parameters have ids that match no built-in case, so they fall
                // to default and are copied.
                switch ((BuiltInParameter)parameter.Id.IntegerValue)
                {
                    // Paramètre automatiquement renseigné par Revit. Impossible de le supprimer ou le renseigner
                    case BuiltInParameter.VIEWS_ON_SHEET_DEPENDENT:
                    case BuiltInParameter.VIEWS_ON_SHEET:
                        continue;

                    // Sheet numbers must be unique; the new sheet keeps the number Revit gave it.
                    case BuiltInParameter.SHEET_NUMBER:
                        continue;

                    default:
                        break;
                }

                // Values are copied by storage type; StorageType.None sets nothing.
                switch (parameter.StorageType)
                {
                    case StorageType.Integer:
                        dupParameter.SetValue(parameter.AsInteger());
                        break;

                    case StorageType.Double:
                        dupParameter.SetValue(parameter.AsDouble());
                        break;

                    case StorageType.String:
                        dupParameter.SetValue(parameter.AsString());
                        break;

                    case StorageType.ElementId:
                        dupParameter.SetValue(parameter.AsElementId());
                        break;

                    default:
                        break;
                }
            }
        }
    }
}
