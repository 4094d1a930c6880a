/*
 * Reports a closed document by its integer id, together with the status of the close, both fixed
 * at construction.
 */
namespace Ixsato.Revit.DB.Events
{
	public class DocumentClosedEventArgs
	{
		public DocumentClosedEventArgs(
						EventStatus eventStatus,
						int documentId)
		{
			EventStatus = eventStatus;
			DocumentId = documentId;
		}

		public EventStatus EventStatus { get; }
		public int DocumentId { get; }
	}
}
