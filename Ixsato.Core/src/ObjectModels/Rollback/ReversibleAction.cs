using System;

namespace Ixsato.Core.ObjectModels.Rollback
{
	/// <summary>
	/// Represents a class that defines actions that can be rolled back if needed.
	/// Take two lambdas as parameter to exexute and rollback the action.
	/// </summary>
	public class ReversibleAction : IReversible, IDisposable
	{
		#region Fields
		private Action _execute;
		private ReversibleAction _reversed;
		#endregion

		#region Properties
		public string Name { get; private set; }
		#endregion

		#region Constructors
		public ReversibleAction(string actionName, Action @do, Action undo)
		{
			Name = actionName;
			_execute = @do;
			// The undo side is a private twin that points back here, so Reverse on either side
			// returns the other. For example, a.Reverse().Reverse() is a.
			_reversed = new ReversibleAction()
			{
				Name = actionName,
				_execute = undo,
				_reversed = this
			};
		}

		private ReversibleAction() { }
		#endregion

		public IReversible Execute()
		{
			_execute.Invoke();
			return this;
		}

		/// <summary>
		/// Runs the forward delegate and then returns the undo side, ready for a rollback.
		/// </summary>
		public IReversible ExecuteAndReverse()
		{
			_execute.Invoke();
			//due to the constructor the reversed action always exist.
			return Reverse();
		}

		public IReversible Reverse()
		{
			return _reversed;
		}

		public void Dispose()
		{
			// Both sides are cleared and the link is dropped, so neither side can run again after
			// Dispose.
			Name = null;
			_reversed._execute = null;
			_execute = null;
			_reversed.Name = null;
			_reversed = null;
		}
	}
}
