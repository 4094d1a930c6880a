using System;

namespace Ixsato.Core.Progress
{
	/// <summary>
	/// Reports the progression of a task: it begins, its progress changes between 0 and 1, and it
	/// ends either completed or aborted.
	/// </summary>
	public interface IProgression : IDisposable
	{
		event EventHandler Begin;

		event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		event EventHandler<ProgressAbortEventArgs> Abort;

		event EventHandler Completed;

		/// <summary>
		/// Gets the counted units of work: how many in total and how many are done
		/// </summary>
		ProgressionPart Part { get; }

		void RaiseBegin();

		void RaiseProgressChanged(double progress);

		void RaiseAborted(string message);

		void RaiseAborted(Exception exception);

		void RaiseCompleted();

		/// <summary>
		/// Begins a named task of <paramref name="total"/> units
		/// </summary>
		void BeginTask(uint total, string name);

		/// <summary>
		/// Adds <paramref name="done"/> units to the completed ones and reports the new progress
		/// </summary>
		void ReportProgress(double done);

		/// <summary>
		/// Counts the given item as one completed unit
		/// </summary>
		void CompleteOne(object item);

		/// <summary>
		/// Counts every unit as completed
		/// </summary>
		void CompleteTotal();

		/// <summary>
		/// Ends the task begun by <see cref="BeginTask"/>
		/// </summary>
		void EndTask();
	}
}
