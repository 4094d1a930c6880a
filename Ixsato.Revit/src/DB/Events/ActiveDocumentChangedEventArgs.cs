/*
 * Carries the documents on both sides of an active-document switch; both properties are set once
 * in the constructor and never change.
 */
using System;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB.Events
{
	public class ActiveDocumentChangedEventArgs : EventArgs
	{
		public ActiveDocumentChangedEventArgs(
						Document newActiveDocument,
						Document oldActiveDocument)
		{
			NewActiveDocument = newActiveDocument;
			OldActiveDocument = oldActiveDocument;
		}

		public Document NewActiveDocument { get; }
		public Document OldActiveDocument { get; }
	}
}
