/*
 * Wraps the document that is about to close; it is set once and is read-only.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB.Events
{
	public class DocumentClosingEventArgs
	{
		public DocumentClosingEventArgs(
						Document document)
		{
			Document = document;
		}

		public Document Document { get; }
	}
}
