using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core
{
    public partial class RevitDocumentInformation
    {
        public RevitDocumentInformation(Document document) : base(document)
        {
        }
    }

    internal static class DocumentFindExtension
    {
        /// <summary>
        /// The elements of the document of the given class.
        /// </summary>
        internal static IEnumerable<T> FindElements<T>(this Document document) where T : Element =>
            new FilteredElementCollector(document).OfClass(typeof(T)).Cast<T>();
    }
}
