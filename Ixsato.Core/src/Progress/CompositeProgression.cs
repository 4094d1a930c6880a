using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Core.Progress
{
	/// <summary>
	/// A <see cref="Progression"/> made of child progressions: its progress is the mean of its
	/// children's progress, or, once constrained, the sum of the children's progress each counted
	/// for a fixed share.
	/// </summary>
	public class CompositeProgression : Progression
	{
		private readonly object _lock = new object();
		private readonly List<IProgression> _children = new List<IProgression>();
		private readonly Dictionary<IProgression, double> _progress = new Dictionary<IProgression, double>();
		private double? _childShare;

		/// <summary>
		/// Gets the child progression at the given index
		/// </summary>
		public IProgression this[int index]
		{
			get
			{
				lock (_lock)
				{
					return _children[index];
				}
			}
		}

		public int Count
		{
			get
			{
				lock (_lock)
				{
					return _children.Count;
				}
			}
		}

		/// <summary>
		/// Adds a child; its progress changes now count in this progression's progress.
		/// </summary>
		public void Add(IProgression progression)
		{
			if (progression is null)
				throw new ArgumentNullException(nameof(progression));
			lock (_lock)
			{
				_children.Add(progression);
				_progress[progression] = 0;
			}
			progression.ProgressChanged += _childProgressChanged;
		}

		/// <summary>
		/// Adds a child counting <paramref name="total"/> units of work
		/// </summary>
		public IProgression CreatePart(double total)
		{
			var part = new Progression(total);
			Add(part);
			return part;
		}

		/// <summary>
		/// Adds a composite child in which every child made by <see cref="ProgressionFor"/> counts for
		/// <paramref name="fraction"/> of the whole.
		/// </summary>
		public CompositeProgression Constrain(double fraction)
		{
			var constrained = new CompositeProgression { _childShare = fraction };
			Add(constrained);
			return constrained;
		}

		/// <summary>
		/// Adds a child progression for the named task
		/// </summary>
		public IProgression ProgressionFor(string name)
		{
			var progression = new Progression { Name = name };
			Add(progression);
			return progression;
		}

		private void _childProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			double progress;
			lock (_lock)
			{
				_progress[(IProgression)sender] = e.Progress;
				progress = _childShare is double share
					? Math.Min(1, _progress.Values.Sum() * share)
					: _progress.Values.Average();
			}
			RaiseProgressChanged(progress);
		}

		public override void Dispose()
		{
			lock (_lock)
			{
				foreach (var child in _children)
					child.ProgressChanged -= _childProgressChanged;
			}
			base.Dispose();
		}
	}
}
