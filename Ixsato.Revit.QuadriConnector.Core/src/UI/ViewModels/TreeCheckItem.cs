/*
 * Implements a checkable tree node whose check state is kept consistent with its neighbours. When
 * a node's check changes, or its child collection changes, VerifyCheckState first forces the
 * non-bypassed children to checked if the node is checked. It then recomputes the parent from its
 * children and walks upward while the siblings agree. Parent links are set through the explicit
 * IChildItem setter and raise ParentChanged, then AscendantChanged on the node and all its
 * descendants. PropertyChangedEventArgs<T> carries the old and new parent for ParentChanged, and
 * TreeCheckItem<T> adds a free Tag payload.
 */
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Extensions;
using Ixsato.UI.WPF;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels
{
    /// <summary>
    /// Immutable event data that names a changed property along with its old and new value;
    /// ParentChanged uses it with the previous and the new parent.
    /// </summary>
    public class PropertyChangedEventArgs<T> : EventArgs where T : class
    {
        private readonly string _propertyName;
        private readonly T _oldValue;
        private readonly T _newValue;

        public PropertyChangedEventArgs(string propertyName, T oldValue, T newValue)
        {
            _propertyName = propertyName;
            _oldValue = oldValue;
            _newValue = newValue;
        }

        public string PropertyName { get => _propertyName; }
        public T OldValue { get => _oldValue; }
        public T NewValue { get => _newValue; }
    }

    public class TreeCheckItem
        : CheckItem
        , IChildItem<TreeCheckItem>
        , IComparable<TreeCheckItem>
    {
        #region Fields

        /// <summary>
        /// Child types listed here are skipped when a checked node forces its children to checked.
        /// </summary>
        private List<Type> _bypassedChildUpdate;
        /// <summary>
        /// Child types listed here are ignored when this node derives its own check state from its
        /// children; the list is read on the parent, not on the child.
        /// </summary>
        private List<Type> _bypassedParentUpdate;

        /// <summary>
        /// This flag is tested both in VerifyCheckState and again inside CheckedChildNodes. When it
        /// is false, a checked node never pushes its state down.
        /// </summary>
        private bool _updateChildCheck = true;

        /// <summary>
        /// A node's parent is recomputed only when both the node's flag and the parent's own flag
        /// are true. The recursion further up tests only the flag of each next parent.
        /// </summary>
        protected bool _updateParentCheck = true;

        private TreeCheckItem _parent;
        private bool _isExpanded;

        private ICommand _checkCommand;
        private ICommand _uncheckCommand;

        private EventHandler<PropertyChangedEventArgs<TreeCheckItem>> _parentChanged;
        private EventHandler _ascendantChanged;
        #endregion

        #region Constructors

        protected TreeCheckItem()
        {
            // InitItemCollection is virtual and runs here, before any derived constructor, so
            // overrides see none of their own fields set.
            _items = InitItemCollection();
            Items = _items.ToReadOnly();

            _bypassedChildUpdate = new List<Type>();
            _bypassedParentUpdate = new List<Type>();

            // Any add or remove of a child reruns VerifyCheckState on this node. A child added
            // under a checked node is therefore forced to checked, and this node's parent is
            // recomputed from this node and its siblings.
            _items.CollectionChanged += VerifCheckState_CollectionChanged;
            AfterCheckedChanged += new EventHandler<AfterCheckEventArgs>(VerifyCheckState);
        }

        public TreeCheckItem(string header) : this()
        {
            _header = header;
        }

        protected TreeCheckItem(CheckState checkState) : this()
        {
            _CheckState = checkState;
        }

        #endregion

        #region Properties

        public bool UpdateChildCheck
        {
            get => _updateChildCheck;
            protected set => _updateChildCheck = value;
        }

        public bool UpdateParentCheck
        {
            get => _updateParentCheck;
            protected set => _updateParentCheck = value;
        }

        public TreeCheckItem Parent => _parent;

        /// <summary>
        /// Only two changes are applied: attach (from null to a parent other than the node itself)
        /// and detach (from a parent to null). A direct move from parent A to parent B leaves A in
        /// place, so a node must be detached before it is reattached.
        /// </summary>
        TreeCheckItem IChildItem<TreeCheckItem>.Parent { get => _parent; set => OnParentChanged(_parent, value); }

        public bool IsExpanded { get => _isExpanded; set => _isExpanded = value; }

        protected IChildItemObservableCollection<TreeCheckItem, TreeCheckItem> _items { get; private set; }

        public IReadOnlyObservableCollection<TreeCheckItem> Items { get; private set; }

        #endregion

        #region Methods

        public IEnumerable<TreeCheckItem> GetChildItems()
        {
            var item = this as IChildItem<TreeCheckItem>;
            return item.GetHierarchyItems(i => i.Items);
        }

        public IEnumerable<TreeCheckItem> GetParentItems()
        {
            var item = this as IChildItem<TreeCheckItem>;
            // The walk goes upward one Parent at a time; a root yields an empty step instead of a
            // null.
            return item.GetHierarchyItems(i => i.Parent is null ? Enumerable.Empty<TreeCheckItem>() : i.Parent.AsEnumerable());

        }

        #region Protecteds

        protected virtual IChildItemObservableCollection<TreeCheckItem, TreeCheckItem> InitItemCollection()
            => new TreeCheckItemObservableCollection<TreeCheckItem, TreeCheckItem>(this);

        #endregion

        #region UpdateCheckBypass

        public void AddRangesByPassChildType(params Type[] types)
            => _bypassedChildUpdate?.AddRange(types);

        public void RemoveRangesByPassChildType(params Type[] types)
        {
            foreach (var item in types)
            {
                _bypassedChildUpdate?.Remove(item);
            }
        }

        /// <summary>
        /// ReadOnlyCollection wraps the live list, so later Add and Remove calls show through the
        /// returned view.
        /// </summary>
        public ReadOnlyCollection<Type> GetByPassChildType() => new ReadOnlyCollection<Type>(_bypassedChildUpdate);

        public void AddRangesByPassParentType(params Type[] types)
            => _bypassedParentUpdate?.AddRange(types);

        public void RemoveRangesByPassParentType(params Type[] types)
        {
            foreach (var item in types)
            {
                _bypassedParentUpdate?.Remove(item);
            }
        }

        public ReadOnlyCollection<Type> GetByPassParentType() => new ReadOnlyCollection<Type>(_bypassedParentUpdate);

        #endregion

        /// <summary>
        /// Both the read-only view and the underlying collection are disposed before the base item.
        /// </summary>
        public override void Dispose()
        {
            if (_uncheckCommand != null)
            {
                _uncheckCommand = null;
            }
            if (_checkCommand != null)
            {
                _checkCommand = null;
            }

            _bypassedChildUpdate?.Clear();
            _bypassedParentUpdate?.Clear();

            Items.Dispose();
            _items.Dispose();

            base.Dispose();
        }
        #endregion

        #region Commands

        /// <summary>
        /// The command is created on first read and cached, so all bindings share one instance per
        /// node. The static variants build a new command on each read and ignore parameters that
        /// are not TreeCheckItems.
        /// </summary>
        public ICommand CheckCommand => _checkCommand ??= new ParameterCommand(p => IsChecked = true);

        public ICommand UncheckCommand => _uncheckCommand ??= new ParameterCommand(p => IsChecked = false);

        public static ICommand StaticCheckCommand => new ParameterCommand(p =>
        {
            if (p is TreeCheckItem item)
                item.IsChecked = true;
        });

        public static ICommand StaticUncheckCommand => new ParameterCommand(p =>
        {
            if (p is TreeCheckItem item)
                item.IsChecked = false;
        });

        #endregion

        #region Privates
        /// <summary>
        /// Children are pushed first and the parent is recomputed afterwards. The argument e is not
        /// read, which lets the parameterless overload pass null.
        /// </summary>
        private void VerifyCheckState(object sender, AfterCheckEventArgs e)
        {
            if (_updateChildCheck)
            {
                CheckedChildNodes();
            }
            if (_updateParentCheck)
            {
                CheckedParentNodes();
            }
        }

        private void VerifyCheckState()
        {
            VerifyCheckState(this, null);
        }

        private void CheckedParentNodes()
        {
            if (_parent != null && _parent._updateParentCheck)
            {
                // Trace: siblings true,true set the parent to true. Siblings true,false turn
                // childCheck to null and stop the loop, leaving the parent unchanged rather than
                // indeterminate. An indeterminate child also stops the loop. A parent whose
                // children are all bypassed, or that has no children, is left alone.
                bool? childCheck = null;
                var types = _parent.GetByPassParentType();
                foreach (var child in _parent._items)
                {
                    if (types.Any(x => x.IsInstanceOfType(child)))
                        continue;
                    if (childCheck == null)
                    {
                        childCheck = child.IsChecked;
                    }
                    else if (childCheck != child.IsChecked)
                    {
                        childCheck = null;
                    }
                    if (childCheck is null)
                    {
                        break;
                    }
                }
                if (childCheck is not null)
                {
                    // The parent is then recomputed from its own siblings, so agreement climbs
                    // until it reaches a level with mixed children or a disabled flag.
                    _parent.SetIsChecked(childCheck, true);
                    _parent.CheckedParentNodes();
                }
            }
        }

        private void CheckedChildNodes()
        {
            // Only a true check flows down; unchecking or an indeterminate state leaves the
            // children as they are.
            if (_updateChildCheck && IsChecked == true)
            {
                var types = GetByPassChildType();
                _items.OfTypeElements()
                    .Where(x => !types.Any(c => c.IsInstanceOfType(x)))
                    .ForceCheck(true);
            }
        }

        private void VerifCheckState_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            VerifyCheckState();
        }

        /// <summary>
        /// ParentChanged fires before AscendantChanged, and the new value in the event args is the
        /// stored _parent.
        /// </summary>
        private void OnParentChanged(TreeCheckItem oldParent, TreeCheckItem newParent)
        {
            if (oldParent is null && newParent != null && newParent != this)
            {
                _parent = newParent;
                _parentChanged?.Invoke(this, new PropertyChangedEventArgs<TreeCheckItem>(nameof(Parent), oldParent, _parent));
                OnAscendantChanged();
            }
            else if (oldParent != null && newParent is null && oldParent != this)
            {
                _parent = null;
                _parentChanged?.Invoke(this, new PropertyChangedEventArgs<TreeCheckItem>(nameof(Parent), oldParent, _parent));
                OnAscendantChanged();
            }
        }

        public event EventHandler<PropertyChangedEventArgs<TreeCheckItem>> ParentChanged { add => _parentChanged += value; remove => _parentChanged -= value; }

        /// <summary>
        /// Raises the event on this node, then recursively on every descendant, depth-first in
        /// collection order.
        /// </summary>
        private void OnAscendantChanged()
        {
            _ascendantChanged?.Invoke(this, EventArgs.Empty);
            foreach (var item in _items)
            {
                item.OnAscendantChanged();
            }
        }

        /// <summary>
        /// A null other sorts this node after it; otherwise headers are compared with
        /// current-culture rules.
        /// </summary>
        public int CompareTo(TreeCheckItem other)
        {
            return other is null ? 1 : string.Compare(Header, other.Header, StringComparison.CurrentCulture);
        }

        public event EventHandler AscendantChanged { add => _ascendantChanged += value; remove => _ascendantChanged -= value; }
        #endregion
    }

    /// <summary>
    /// Adds a Tag of any type, which the tree logic never reads.
    /// </summary>
    public class TreeCheckItem<T> : TreeCheckItem
    {
        #region Fields
        private T _tag;
        #endregion
        #region Constructors
        protected TreeCheckItem() : base()
        {
        }

        public TreeCheckItem(string header) : base(header)
        {
        }

        public TreeCheckItem(string header, T tag) : base(header)
        {
            _tag = tag;
        }

        #endregion
        public T Tag { get => _tag; set => _tag = value; }
    }
}
