/*
 * Holds the old and new active view of a view switch as read-only values; the constructor takes
 * the old view first.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB.Events
{
	public class ActiveViewChangedEventArgs
	{
		public ActiveViewChangedEventArgs(View oldActiveView, View newActiveView)
		{
			OldActiveView = oldActiveView;
			NewActiveView = newActiveView;
		}

		public View OldActiveView { get; }
		public View NewActiveView { get; }
	}
}
