using System;

namespace Ixsato.Core.Progress
{
	/// <summary>
	/// Provides data for the Aborted event
	/// </summary>
	public class ProgressAbortEventArgs : EventArgs
	{
		public ProgressAbortEventArgs(string message)
		{
			Message = message;
		}

		/// <summary>
		/// The message is read from the exception, so a null exception throws here. Only this form
		/// sets Exception; the message form leaves it null.
		/// </summary>
		public ProgressAbortEventArgs(Exception exception)
		{
			Message = exception.Message;
			Exception = exception;
		}

		/// <summary>
		/// Gets a Message describing causes of the abort
		/// </summary>
		public string Message
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets an <see cref="System.Exception"/> that caused this aborting, can be null
		/// </summary>
		public Exception Exception
		{
			get;
			private set;
		}
	}
}
