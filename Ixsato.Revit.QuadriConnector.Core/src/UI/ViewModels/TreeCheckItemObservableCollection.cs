// The check trees of the edit-configuration pages name the check state of their nodes TreeCheckState.
global using TreeCheckState = Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.CheckState;

using Ixsato.Core.Collections.Generic;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels
{
    /// <summary>
    /// The child nodes of a check tree node; a node may refuse a child equal to one it holds already.
    /// </summary>
    public class TreeCheckItemObservableCollection<TParent, TChild> : ChildItemObservableCollection<TParent, TChild>
        where TParent : class
        where TChild : IChildItem<TParent>
    {
        private bool _allowEqualsItem = true;

        public TreeCheckItemObservableCollection(TParent parent) : base(parent)
        {
        }

        public void SetAllowEqualsItem(bool allowEqualsItem) => _allowEqualsItem = allowEqualsItem;

        public override void Add(TChild item)
        {
            if (_allowEqualsItem || !Contains(item))
                base.Add(item);
        }

        public override void Insert(int index, TChild item)
        {
            if (_allowEqualsItem || !Contains(item))
                base.Insert(index, item);
        }
    }
}
