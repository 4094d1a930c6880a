/*
 * Describes one batch of element changes in a document, together with the transaction operation
 * that caused it. Two constructors split the cases: a group rollback carries only a rolled-back id
 * set, and every other operation carries added, modified and removed sets. Any set a constructor
 * does not receive is filled with an empty read-only list, so readers can enumerate those
 * collections without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB.Events
{
	public class ElementChangedEventArgs
	{
		public ElementChangedEventArgs(Document document,
								TransactionOperation operation,
								IReadOnlyCollection<ElementId> elementIdAdded,
								IReadOnlyCollection<ElementId> elementIdModified,
								IReadOnlyCollection<ElementId> elementIdRemoved)
		{
			// Group rollbacks must use the other constructor. This check excludes only that one
			// value, so any other operation value gets through, including values beyond the four
			// named in the message.
			if (operation == TransactionOperation.TransactionGroupRolledBack)
				throw new InvalidOperationException("Only TransactionCommitted, TransactionRolledBack, TransactionUndone and TransactionRedone is accepted");

			Document = document ?? throw new ArgumentNullException(nameof(document));
			Operation = operation;
			ElementIdAdded = elementIdAdded ?? throw new ArgumentNullException(nameof(elementIdAdded));
			ElementIdModified = elementIdModified ?? throw new ArgumentNullException(nameof(elementIdModified));
			ElementIdRemoved = elementIdRemoved ?? throw new ArgumentNullException(nameof(elementIdRemoved));
			// Nothing is rolled back in this case, so the rolled-back set is empty rather than
			// null.
			ElementIdRolledBack = Enumerable.Empty<ElementId>().ToList().AsReadOnly();
		}

		public ElementChangedEventArgs(Document document,
								TransactionOperation operation,
								IReadOnlyCollection<ElementId> elementIdRolledBack)
		{
			if (operation != TransactionOperation.TransactionGroupRolledBack)
				throw new InvalidOperationException("Only TransactionGroupRolledBack is accepted");

			Document = document ?? throw new ArgumentNullException(nameof(document));
			Operation = operation;
			// The three change sets are empty here because a group rollback reports only the ids
			// that were rolled back.
			ElementIdAdded = Enumerable.Empty<ElementId>().ToList().AsReadOnly();
			ElementIdModified = Enumerable.Empty<ElementId>().ToList().AsReadOnly();
			ElementIdRemoved = Enumerable.Empty<ElementId>().ToList().AsReadOnly();
			ElementIdRolledBack = elementIdRolledBack;
		}

		public Document Document { get; }
		public TransactionOperation Operation { get; }
		public IReadOnlyCollection<ElementId> ElementIdAdded { get; }
		public IReadOnlyCollection<ElementId> ElementIdModified { get; }
		public IReadOnlyCollection<ElementId> ElementIdRemoved { get; }
		public IReadOnlyCollection<ElementId> ElementIdRolledBack { get; }
	}
}
