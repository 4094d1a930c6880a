/*
 * Extension methods on a Revit Document that look up elements by name, resolve ids that may point
 * into linked models, and run edits inside transactions. The lookups include graphics styles, tag
 * and view family types, views, levels, families and their symbols. Most Get lookups build a
 * FilteredElementCollector, narrow it by class and name, and throw a dedicated not-found exception
 * when nothing matches, while the Try variants return false instead. Every Modify overload funnels
 * into the generic two-argument one. That overload opens a Transaction only when the document is
 * not already modifiable and wraps the caller's work in a SubTransaction, so the work is committed
 * or rolled back as one unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixsato.Revit.Comparers;
using Ixsato.Revit.Exceptions;
using Ixsato.Revit.DB;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.Extensions
{
    public static partial class DocumentExtension
    {
        /// <summary>
        /// Compares this document with the one behind the application's active UI document, and
        /// opens and activates it by its PathName only when they differ.
        /// </summary>
        public static void Activate(this Document document)
        {
            var uidoc = new UIApplication(document.Application);
            if (!DocumentComparer.EqualsDocument(document, uidoc.ActiveUIDocument.Document))
                uidoc.OpenAndActivateDocument(document.PathName);
        }

        public static int GetDocumentId(this Document document)
        {
            // The `?.` with `== true` folds both a null document and an invalid one into the -1
            // branch; a valid document yields its hash code.
            return document?.IsValidObject == true ? document.GetHashCode() : -1;
        }

        public static ICollection<GraphicsStyle> GetGraphicsStyles(this Document document)
        {
            // Collects GraphicsStyle instances, not element types, and materializes them with
            // ToList so callers get a list rather than a live query.
            return new FilteredElementCollector(document)
                .WhereElementIsNotElementType()
                .OfClass(typeof(GraphicsStyle))
                .Cast<GraphicsStyle>()
                .ToList();
        }

        public static GraphicsStyle GetGraphicsStyle(this Document document, string name)
        {
            // Matching is exact string equality on Name; when several styles share the name, the
            // first one the collector yields wins.
            var graphicsStyle = new FilteredElementCollector(document)
                .WhereElementIsNotElementType()
                .OfClass(typeof(GraphicsStyle))
                .Cast<GraphicsStyle>()
                .FirstOrDefault(gs => gs.Name == name);
            if (graphicsStyle == null) throw new GraphicsStyleNotFoundException(name);
            return graphicsStyle;
        }

        public static void Modify(this Document document, string transactionName, Action<Transaction> action,
            bool commitChange = true)
        {
            // Adapter that drops the SubTransaction argument and forwards to the two-argument
            // form.
            document.Modify(transactionName, (tr, st) => action.Invoke(tr), commitChange);
        }

        public static void Modify(this Document document, string transactionName, Action<Transaction, SubTransaction> action, bool commitChange = true)
        {
            document.Modify(transactionName, (tr, st) =>
            {
                action.Invoke(tr, st);
                // A dummy result so the action can run through the generic Func overload; the
                // value is discarded.
                return 1;
            }, commitChange);
        }
        
        public static T Modify<T>(this Document document, string transactionName, Func<Transaction, T> func, bool commitChange = true)
        {
            // Adapter that drops the SubTransaction argument.
            return document.Modify(transactionName, (tr, st) => func.Invoke(tr), commitChange);
        }

        public static T Modify<T>(this Document document, string transactionName, Func<Transaction, SubTransaction, T> func, bool commitChange = true)
        {
            // Stays null when the document is already modifiable, for example inside an outer
            // transaction; func then receives null as its Transaction and the outer transaction is
            // left to its owner.
            Transaction transaction = null;
            try
            {
                // A Transaction is started only when none is open, because the document then
                // accepts no changes.
                if (!document.IsModifiable)
                {
                    transaction = new Transaction(document, transactionName);
                    transaction.Start();
                }

                T value;
                // The subtransaction groups func's changes so they can be discarded as a unit even
                // when they run inside someone else's transaction.
                using (var subTransaction = new SubTransaction(document))
                {
                    try
                    {
                        subTransaction.Start();
                        value = func.Invoke(transaction, subTransaction);
                        // The HasEnded check lets func commit or roll back the subtransaction
                        // itself. With commitChange false the subtransaction is left open here, so
                        // the finally below rolls back func's changes while its return value is
                        // still returned.
                        if (commitChange && subTransaction.HasStarted() && !subTransaction.HasEnded()) subTransaction.Commit();
                    }
                    finally
                    {
                        // Reached after an exception or when commitChange is false; a still-open
                        // subtransaction is rolled back before the exception propagates or the
                        // value returns.
                        if (subTransaction.HasStarted() && !subTransaction.HasEnded()) subTransaction.RollBack();
                        subTransaction.Dispose();
                    }
                }

                // Only a transaction this method started can be committed here; with commitChange
                // false it stays open for the finally block to roll back.
                if (commitChange && transaction?.HasStarted() == true && !transaction.HasEnded()) transaction.Commit();
               
                return value;
            }
            finally
            {
                // Rolls back an outer transaction left open by an exception in func or by
                // commitChange false, so the document is not left with half-applied edits from
                // this call.
                if (transaction?.HasStarted() == true && !transaction.HasEnded())
                {
                    transaction.RollBack();
                    transaction.Dispose();
                }
            }
        }

        public static FamilySymbol GetTagType(this Document document, string familyName, string familySymbolName)
        {
            // Searches element types of the category given by the numeric BuiltInCategory for a
            // FamilySymbol matching both the family and type names. No match throws the not-found
            // exception, and more than one makes SingleOrDefault throw InvalidOperationException.
            var tagType = new FilteredElementCollector(document)
                .WhereElementIsElementType()
                .OfCategory((BuiltInCategory)(-2005028))
                .OfClass(typeof(FamilySymbol))
                .Cast<FamilySymbol>()
                .Where(fs => fs.Name == familySymbolName && fs.FamilyName == familyName)
                .SingleOrDefault();
            if (tagType == null) throw new IndependantTagNotFoundException(familyName, familySymbolName);
            return tagType;
        }

        public static ViewFamilyType GetViewFamilyType(this Document document, string viewFamilyTypeName,
            ViewFamily viewFamily)
        {
            // Both the ViewFamily and the name must match, so two types named alike in different
            // view families resolve separately.
            var viewFamilyType = new FilteredElementCollector(document)
                .WhereElementIsElementType()
                .OfClass(typeof(ViewFamilyType))
                .Cast<ViewFamilyType>()
                .Where(vtf => vtf.ViewFamily == viewFamily)
                .Where(vft => vft.Name == viewFamilyTypeName)
                .SingleOrDefault();
            if (viewFamilyType == null) throw new ViewFamilyTypeNotFoundException(viewFamilyTypeName, viewFamily);
            return viewFamilyType;
        }

        public static Autodesk.Revit.DB.View GetView(this Document document, string viewName, ViewType viewType, bool isTemplate = false)
        {
            // Throwing counterpart of TryGetView; a missing view becomes ViewNotFoundException.
            if (!document.TryGetView(viewName, viewType, out Autodesk.Revit.DB.View view, isTemplate)) throw new ViewNotFoundException(viewName, viewType);
            return view;
        }

        public static bool TryGetView(this Document document, string viewName, ViewType viewType, out Autodesk.Revit.DB.View view, bool isTemplate = false)
        {
            // Forwards with T as View, so views of any concrete class are candidates.
            return document.TryGetView<Autodesk.Revit.DB.View>(viewName, viewType, out view, isTemplate);
        }

        public static T GetView<T>(this Document document, string viewName, ViewType viewType, bool isTemplate = false) where T : Autodesk.Revit.DB.View
        {
            if (!document.TryGetView(viewName, viewType, out T view, isTemplate)) throw new ViewNotFoundException(viewName, viewType);
            return view;
        }

        public static bool TryGetView<T>(this Document document, string viewName, ViewType viewType, out T view, bool isTemplate = false)
        {
            // Filters by class T, template flag, ViewType and exact name. With isTemplate false, a
            // template of the same name is excluded. Two matches make SingleOrDefault throw
            // instead of returning false.
            view = new FilteredElementCollector(document)
                 .OfClass(typeof(T))
                 .Cast<Autodesk.Revit.DB.View>()
                 .Where(v => v.IsTemplate == isTemplate)
                 .Where(v => v.ViewType == viewType)
                 .Where(v => v.Name == viewName)
                 .Cast<T>()
                 .SingleOrDefault();
            return view != null;
        }

        public static Level GetLevel(this Document document, string levelName)
        {
            // Unlike the other single-element getters, a missing level gives null rather than an
            // exception.
            return document.GetLevels(levelName).FirstOrDefault();
        }

        public static IEnumerable<Level> GetLevels(this Document document, params string[] levelNames)
        {
            // The cast binds the call to the IEnumerable overload instead of this params overload
            // calling itself.
            return document.GetLevels((IEnumerable<string>)levelNames);
        }

        public static IEnumerable<Level> GetLevels(this Document document, IEnumerable<string> levelNames)
        {
            // Copying into a SortedSet removes duplicate names and gives each level's Contains
            // test a tree lookup instead of a linear scan. The Where is lazy, so the collector
            // runs again on every enumeration.
            if (levelNames is not SortedSet<string>) levelNames = new SortedSet<string>(levelNames);
            return new FilteredElementCollector(document)
                .OfClass(typeof(Level))
                .Cast<Level>()
                .Where(l => levelNames.Contains(l.Name));
        }

        public static IEnumerable<Level> GetLevels(this Document document)
        {
            // All levels, returned as a lazy sequence.
            return new FilteredElementCollector(document)
                .OfClass(typeof(Level))
                .Cast<Level>();
        }

        public static Level GetBelowLevel(this Document document, double elevation)
        {
            // Nearest level strictly below the elevation; for levels at 0, 10 and 20, elevation 10
            // gives the level at 0, and nothing below gives null.
            return document.GetLevels()
                .Where(l => l.Elevation < elevation)
                .OrderByDescending(l => l.Elevation)
                .FirstOrDefault();
        }

        public static Level GetAboveLevel(this Document document, double elevation)
        {
            // Nearest level strictly above the elevation; for levels at 0, 10 and 20, elevation 10
            // gives the level at 20.
            return document.GetLevels()
                .Where(l => elevation < l.Elevation)
                .OrderBy(l => l.Elevation)
                .FirstOrDefault();
        }

        public static Family GetFamily(this Document document, string familyName)
        {
            // Exact name match; two families with the same name make SingleOrDefault throw.
            var family = new FilteredElementCollector(document)
                .OfClass(typeof(Family))
                .Cast<Family>()
                .SingleOrDefault(f => f.Name == familyName);
            if (family == null) throw new FamilyNotFoundException(familyName);
            return family;
        }

        public static FamilySymbol GetFamilySymbol(this Document document, string familyName, string familySymbolName)
        {
            // GetFamily throws FamilyNotFoundException first if the family is missing; each symbol
            // id is then loaded and cast to FamilySymbol before the type name is compared.
            var familySymbol = document.GetFamily(familyName)
                .GetFamilySymbolIds()
                .Select(id => (FamilySymbol)document.GetElement(id))
                .SingleOrDefault(fs => fs.Name == familySymbolName);
            if (familySymbol == null) throw new FamilySymbolNotFoundException(familyName, familySymbolName);
            return familySymbol;
        }

        public static ILinkElement GetLinkElement(this Document document, LinkElementId linkElementId)
        {
            // The success flag is discarded, so the caller gets whatever the out value holds.
            LinkElement.TryCreateLinkElement(document, linkElementId, out var linkElement);
            return linkElement;
        }

        public static bool TryGetLinkElement(this Document document, LinkElementId linkElementId, out ILinkElement linkElement)
        {
            return LinkElement.TryCreateLinkElement(document, linkElementId, out linkElement);
        }

        public static IEnumerable<Element> GetElements(Document document, IEnumerable<LinkElementId> linkElementIds)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            if (linkElementIds == null) throw new ArgumentNullException(nameof(linkElementIds));

            // Grouping by link instance resolves each linked document only once. Because this is
            // an iterator, the null checks above run only when enumeration begins.
            var grouping = linkElementIds.GroupBy(lid => lid.LinkInstanceId);
            foreach (var group in grouping)
            {
                // An InvalidElementId link instance marks ids in the host document itself, which
                // use HostElementId. Ids in a link use LinkedElementId in the link's document, and
                // a group whose document cannot be obtained is skipped.
                var isLinkedDocument = group.Key != ElementId.InvalidElementId;
                Document hostDocument;
                if (!isLinkedDocument) hostDocument = document;
                else if (!((RevitLinkInstance)document.GetElement(group.Key)).TryGetDocument(out hostDocument)) continue;

                foreach (var linkElementId in group)
                {
                    var element = hostDocument.GetElement(isLinkedDocument ? linkElementId.LinkedElementId : linkElementId.HostElementId);
                    // Ids that no longer resolve are skipped, so the output can be shorter than
                    // the input.
                    if (element != null) yield return element;
                }
            }
        }

        public static bool TryGetElement(this Document document, ElementId elementId, out Element element)
        {
            // Any exception from GetElement is swallowed and reported as false, and an id with no
            // element also gives false.
            try
            {
                element = document.GetElement(elementId);
            }
            catch
            {
                element = null;
                return false;
            }
            return element != null;
        }

        /// <summary>
        /// As TryGetElement, and false as well when the element is not a T.
        /// </summary>
        public static bool TryGetElement<T>(this Document document, ElementId elementId, out T element) where T : Element
        {
            element = document.TryGetElement(elementId, out Element found) ? found as T : null;
            return element != null;
        }

        public static string GetParameterLabel(this Document document, ElementId parameterId)
        {
            // Negative ids denote built-in parameters, so the value is cast to BuiltInParameter to
            // get its display label.
            if(parameterId.Value < 0)
            {
                return LabelUtils.GetLabelFor((BuiltInParameter)parameterId.Value);
            }
            // Non-negative ids must resolve to a ParameterElement, whose definition name is
            // returned; anything else is an ArgumentException.
            if (document.TryGetElement(parameterId, out ParameterElement parameterElement))
            {
                return parameterElement.GetDefinition().Name;
            }
            throw new ArgumentException("Invalid parameterId");
        }
    }
}
