/*
 * Keeps a list of children in step with one parent. Each item that is added or inserted gets the
 * owner's parent, and each item that is removed has its parent reset to default. Each change first
 * checks the item's current parent and throws InvalidOperationException on a mismatch, then raises
 * the optional before and after notifications around the change. The three-parameter class wraps a
 * list passed in by a derived class and forwards reads, copying and enumeration to it; the
 * two-parameter class uses a new List<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Core.Collections.Generic
{
    /// <summary>
    /// Starts from an empty List&lt;T&gt;, so the base constructor has no existing items to attach
    /// silently.
    /// </summary>
    [Serializable]
    public class ChildItemCollection<P, T> : ChildItemCollection<P, T, List<T>>
        where P : class
        where T : IChildItem<P>
    {
        #region .ctor
        public ChildItemCollection(P parent)
            : base(parent, new List<T>())
        {
        }

        /// <summary>
        /// Each item goes through Add, so an item that already has a parent throws and ends the
        /// loop, and items added before it stay attached.
        /// </summary>
        public ChildItemCollection(P parent, ICollection<T> collection)
            : this(parent)
        {
            foreach (var item in collection)
            {
                this.Add(item);
            }
        }
        #endregion
    }

    /// <summary>
    /// The class constraint on C lets the constructor reject a null backing list.
    /// </summary>
    [Serializable]
    public class ChildItemCollection<P, T, C> : IList<T>, ICollection
        where T : IChildItem<P>
        where C : class, IList<T>
    {
        #region fields
        /// <summary>
        /// Excluded from serialization, so a deserialized collection holds the default value here.
        /// </summary>
        [NonSerialized]
        private readonly P _parent;

        private readonly C _collection;
        #endregion

        #region .ctor
        /// <summary>
        /// Items already in the supplied list are attached by _initCollection with no parent checks
        /// or notifications; a null list throws ArgumentNullException.
        /// </summary>
        protected ChildItemCollection(P parent, C collection)
        {
            this._parent = parent;
            this._collection = collection ?? throw new ArgumentNullException(nameof(collection));
            this._initCollection();
        }

        private void _initCollection()
        {
            foreach (var item in this._collection)
            {
                item.Parent = this._parent;
            }
        }
        #endregion

        #region internal protected props
        protected P InternalParent => this._parent;

        protected C InternalCollection => this._collection;
        #endregion

        #region parent notification
        /// <summary>
        /// Only items that implement the matching notification interface are called; a null item
        /// fails the type test and is skipped.
        /// </summary>
        private void _item_OnBeforeParentChanged(T item)
        {
            if (item is IBeforeParentItemChanged<P> notification)
            {
                notification.OnBeforeParentChanged(this._parent);
            }
        }

        /// <summary>
        /// Runs after the backing list has changed, and on removal it still receives this
        /// collection's parent rather than the item's new value.
        /// </summary>
        private void _item_OnAfterParentChanged(T item)
        {
            if (item is IAfterParentItemChanged<P> notification)
            {
                notification.OnAfterParentChanged(this._parent);
            }
        }
        #endregion

        #region IList<T-Member>
        public T this[int index]
        {
            get
            {
                return this._collection[index];
            }

            // The incoming item must have no parent and the outgoing item must belong to this
            // parent. The slot is then emptied through RemoveAt, which detaches the old item,
            // before Add or Insert attaches the new one.
            set
            {
                var newItem = value;
                var oldItem = this._collection[index];

                if (newItem != null && newItem.Parent != null)
                {
                    throw new InvalidOperationException("Parent already assigned");
                }
                else if (oldItem != null)
                {
                    if (!oldItem.Parent.Equals(this._parent))
                    {
                        throw new InvalidOperationException("Parent is not curent parent");
                    }
                }

                ((IList<T>)this).RemoveAt(index);
                // After RemoveAt, the last slot equals Count, which appends. For example,
                // with 3 items, setting [2] leaves Count 2, so Add is used.
                if (index == this._collection.Count)
                {
                    ((IList<T>)this).Add(value);
                }
                else
                {
                    ((IList<T>)this).Insert(index, value);
                }
            }
        }
        #endregion

        #region ICollection<T-Member>
        public int Count
        {
            get
            {
                return this._collection.Count;
            }
        }

        #region Add(T-Member)
        /// <summary>
        /// A null item skips the parent check and both notifications but is still stored. Order
        /// matters: the before-notification sees the item still unattached, then the parent is
        /// assigned, the list grows, and the after-notification runs.
        /// </summary>
        public virtual void Add(T item)
        {
            if(item != null)
            {
                if(item.Parent != null)
                {
                    throw new InvalidOperationException("Parent already assigned");
                }

                this._item_OnBeforeParentChanged(item);
                item.Parent = this._parent;
            }

            this._collection.Add(item);
            this._item_OnAfterParentChanged(item);
        }
        #endregion Add(T-Member)
        #region Clear()
        /// <summary>
        /// Removes from the front one item at a time, so each item goes through RemoveAt's parent
        /// check and notifications; a foreign item throws and leaves the later items in place.
        /// </summary>
        public virtual void Clear()
        {
            while (this._collection.Any() == true)
            {
                this.RemoveAt(0);
            }
        }
        #endregion Clear()
        #region Contains
        public bool Contains(T item)
        {
            return this._collection.Contains(item);
        }
        #endregion Contains
        #region CopyTo
        public void CopyTo(T[] array, int arrayIndex)
        {
            this._collection.CopyTo(array, arrayIndex);
        }
        #endregion CopyTo
        #region IsReadOnly
        public bool IsReadOnly
        {
            get
            {
                return this._collection.IsReadOnly;
            }
        }
        #endregion IsReadOnly
        #region Remove
        /// <summary>
        /// The check uses object.Equals, so an item whose parent is null passes only when this
        /// collection's parent is null too; the result is what the backing list's Remove reports.
        /// </summary>
        public virtual bool Remove(T item)
        {
            if(item != null)
            {
                var parent = item.Parent;
                if(!object.Equals(parent, this._parent))
                {
                    throw new InvalidOperationException("Parent is not current parent");
                }

                this._item_OnBeforeParentChanged(item);
                item.Parent = default(P);
            }

            var ret = this._collection.Remove(item);
            this._item_OnAfterParentChanged(item);
            return ret;
        }
        #endregion Remove
        #endregion ICollection<T-Member>

        #region IList<T-Member>
        #region Insert
        /// <summary>
        /// An index equal to Count appends the item. With 3 items indexes 0 to 3 are accepted,
        /// and an empty collection accepts index 0.
        /// </summary>
        public virtual void Insert(int index, T item)
        {
            // Only an index above Count is rejected here; a negative index is left to the backing
            // list's Insert.
            if (this._collection.Count < index)
            {
                throw new IndexOutOfRangeException(nameof(index));
            }

            if (item != null)
            {
                if (item.Parent != null)
                {
                    throw new InvalidOperationException("Parent already assigned");
                }

                this._item_OnBeforeParentChanged(item);
                item.Parent = this._parent;
            }

            this._collection.Insert(index, item);
            this._item_OnAfterParentChanged(item);
        }
        #endregion Insert
        #region IndexOf
        public int IndexOf(T item)
        {
            return this._collection.IndexOf(item);
        }
        #endregion IndexOf
        #region RemoveAt
        /// <summary>
        /// Reads the item first, so an index out of range fails in the backing list before any
        /// parent changes.
        /// </summary>
        public virtual void RemoveAt(int index)
        {
            var item = this._collection[index];
            if (item != null)
            {
                var parent = item.Parent;
                if (!object.Equals(parent, this._parent))
                {
                    throw new InvalidOperationException("Parent is not curent parent");
                }

                this._item_OnBeforeParentChanged(item);
                item.Parent = default(P);
            }

            this._collection.RemoveAt(index);
            this._item_OnAfterParentChanged(item);
        }
        #endregion RemoveAt
        #endregion IList<T-Member>

        #region ICollection
        #region IsSynchronized
        /// <summary>
        /// A backing list that is not an ICollection reports false here and null as SyncRoot, and
        /// the non-generic CopyTo then throws NotSupportedException.
        /// </summary>
        bool ICollection.IsSynchronized => (this._collection as ICollection)?.IsSynchronized == true;
        #endregion IsSynchronized
        #region SyncRoot
        object ICollection.SyncRoot => (this._collection as ICollection)?.SyncRoot ?? null;
        #endregion SyncRoot
        #region CopyTo
        void ICollection.CopyTo(Array array, int index)
        {
            var collection = this._collection as ICollection;
            if (collection != null)
            {
                collection.CopyTo(array, index);
            }
            else
            {
                throw new NotSupportedException();
            }
        }
        #endregion CopyTo
        #endregion ICollection

        #region IEnumerable
        #region GetEnumerator
        public IEnumerator<T> GetEnumerator()
        {
            return this._collection.GetEnumerator();
        }
        #endregion GetEnumerator
        #region IEnumerable.GetEnumerator
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)this._collection).GetEnumerator();
        }
        #endregion IEnumerable.GetEnumerator
        #endregion IEnumerable
    }
}
