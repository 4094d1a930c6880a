/*
 * Finds the project browser organizations and the views that each one lists. The kind of an
 * organization (views, sheets or schedules) comes from comparing its family name with the
 * document's current organization of each kind, and the kind of a view comes from its class. Views
 * combines the two: it takes the non-template views of the organization's kind and keeps those
 * that the organization's filters accept.
 */
namespace Ixsato.Revit.Extensions
{
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using Autodesk.Revit.DB;

   public static class BrowserOrganizationExtension
   {
      /// <summary>
      /// Returns every BrowserOrganization whose FamilyName equals that of the current organization
      /// for the requested kind, so it can return several and not just the active one. Any other
      /// enum value gives an empty sequence, and the result is a lazy query that runs each time it
      /// is enumerated.
      /// </summary>
      public static IEnumerable<BrowserOrganization> GetBrowserOrganization(this Document document, BrowserOrganizationType browserOrganizationType)
      {
         string currentFamilyName;
         switch (browserOrganizationType)
         {
            case BrowserOrganizationType.Views:
               currentFamilyName = BrowserOrganization.GetCurrentBrowserOrganizationForViews(document).FamilyName;
               break;
            case BrowserOrganizationType.Sheet:
               currentFamilyName = BrowserOrganization.GetCurrentBrowserOrganizationForSheets(document).FamilyName;
               break;
            case BrowserOrganizationType.Schedules:
               currentFamilyName = BrowserOrganization.GetCurrentBrowserOrganizationForSchedules(document).FamilyName;
               break;
            default:
               return Enumerable.Empty<BrowserOrganization>();
         }

         var result = new FilteredElementCollector(document).OfClass(typeof(BrowserOrganization))
                                                            .Cast<BrowserOrganization>()
                                                            .Where(bo => bo.FamilyName == currentFamilyName);
         return result;
      }

      /// <summary>
      /// Checks the current views, sheets and schedules organizations in that order, so the first
      /// matching family name wins; if none matches, -1 cast to BrowserOrganizationType is
      /// returned.
      /// </summary>
      public static BrowserOrganizationType GetBrowserOrganizationType(this BrowserOrganization browserOrganization)
      {
         var familyName = browserOrganization.FamilyName;
         if (familyName == BrowserOrganization.GetCurrentBrowserOrganizationForViews(browserOrganization.Document).FamilyName)
            return BrowserOrganizationType.Views;
         if (familyName == BrowserOrganization.GetCurrentBrowserOrganizationForSheets(browserOrganization.Document).FamilyName)
            return BrowserOrganizationType.Sheet;
         if (familyName == BrowserOrganization.GetCurrentBrowserOrganizationForSchedules(browserOrganization.Document).FamilyName)
            return BrowserOrganizationType.Schedules;
         return (BrowserOrganizationType)(-1);
      }

      /// <summary>
      /// Classifies by runtime type only: sheets first, then schedules, and every other view counts
      /// as Views.
      /// </summary>
      public static BrowserOrganizationType GetBrowserOrganizationType(this View view)
      {
         if (view is ViewSheet)
            return BrowserOrganizationType.Sheet;
         if (view is ViewSchedule)
            return BrowserOrganizationType.Schedules;
         return BrowserOrganizationType.Views;
      }

      public static IEnumerable<View> Views(this BrowserOrganization browserOrganization)
      {
         if (browserOrganization is null)
            throw new ArgumentNullException(nameof(browserOrganization));

         var document = browserOrganization.Document;

         // The kind is computed once, so the lambdas below compare each view against a fixed
         // value.
         var browserOrganizationType = GetBrowserOrganizationType(browserOrganization);
         // Template views are dropped, and each remaining view must be of the same kind as the
         // organization.
         var views = new FilteredElementCollector(document)
                     .WhereElementIsNotElementType()
                     .OfClass(typeof(View))
                     .Cast<View>()
                     .Where(v => !v.IsTemplate)
                     .Where(v => browserOrganizationType == v.GetBrowserOrganizationType());

         IEnumerable<View> filteredViews;
         switch (browserOrganizationType)
         {
            // For the Views kind only views that can be printed are kept, and AreFiltersSatisfied
            // applies the organization's own filters to each view id.
            case BrowserOrganizationType.Views:
               filteredViews = views
                               .Where(v => v.CanBePrinted && !(v is ViewSheet) && !(v is ViewSchedule))
                               .Where(v => browserOrganization.AreFiltersSatisfied(v.Id));
               break;

            case BrowserOrganizationType.Sheet:
               filteredViews = views
                               .OfType<ViewSheet>()
                               .Where(v => browserOrganization.AreFiltersSatisfied(v.Id));
               break;

            // Title-block revision schedules and assembly views are excluded before the
            // organization's filters are checked.
            case BrowserOrganizationType.Schedules:
               filteredViews = views
                               .OfType<ViewSchedule>()
                               .Where(v => !v.IsTitleblockRevisionSchedule && !v.IsAssemblyView)
                               .Where(v => browserOrganization.AreFiltersSatisfied(v.Id));
               break;

            default:
               filteredViews = Enumerable.Empty<View>();
               break;
         }

         // Nothing runs until the sequence is enumerated, and the collector then queries the
         // document in its state at that moment.
         return filteredViews;
      }
   }
}
