using System;

namespace Ixsato.Core.Progress
{
	/// <summary>
	/// A simple <see cref="IProgression"/>; every event is raised with this object as sender.
	/// </summary>
	public class Progression : IProgression
	{
		public Progression() : this(0)
		{
		}

		/// <param name="total">The number of units of work counted by <see cref="Part"/></param>
		public Progression(double total)
		{
			Part = new ProgressionPart(total);
		}

		public event EventHandler Begin;

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		public event EventHandler<ProgressAbortEventArgs> Abort;

		public event EventHandler Completed;

		/// <summary>
		/// The name of the task, given by <see cref="BeginTask"/> or by the composite that made it
		/// </summary>
		public string Name { get; set; }

		public ProgressionPart Part { get; }

		public virtual void RaiseBegin()
		{
			Begin?.Invoke(this, EventArgs.Empty);
		}

		public virtual void RaiseProgressChanged(double progress)
		{
			// The event args reject a value outside 0..1 before any listener is called.
			var args = new ProgressChangedEventArgs(progress);
			ProgressChanged?.Invoke(this, args);
		}

		public virtual void RaiseAborted(string message)
		{
			Abort?.Invoke(this, new ProgressAbortEventArgs(message));
		}

		public virtual void RaiseAborted(Exception exception)
		{
			Abort?.Invoke(this, new ProgressAbortEventArgs(exception));
		}

		public virtual void RaiseCompleted()
		{
			Completed?.Invoke(this, EventArgs.Empty);
		}

		public void BeginTask(uint total, string name)
		{
			Name = name;
			Part.Total = total;
			Part.Completed = 0;
			RaiseBegin();
		}

		public void ReportProgress(double done)
		{
			Part.Completed += done;
			RaiseProgressChanged(Part.Fraction);
		}

		public void CompleteOne(object item)
		{
			ReportProgress(1);
		}

		public void CompleteTotal()
		{
			Part.Completed = Part.Total;
			RaiseProgressChanged(1);
		}

		public void EndTask()
		{
			RaiseCompleted();
		}

		/// <summary>
		/// Drops every listener; a composite holding this object then keeps its last value.
		/// </summary>
		public virtual void Dispose()
		{
			Begin = null;
			ProgressChanged = null;
			Abort = null;
			Completed = null;
		}
	}
}
