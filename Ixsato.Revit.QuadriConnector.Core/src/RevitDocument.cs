/*
 * Wraps a Revit Document by its file path so it can still be identified, and found again, after
 * the Document object stops being valid. The path captured at construction drives the title, file
 * info, equality and hashing, while the Document getter re-finds a live document with that path
 * among those open in the application.
 */
using System.IO;
using System.Linq;
using Ixsato.Revit.QuadriConnector.Resources.Localize;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;


namespace Ixsato.Revit.QuadriConnector.Core
{
    public class RevitDocument
    {
        #region Fields

        private Document _document;

        private readonly Application _application;

        private readonly string _documentPath;

        #endregion

        #region Constructors

        public RevitDocument(Document document)
        {
            _document = document;
            _application = document.Application;
            // Captured once, so the identity used by equality and hashing stays fixed even if the
            // document's own PathName later changes.
            _documentPath = document.PathName;
        }

        #endregion

        #region Properties

        public string DocumentTitle => System.IO.Path.GetFileNameWithoutExtension(DocumentPath);

        public string DocumentPath => _documentPath ?? _document.PathName;
        
        public FileInfo DocumentFileInfo => new FileInfo(DocumentPath);

        public Ixsato.Revit.DB.Events.DocumentType Type => Document?.IsFamilyDocument == true ? Ixsato.Revit.DB.Events.DocumentType.Family : Ixsato.Revit.DB.Events.DocumentType.Project;

        public bool IsValid() => Document is { IsValidObject: true };
        
        public Document Document
        {
            get
            {
                // A missing or invalidated handle is replaced by the open document whose PathName
                // equals the stored path, or by null when none is open; the search repeats on each
                // access until one is found.
                if (_document == null || _document.IsValidObject == false)
                {
                    // find in application
                    _document = _application.Documents.Cast<Document>().FirstOrDefault(d => d.PathName == _documentPath);
                }

                return _document;
            }
        }

        #endregion

        #region overridden operators (Equals, GetHashCode, Primitive Types: '==', '!=')

        public override bool Equals(object obj)
        {
            // Plain string comparison, so paths differing only in case or separators count as
            // different, unlike EqualityRevitDocument.
            return ((obj is RevitDocument) &&
                (this.DocumentPath == ((RevitDocument)obj).DocumentPath));
        }

        public override int GetHashCode()
        {
            // The title is derived from the path, so documents equal by path still hash alike.
            return DocumentPath.GetHashCode() ^ DocumentTitle.GetHashCode();
        }

        public static bool operator ==(RevitDocument leftRevirDocument,
                                       RevitDocument rightRevirDocument)
        {
            // Two null operands compare as equal, as with the default reference equality.
            if (leftRevirDocument is null || rightRevirDocument is null)
                return leftRevirDocument is null && rightRevirDocument is null;
            return leftRevirDocument.DocumentPath == rightRevirDocument.DocumentPath;
        }

        public static bool operator !=(RevitDocument leftRevirDocument,
                                       RevitDocument rightRevirDocument)
        {
            // Kept as the exact negation of ==, so two nulls are counted as equal.
            return !(leftRevirDocument == rightRevirDocument);
        }

        #endregion
    }
}
