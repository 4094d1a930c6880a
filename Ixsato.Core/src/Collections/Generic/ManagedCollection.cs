/*
 * Keeps a target list mirroring a source observable collection. The constructor copies the source
 * into the target, then each CollectionChanged from the source is replayed onto the target by
 * index, framed by TargetCollectionChanging before and TargetCollectionChanged after. Replay
 * assumes the target matches the source position for position, so edits made to the target
 * elsewhere would shift the indexes it uses. Dispose unsubscribes from the source and drops both
 * references.
 */
using Ixsato.Core.Extensions;
using System.Collections.Specialized;

namespace Ixsato.Core.Collections.Generic
{

    public class ManagedCollection<T, TCollectionSource, TTargetCollection> 
        where TCollectionSource 
        : class, IReadOnlyObservableCollection<T>
        where TTargetCollection 
        : class, System.Collections.Generic.IList<T>
    {
        //-----------------------

        #region Construction

        public ManagedCollection(TCollectionSource sourceCollection, TTargetCollection targetCollection)
        {
            // Both arguments are required; null throws ArgumentNullException before anything is
            // copied or subscribed.
            SourceCollection = sourceCollection ?? throw new ArgumentNullException(nameof(sourceCollection));

            TargetCollection = targetCollection ?? throw new ArgumentNullException(nameof(targetCollection));

            // The copy happens before subscribing, so index-based replay starts from a target that
            // matches the source exactly.
            _initializeCollection();

            sourceCollection.CollectionChanged += _sourceCollection_CollectionChanged;
        }

        #endregion


        //-----------------------

        #region Methods


        private void _initializeCollection()
        {
            // Any existing target content is discarded; the target then holds the source items in
            // enumeration order.
            TargetCollection.Clear();

            foreach (var item in SourceCollection)
            {
                TargetCollection.Add(item);
            }
        }

        #endregion


        //-----------------------

        #region Data

        private readonly object _lock = new();
        protected bool _isDisposed = false;

        #endregion


        //-----------------------

        #region Functions

        public TCollectionSource SourceCollection { get; private set; }
        public TTargetCollection TargetCollection { get; private set; }

        #endregion


        //-----------------------

        #region IDisposable

        public virtual void Dispose()
        {
            // Checked outside and again inside the lock so only one call sets the flag; a second
            // Dispose throws ObjectDisposedException.
            ThrowIfDisposed();

            lock (_lock)
            {
                ThrowIfDisposed();

                _isDisposed = true;
            }

            // After unsubscribing, both properties are set to null, so reading them after Dispose
            // yields null.
            SourceCollection.CollectionChanged -= _sourceCollection_CollectionChanged;

            SourceCollection = default;
            TargetCollection = default;
        }

        protected void ThrowIfDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        #endregion


        //-----------------------

        #region SourceCollection
        private void _sourceCollection_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            void add()
            {
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    // Example: two new items at NewStartingIndex 3 with target Count 3 are both
                    // appended, since 3 equals Count and then 4 equals the new Count; at index 1
                    // they would be inserted at 1 and 2.
                    var itemIndex = e.NewStartingIndex + i;
                    if (itemIndex == TargetCollection.Count)
                    {
                        TargetCollection.Add((T)e.NewItems[i]);
                    }
                    else
                    {
                        TargetCollection.Insert(itemIndex, (T)e.NewItems[i]);
                    }
                }
            }

            void remove()
            {
                // Works backwards: with OldStartingIndex 1 and two items it removes index 2 then
                // 1, so each RemoveAt still hits the intended item instead of one shifted down by
                // an earlier removal.
                for (var i = e.OldItems.Count - 1; 0 <= i; i--)
                {
                    var itemIndex = e.OldStartingIndex + i;
                    TargetCollection.RemoveAt(itemIndex);
                }
            }

            void reset()
            {
                _initializeCollection();
            }

            // Listeners receive the source's event args before the target is touched and again
            // after it has been updated.
            OnCollectionChanging(e);

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    add();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    remove();
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    // Replace and Move are replayed as removing the old items at their old index,
                    // then adding the new items at their new index.
                    remove();
                    add();
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset re-copies the whole source instead of using the event's item lists.
                    reset();
                    break;
            }

            OnCollectionChanged(e);

        }

        public event EventHandler<NotifyCollectionChangedEventArgs>? TargetCollectionChanging;
        public event EventHandler<NotifyCollectionChangedEventArgs>? TargetCollectionChanged;

        protected virtual void OnCollectionChanging(NotifyCollectionChangedEventArgs e)
        {
            TargetCollectionChanging?.RaiseSafe(d => d.Invoke(this, e));
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            TargetCollectionChanged?.RaiseSafe(d => d.Invoke(this, e));
        }

        #endregion
    }

    /// <summary>
    /// Fixes the source and target types to the plain interfaces so callers supply only the item
    /// type.
    /// </summary>
    public class ManagedCollection<T>
        :
        ManagedCollection<T, IReadOnlyObservableCollection<T>, System.Collections.Generic.IList<T>>
    {
        //-----------------------

        #region Construction

        public ManagedCollection(IReadOnlyObservableCollection<T> sourceCollection,
                                 System.Collections.Generic.IList<T> targetCollection)
            :
            base(sourceCollection, targetCollection)
        { }

        #endregion
    }
}
