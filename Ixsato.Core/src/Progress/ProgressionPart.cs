using System;

namespace Ixsato.Core.Progress
{
	/// <summary>
	/// The counted units of work of a <see cref="Progression"/>
	/// </summary>
	public class ProgressionPart
	{
		public ProgressionPart(double total)
		{
			Total = total;
		}

		/// <summary>
		/// The number of units of the whole task
		/// </summary>
		public double Total { get; internal set; }

		/// <summary>
		/// The number of completed units
		/// </summary>
		public double Completed { get; internal set; }

		/// <summary>
		/// The completed share, between 0 and 1; a part without units counts as done
		/// </summary>
		public double Fraction => Total <= 0 ? 1 : Math.Max(0, Math.Min(1, Completed / Total));
	}
}
