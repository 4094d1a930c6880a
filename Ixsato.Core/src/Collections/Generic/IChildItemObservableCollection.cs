namespace Ixsato.Core.Collections.Generic;

/// <summary>
///   An observable collection whose items get the collection's parent as their parent.
/// </summary>
public interface IChildItemObservableCollection<TParent, TChild> : IObservableCollection<TChild>
  where TChild : IChildItem<TParent>
{
}

/// <summary>
///   A read-only observable view whose items get the view's parent as their parent.
/// </summary>
public interface IReadOnlyChildItemObservableCollection<TParent, out TChild> : IReadOnlyObservableCollection<TChild>
  where TChild : IChildItem<TParent>
{
}
