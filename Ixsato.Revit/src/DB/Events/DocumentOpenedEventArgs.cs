/*
 * Pairs an opened document with the status of the open; both values are fixed at construction.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB.Events
{
	public class DocumentOpenedEventArgs
	{
		public DocumentOpenedEventArgs(
					EventStatus eventStatus,
					Document document)
		{
			EventStatus = eventStatus;
			Document = document;
		}

		public EventStatus EventStatus { get; }
		public Document Document { get; }
	}
}
