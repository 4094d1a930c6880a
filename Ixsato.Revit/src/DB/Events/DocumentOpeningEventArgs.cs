/*
 * Carries only the type of document being opened, fixed at construction.
 */
namespace Ixsato.Revit.DB.Events
{
	public class DocumentOpeningEventArgs
	{
		public DocumentOpeningEventArgs(DocumentType documentType)
		{
			DocumentType = documentType;
		}

		public DocumentType DocumentType { get; }
	}
}
