namespace Ixsato.Core.ObjectModels.Rollback;

using System;

using Ixsato.Core.Helpers;
using Ixsato.Core.Listening;

/// <summary>
/// A one-shot handle. Commit and Rollback only raise COMMITTED or ROLLBACKED, and the handlers
/// added in UserActionManager.BeginTransaction do the actual work.
/// </summary>
internal class Transaction : ListenableBase<ITransaction>, ITransaction
{
	internal const string COMMITTED = "__commit";
	internal const string ROLLBACKED = "__rollback";

	private bool _disposed;

	/// <summary>
	/// Commit a transaction
	/// </summary>
	public void Commit()
	{
		// Commit and Rollback share _disposed through this call, so after either one has run, any
		// further Commit or Rollback throws.
		if (ObjectHelper.DefineIfNotDefined(ref _disposed))
		{
			EventNotifier.RaiseEvent(COMMITTED);
		}
		else
		{
			throw new Exception("this transaction is disposed");
		}
	}

	public void Dispose()
	{
		// for simplifying the use of a transaction
		// if the user don't have to call Rollback or Commit
		// we call Rollback if the transaction is not already disposed

		if (!_disposed)
		{
			Rollback();
		}
	}

	/// <summary>
	/// Rollback a transaction
	/// </summary>
	public void Rollback()
	{
		if (ObjectHelper.DefineIfNotDefined(ref _disposed))
		{
			EventNotifier.RaiseEvent(ROLLBACKED);
		}
		else
		{
			throw new Exception("this transaction is disposed");
		}
	}
}
