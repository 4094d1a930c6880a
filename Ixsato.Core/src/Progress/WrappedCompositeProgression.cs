using System;

namespace Ixsato.Core.Progress
{
	/// <summary>
	/// Represents a <see cref="CompositeProgression"/> that re-emit his event to another <see cref="IProgression"/> object
	/// This allows to compose complex progression with multiple simple progression objects
	/// </summary>
	public class WrappedCompositeProgression : CompositeProgression
	{
		private readonly IProgression _progression;

		/// <summary>
		/// Every override raises on this instance first and then forwards the same call. Local
		/// listeners therefore see each event before the wrapped progression does.
		/// </summary>
		public WrappedCompositeProgression(IProgression progression)
		{
			// Forwarding needs a target, so null is rejected at construction rather than at the
			// first event.
			_progression = progression ?? throw new ArgumentNullException("progression");
		}

		public override void RaiseBegin()
		{
			base.RaiseBegin();
			_progression.RaiseBegin();
		}

		public override void RaiseProgressChanged(double progress)
		{
			base.RaiseProgressChanged(progress);
			_progression.RaiseProgressChanged(progress);
		}

		public override void RaiseAborted(string message)
		{
			base.RaiseAborted(message);
			_progression.RaiseAborted(message);
		}

		public override void RaiseAborted(Exception exception)
		{
			base.RaiseAborted(exception);
			_progression.RaiseAborted(exception);
		}

		public override void RaiseCompleted()
		{
			base.RaiseCompleted();
			_progression.RaiseCompleted();
		}
	}
}
