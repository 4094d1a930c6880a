namespace Ixsato.Core.ObjectModels.Disposing;

using System;
using System.Collections.Generic;

using JetBrains.Annotations;

/// <summary>
/// Group of dispose actions
/// 복합 객체 모델을 구현할 때 도움을 주기 위함
/// </summary>
[PublicAPI]
public class DisposableGroup : IDisposable
{
	#region Member Variables

	private readonly List<IDisposable> _disposable = new();

	#endregion //Member Variables

	#region Publics

	/// <summary>
	/// Add disposable x to groups
	/// </summary>
	/// <param name="disposables"></param>
	public void Push(params IDisposable[] disposables)
	{
		lock (_disposable)
		{
			_disposable.AddRange(disposables);
		}
	}

	public void Dispose()
	{
		lock (_disposable)
		{
			// Items are disposed in insertion order. If one throws, the rest are skipped and the
			// list is kept.
			_disposable.ForEach(x => x.Dispose());
			_disposable.Clear();
		}
	}

	public void Dispose(IDisposable single)
	{
		lock (_disposable)
		{
			// The item is disposed even if it was never pushed into this group.
			single.Dispose();
			_disposable.Remove(single);
		}
	}
	
	#endregion //Publics
}
