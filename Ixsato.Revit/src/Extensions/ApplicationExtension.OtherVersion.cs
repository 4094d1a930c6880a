/*
 * Finds the first open document in the application whose GetDocumentId value equals the given id,
 * and returns null when none matches.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using System.Linq;

namespace Ixsato.Revit.Extensions
{
  public static class ApplicationExtension
  {
    public static Document GetDocument(this Application application, int documentId)
    {
      return application.Documents.Cast<Document>().FirstOrDefault(d => d.GetDocumentId() == documentId);
    }
  }
}
