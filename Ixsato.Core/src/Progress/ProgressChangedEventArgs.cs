using System;

namespace Ixsato.Core.Progress
{
	/// <summary>
	/// Provides data for the ProgressChanged event
	/// </summary>
	public class ProgressChangedEventArgs
	{
		/// <summary>
		/// Creates a new instance of <see cref="ProgressChangedEventArgs"/> with the specified value.
		/// </summary>
		/// <param name="progress">The progress value, which is a real number between 0 and 1</param>
		/// <exception cref="ArgumentOutOfRangeException">The given <paramref name="progress"/> value must be a real number between 0 and 1</exception>
		public ProgressChangedEventArgs(double progress)
		{
			// Both bounds are inclusive, so 0 and 1 are accepted. For example, 0.25 reports a
			// quarter done, while 1.5 or -0.1 throws.
			if (progress < 0 || progress > 1)
			{
				throw new ArgumentOutOfRangeException("progress", "Out of range, progress must be between 0 and 1");
			}

			this.Progress = progress;
		}

		/// <summary>
		/// The current progress value, which is a real number between 0 and 1
		/// </summary>
		public double Progress
		{
			get;
		}
	}
}
