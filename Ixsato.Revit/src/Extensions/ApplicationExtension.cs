/*
 * Finds an open document by scanning the application's Documents and returning the first whose
 * GetDocumentId matches, or null if none does.
 */
namespace Ixsato.Revit.Extensions
{
   using System.Linq;
   using Autodesk.Revit.ApplicationServices;
   using Autodesk.Revit.DB;

   public static class ApplicationExtension
   {
      public static Document GetDocument(this Application application, int documentId)
      {
         return application.Documents.Cast<Document>()
                           .FirstOrDefault(d => d.GetDocumentId() == documentId);
      }
   }
}
