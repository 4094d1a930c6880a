/*
 * Presents several observable source collections as one read-only observable sequence,
 * concatenated in list order. Each source is wrapped in a MonitoredCollection that caches its
 * start and end position in the combined sequence and links to the wrapper before it. A change in
 * one source marks those caches stale down the chain through EndIndexChanged. MonitoredCollections
 * holds the wrappers in order, relinks them on insert and removal, and forwards each wrapper's
 * change events to Collection_CollectionChanged, which shifts the indices by the wrapper's start
 * position and re-raises them. Lifetime follows a dispose token: when it is disposing, every
 * wrapper is detached and all subscribers are dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;

namespace Ixsato.Core.Collections.Generic
{
    public class CompositeObservableCollection<T> : IReadOnlyObservableCollection<T>, IDisposable
    {
        /// <summary>
        /// Guards the wrapper list during insertion, removal, clearing and indexing, and the
        /// disposed flag; the change events of AddCollection, InsertCollection, RemoveCollectionAt
        /// and ClearCollection are raised after it is released.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Set only when the constructor creates its own token and null for a caller-supplied one,
        /// which is what Dispose checks.
        /// </summary>
        private readonly IDisposeTokenSource _disposeTokenSource;
        private readonly IDisposeToken _disposeToken;

        /// <summary>
        /// Set once by _dispose; the event add accessors and _dispose itself check it.
        /// </summary>
        protected bool _isDisposed;

        private readonly MonitoredCollections _monitoredCollections;

        /// <summary>
        /// No sources, and the collection owns a new token.
        /// </summary>
        public CompositeObservableCollection()
            : this((IEnumerable<IReadOnlyObservableCollection<T>>)null, null, false)
        {
        }

        /// <summary>
        /// Subscribes to the wrapper list before adding the initial sources so their changes are
        /// forwarded from the start. A null disposeToken makes the collection own a new
        /// DisposeTokenSource; otherwise it follows the given token and Dispose refuses to run.
        /// Subscribing to Disposing throws ObjectDisposedException when the token is a DisposeToken
        /// whose source is already disposed. The initial sources go through AddCollection in order,
        /// so a source listed twice is kept once.
        /// </summary>
        public CompositeObservableCollection(IEnumerable<IReadOnlyObservableCollection<T>> collection = null,
            IDisposeToken disposeToken = null, bool syncDisposeParentCollection = false)
        {
            _monitoredCollections = new MonitoredCollections();

            _monitoredCollections.CollectionChanged += Collection_CollectionChanged;

            if (disposeToken == null)
            {
                _disposeTokenSource = new DisposeTokenSource();
                _disposeToken = _disposeTokenSource.DisposeToken;
            }
            else
            {
                _disposeToken = disposeToken;
            }

            _disposeToken.Disposing += _onDisposeTokenDisposing;

            if (collection != null)
            {
                foreach (IReadOnlyObservableCollection<T> c in collection)
                {
                    AddCollection(c);
                }
            }
        }

        public CompositeObservableCollection(IDisposeToken disposeToken, bool syncDisposeParentCollection = false)
            : this((IEnumerable<IReadOnlyObservableCollection<T>>)null, disposeToken, syncDisposeParentCollection)
        {
        }

        public CompositeObservableCollection(IEnumerable<IReadOnlyObservableCollection<T>> collection)
            : this(collection, null, false)
        {
        }

        /// <summary>
        /// Runs while the token's source is disposing, before the token reports IsDisposed.
        /// </summary>
        private void _onDisposeTokenDisposing(object sender, EventArgs e)
        {
            _dispose();
        }

        /// <summary>
        /// Checks the flag both before and inside the lock, so a second call throws
        /// ObjectDisposedException instead of tearing down twice. The forwarding handler is removed
        /// first so source changes during teardown no longer reach subscribers. The wrappers are
        /// copied before Clear empties the list, then each is disposed to detach it from its
        /// source. No Reset event is raised; the subscriber lists are simply dropped.
        /// </summary>
        private void _dispose()
        {
            _throwIfDisposed();

            lock (_lock)
            {
                _throwIfDisposed();

                _isDisposed = true;
            }

            _monitoredCollections.CollectionChanged -= Collection_CollectionChanged;

            List<MonitoredCollection> removedCollections = _monitoredCollections.ToList();

            _monitoredCollections.Clear();

            foreach (MonitoredCollection removedCollection in removedCollections)
            {
                removedCollection.Dispose();
            }

            _propertyChanged = null;
            _collectionChanged = null;
        }

        /// <summary>
        /// Works only when the constructor created the token: disposing that source raises the
        /// token's Disposing event, handled by _onDisposeTokenDisposing. With a caller's token this
        /// throws InvalidOperationException, and the collection ends when that token's source is
        /// disposed.
        /// </summary>
        public virtual void Dispose()
        {
            if (_disposeTokenSource == null)
            {
                throw new InvalidOperationException(
                    "Unable to dispose: the DisposeToken is not managed by this collection.");
            }

            _disposeTokenSource.Dispose();
        }

        protected void _throwIfDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_propertyChanged == null)
            {
                return;
            }

            _propertyChanged(this, e);
        }

        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Adding a handler after disposal throws ObjectDisposedException, while removing one is
        /// always allowed. The event is protected, so outside code reaches it through the
        /// INotifyPropertyChanged implementation below.
        /// </summary>
        protected event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _throwIfDisposed();

                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                PropertyChanged += value;
            }
            remove
            {
                PropertyChanged -= value;
            }
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_collectionChanged == null)
            {
                return;
            }

            _collectionChanged(this, e);
        }

        private event NotifyCollectionChangedEventHandler _collectionChanged;

        /// <summary>
        /// Same rule as PropertyChanged: adding a handler after disposal throws, removing never
        /// does.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                _throwIfDisposed();

                _collectionChanged += value;
            }
            remove
            {
                _collectionChanged -= value;
            }
        }

        /// <summary>
        /// Appends after the last source; returns false if that source instance is already present.
        /// </summary>
        public bool AddCollection(IReadOnlyObservableCollection<T> collection)
        {
            return InsertCollection(_monitoredCollections.Count, collection);
        }

        /// <summary>
        /// index is a position among sources, not in the combined sequence. Duplicates are found by
        /// reference under the lock and rejected with false. MonitoredCollections.Insert relinks
        /// the new wrapper, so its StartIndex follows the preceding wrapper's EndIndex. One Add
        /// event carrying all the source's items is raised after the lock, and only for a non-empty
        /// source; e.g. inserting a 2-item source at index 1 after a 3-item source reports an Add
        /// at position 3.
        /// </summary>
        public bool InsertCollection(int index, IReadOnlyObservableCollection<T> collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            MonitoredCollection monitoredCollection;

            lock (_lock)
            {
                if (_monitoredCollections
                    .Any(mc => mc.Collection == collection))
                {
                    return false;
                }

                _monitoredCollections.Insert(index,
                    monitoredCollection = new MonitoredCollection(collection));
            }

            if (monitoredCollection.Collection.Count > 0)
            {
                OnCollectionChanged(
                    new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Add, monitoredCollection.Collection.ToList(),
                        monitoredCollection.StartIndex));
            }

            return true;
        }

        public bool RemoveCollection(IReadOnlyObservableCollection<T> collection)
        {
            // Looks the source up by reference; false when it is not present.
            int index = _monitoredCollections.IndexOf(collection);

            if (index < 0)
            {
                return false;
            }

            RemoveCollectionAt(index);

            return true;
        }

        /// <summary>
        /// index is a source position; an out-of-range value makes the list indexer throw.
        /// </summary>
        public void RemoveCollectionAt(int index)
        {
            MonitoredCollection monitoredCollection;
            int startIndex;

            lock (_lock)
            {
                monitoredCollection = _monitoredCollections[index];

                if (monitoredCollection == null)
                {
                    return;
                }

                // Read before removal because removal clears BeforeMonitoredCollection, after
                // which the wrapper would report a start of 0.
                startIndex = monitoredCollection.StartIndex;

                _monitoredCollections.Remove(monitoredCollection);
            }

            // The Remove event lists the source's current items at their old combined position,
            // and empty sources produce none. Disposal comes last so the wrapper still holds
            // Collection while the event is built.
            if (monitoredCollection.Collection.Count > 0)
            {
                OnCollectionChanged(
                    new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Remove, monitoredCollection.Collection.ToList(),
                        startIndex));
            }

            monitoredCollection.Dispose();
        }

        /// <summary>
        /// Disposes every wrapper under the lock, then raises a single Reset even when there were
        /// no sources.
        /// </summary>
        public void ClearCollection()
        {
            lock (_lock)
            {
                while (_monitoredCollections.Any())
                {
                    MonitoredCollection monitoredCollection = _monitoredCollections.First();

                    _monitoredCollections.Remove(monitoredCollection);

                    monitoredCollection.Dispose();
                }
            }

            OnCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Scans wrappers in order for the one whose range holds index and maps to the source
        /// position. Empty sources have EndIndex one below StartIndex and never match. Example:
        /// sources of 3 and 2 items cover 0–2 and 3–4, so index 4 reads the second source at 4 - 3
        /// = 1. Negative or too-large indices throw IndexOutOfRangeException.
        /// </summary>
        public T this[int index]
        {
            get
            {
                lock (_lock)
                {
                    foreach (MonitoredCollection monitoredCollection in _monitoredCollections)
                    {
                        if (monitoredCollection.StartIndex <= index && index <= monitoredCollection.EndIndex)
                        {
                            return monitoredCollection.Collection[index - monitoredCollection.StartIndex];
                        }
                    }
                }

                throw new IndexOutOfRangeException();
            }
        }

        /// <summary>
        /// Taken from the last wrapper's EndIndex, which already includes all earlier ones: sources
        /// of 3 and 2 items give EndIndex 4 and Count 5. With no sources LastOrDefault is null, so
        /// -1 + 1 = 0; a trailing empty source ends where the previous one did and adds nothing.
        /// </summary>
        public int Count => (_monitoredCollections?.LastOrDefault()?.EndIndex ?? -1) + 1;

        public IDisposeToken DisposeToken => _disposeToken;

        /// <summary>
        /// Concatenates the sources lazily in list order, without taking _lock.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _monitoredCollections.SelectMany(c => c.Collection).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Receives changes already phrased in a wrapper's local indices and shifts each by that
        /// wrapper's StartIndex; an Add at local index 1 in a source starting at 3 is re-raised at
        /// 4. A wrapper's own change leaves its start cache intact, so StartIndex is valid here. No
        /// Reset case is needed because wrappers report a source Reset as Remove followed by Add.
        /// </summary>
        private void Collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            MonitoredCollection monitoredCollection = (MonitoredCollection)sender;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Add, e.NewItems,
                                e.NewStartingIndex + monitoredCollection.StartIndex));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Remove, e.OldItems,
                                e.OldStartingIndex + monitoredCollection.StartIndex));
                    break;
                case NotifyCollectionChangedAction.Move:
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Move, e.NewItems,
                                e.NewStartingIndex + monitoredCollection.StartIndex,
                                e.OldStartingIndex + monitoredCollection.StartIndex));
                    break;
                case NotifyCollectionChangedAction.Replace:
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Replace, e.NewItems, e.OldItems,
                                e.NewStartingIndex + monitoredCollection.StartIndex));
                    break;
            }
        }

        /// <summary>
        /// Ordered list of wrappers that keeps each wrapper's BeforeMonitoredCollection pointing at
        /// its neighbour and re-raises every wrapper's change event with the wrapper as sender.
        /// </summary>
        private class MonitoredCollections : IList<MonitoredCollection>
        {
            private readonly List<MonitoredCollection> _monitoredCollections =
                new List<MonitoredCollection>();

            public event NotifyCollectionChangedEventHandler CollectionChanged;

            public int Count => _monitoredCollections.Count;

            public bool IsReadOnly => ((ICollection<MonitoredCollection>)_monitoredCollections).IsReadOnly;

            public MonitoredCollection this[int index]
            {
                get
                {
                    return _monitoredCollections[index];
                }
                set
                {
                    // Replaces by removal then insertion so both steps unhook, hook and relink.
                    RemoveAt(index);
                    Insert(index, value);
                }
            }

            public void Add(MonitoredCollection monitoredcollection)
            {
                Insert(_monitoredCollections.Count, monitoredcollection);
            }

            /// <summary>
            /// Hooks the wrapper's changes, then relinks positions index and index+1: the new
            /// wrapper gets its predecessor, and the one after now follows the new wrapper, which
            /// marks positions from there on stale.
            /// </summary>
            public void Insert(int index, MonitoredCollection monitoredcollection)
            {
                if (index == _monitoredCollections.Count)
                {
                    _monitoredCollections.Add(monitoredcollection);
                }
                else
                {
                    _monitoredCollections.Insert(index, monitoredcollection);
                }

                monitoredcollection.CollectionChanged += monitoredCollection_CollectionChanged;

                _updateIndexCollection(index, index + 1);
            }

            /// <summary>
            /// Removes from the front one at a time so each removal unhooks and relinks; wrappers
            /// are not disposed here.
            /// </summary>
            public void Clear()
            {
                while (_monitoredCollections.Any())
                {
                    Remove(_monitoredCollections[0]);
                }
            }

            public bool Contains(MonitoredCollection monitoredcollectioC)
            {
                return _monitoredCollections.Contains(monitoredcollectioC);
            }

            public void CopyTo(MonitoredCollection[] array, int arrayIndex)
            {
                _monitoredCollections.CopyTo(array, arrayIndex);
            }

            public bool Remove(MonitoredCollection monitoredcollection)
            {
                int index = _monitoredCollections.IndexOf(monitoredcollection);

                if (index < 0)
                {
                    return false;
                }

                RemoveAt(index);

                return true;
            }

            /// <summary>
            /// After the wrapper is unhooked and unlinked, relinking from index attaches the former
            /// successor, now at index, to the wrapper that preceded the removed one.
            /// </summary>
            public void RemoveAt(int index)
            {
                MonitoredCollection monitoredcollectioC = _monitoredCollections[index];

                _monitoredCollections.RemoveAt(index);

                monitoredcollectioC.CollectionChanged -= monitoredCollection_CollectionChanged;

                monitoredcollectioC.CollectionIndex = -1;

                monitoredcollectioC.BeforeMonitoredCollection = null;

                _updateIndexCollection(index, index + 1);
            }

            /// <summary>
            /// Matches by reference to the wrapped source, which is how the outer class finds a
            /// source.
            /// </summary>
            public int IndexOf(IReadOnlyObservableCollection<T> item)
            {
                for (int i = 0; i < _monitoredCollections.Count; i++)
                {
                    if (_monitoredCollections[i].Collection == item)
                    {
                        return i;
                    }
                }

                return -1;
            }

            public int IndexOf(MonitoredCollection item)
            {
                return _monitoredCollections.IndexOf(item);
            }

            public IEnumerator<MonitoredCollection> GetEnumerator()
            {
                return _monitoredCollections.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return _monitoredCollections.GetEnumerator();
            }

            /// <summary>
            /// Sets BeforeMonitoredCollection for each position from startIndex to endIndex
            /// inclusive, with null for position 0. Negative positions skip ahead to 0 and
            /// positions past the end stop the loop, so relinking at the last position or on an
            /// emptied list does nothing extra. Each assignment raises EndIndexChanged, so later
            /// wrappers mark their cached positions stale in turn.
            /// </summary>
            private void _updateIndexCollection(int startIndex, int endIndex)
            {
                for (int i = startIndex; i <= endIndex; i++)
                {
                    if (i < 0)
                    {
                        i = -1;

                        continue;
                    }

                    if ((_monitoredCollections.Count - 1) < i)
                    {
                        break;
                    }

                    _monitoredCollections[i].BeforeMonitoredCollection = (i == 0 ? null : _monitoredCollections[i - 1]);
                }
            }

            private void monitoredCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (CollectionChanged != null)
                {
                    CollectionChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Wraps one source and keeps _backupCollection, a copy matching the source as it was
        /// before the change being handled, so the items dropped by a Reset can still be reported.
        /// StartIndex and EndIndex are cached and recomputed on the next read after a flag marks
        /// them stale.
        /// </summary>
        private class MonitoredCollection : IDisposable
        {
            private List<T> _backupCollection;
            private MonitoredCollection _beforeMonitoredCollection;
            private int _collectionIndex;
            private int _startIndex;
            private int _endIndex;
            /// <summary>
            /// Both flags start true so the first read computes the positions.
            /// </summary>
            private bool _updateStartIndex = true;
            private bool _updateEndIndex = true;

            /// <summary>
            /// Raised whenever this wrapper's end may have moved; the following wrapper listens so
            /// it can mark its own positions stale.
            /// </summary>
            public event EventHandler EndIndexChanged;

            public event NotifyCollectionChangedEventHandler CollectionChanged;

            public MonitoredCollection(IReadOnlyObservableCollection<T> collection)
            {
                _backupCollection = new List<T>(collection);

                Collection = collection ?? throw new ArgumentNullException("collection");

                Collection.CollectionChanged += monitoredCollection_CollectionChanged;
            }

            public IReadOnlyObservableCollection<T> Collection { get; private set; }

            public MonitoredCollection BeforeMonitoredCollection
            {
                get
                {
                    return _beforeMonitoredCollection;
                }
                set
                {
                    if (_beforeMonitoredCollection != null)
                    {
                        _beforeMonitoredCollection.EndIndexChanged -=
                            beforeMonitoredCollection_EndIndexChanged;
                    }

                    _beforeMonitoredCollection = value;

                    if (_beforeMonitoredCollection != null)
                    {
                        // Removing before adding keeps a single subscription when the same
                        // predecessor is assigned again.
                        _beforeMonitoredCollection.EndIndexChanged -=
                            beforeMonitoredCollection_EndIndexChanged;

                        _beforeMonitoredCollection.EndIndexChanged +=
                            beforeMonitoredCollection_EndIndexChanged;
                    }

                    // A new predecessor moves this start, so both caches go stale, and the event
                    // passes that on to the next wrapper.
                    _updateStartIndex = true;

                    _updateEndIndex = true;

                    OnEndIndexChanged();
                }
            }

            public int CollectionIndex
            {
                get
                {
                    return _collectionIndex;
                }
                set
                {
                    _collectionIndex = value;

                    _updateStartIndex = true;

                    _updateEndIndex = true;
                }
            }

            /// <summary>
            /// Predecessor's EndIndex + 1, or 0 with no predecessor; a read can walk back through
            /// stale predecessors recursively.
            /// </summary>
            public int StartIndex
            {
                get
                {
                    if (_updateStartIndex)
                    {
                        _startIndex = (BeforeMonitoredCollection == null ?
                            0 : (BeforeMonitoredCollection.EndIndex + 1));

                        _updateStartIndex = false;
                    }

                    return _startIndex;
                }
            }

            /// <summary>
            /// StartIndex + Count - 1: 4 items starting at 3 end at 6, and an empty source starting
            /// at 3 ends at 2.
            /// </summary>
            public int EndIndex
            {
                get
                {
                    if (_updateEndIndex)
                    {
                        _endIndex = StartIndex + Collection.Count - 1;

                        _updateEndIndex = false;
                    }

                    return _endIndex;
                }
            }

            /// <summary>
            /// Clearing BeforeMonitoredCollection unsubscribes from the predecessor and still
            /// raises EndIndexChanged before this wrapper's own subscribers are dropped, so a
            /// wrapper still following it recomputes.
            /// </summary>
            public void Dispose()
            {
                Collection.CollectionChanged -= monitoredCollection_CollectionChanged;

                _backupCollection = null;

                Collection = null;

                BeforeMonitoredCollection = null;

                EndIndexChanged = null;

                CollectionChanged = null;
            }

            /// <summary>
            /// The predecessor's end moved, so this start and end are stale, and the change passes
            /// on to the next wrapper.
            /// </summary>
            private void beforeMonitoredCollection_EndIndexChanged(object sender, EventArgs e)
            {
                _updateStartIndex = true;

                _updateEndIndex = true;

                OnEndIndexChanged();
            }

            /// <summary>
            /// Marks the end stale and raises EndIndexChanged before forwarding, so later wrappers'
            /// positions are stale by the time outer listeners read anything. Each change is
            /// forwarded in the source's local indices, and the copy is updated in finally so it
            /// keeps matching the source even if a listener throws.
            /// </summary>
            private void monitoredCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                _updateEndIndex = true;

                OnEndIndexChanged();

                void AddToCollection()
                {
                    _backupCollection.InsertRange(e.NewStartingIndex, e.NewItems.Cast<T>());
                }

                void RemoveToCollection()
                {
                    // Removes from the highest position down so earlier removals don't shift the
                    // ones still to come; 3 items from position 2 remove 4, then 3, then 2.
                    for (int i = e.OldItems.Count - 1; i >= 0; i--)
                    {
                        int item = e.OldStartingIndex + i;

                        _backupCollection.RemoveAt(item);
                    }
                }

                void ResetCollection()
                {
                    _backupCollection.Clear();

                    _backupCollection.AddRange(Collection);
                }

                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        try
                        {
                            OnNotifyCollectionChanged(new NotifyCollectionChangedEventArgs(
                                NotifyCollectionChangedAction.Add, e.NewItems, e.NewStartingIndex));
                        }
                        finally
                        {
                            AddToCollection();
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        try
                        {
                            OnNotifyCollectionChanged(new NotifyCollectionChangedEventArgs(
                                NotifyCollectionChangedAction.Remove, e.OldItems, e.OldStartingIndex));
                        }
                        finally
                        {
                            RemoveToCollection();
                        }
                        break;
                    case NotifyCollectionChangedAction.Move:
                        try
                        {
                            OnNotifyCollectionChanged(new NotifyCollectionChangedEventArgs(
                                NotifyCollectionChangedAction.Move, e.NewItems,
                                        e.NewStartingIndex, e.OldStartingIndex));
                        }
                        finally
                        {
                            // Move and Replace are mirrored in the copy as removal of OldItems at
                            // the old position, then insertion of NewItems at the new one.
                            RemoveToCollection();

                            AddToCollection();
                        }
                        break;
                    case NotifyCollectionChangedAction.Replace:
                        try
                        {
                            OnNotifyCollectionChanged(new NotifyCollectionChangedEventArgs(
                                NotifyCollectionChangedAction.Replace, e.NewItems,
                                        e.OldItems, e.NewStartingIndex));
                        }
                        finally
                        {
                            RemoveToCollection();

                            AddToCollection();
                        }
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        try
                        {
                            // Reset is reported as a Remove of every item from the copy, starting
                            // at 0, so outer positions can be shifted; the source's new items are
                            // then announced as an Add.
                            OnNotifyCollectionChanged(new NotifyCollectionChangedEventArgs(
                                NotifyCollectionChangedAction.Remove, _backupCollection.ToList(), 0));
                        }
                        finally
                        {
                            ResetCollection();
                        }

                        // The Add is raised only when the resynced copy is non-empty.
                        if (_backupCollection.Count > 0)
                        {
                            OnNotifyCollectionChanged(new NotifyCollectionChangedEventArgs(
                                NotifyCollectionChangedAction.Add, _backupCollection.ToList(), 0));
                        }
                        break;
                }
            }

            private void OnEndIndexChanged()
            {
                if (EndIndexChanged != null)
                {
                    EndIndexChanged(this, EventArgs.Empty);
                }
            }

            private void OnNotifyCollectionChanged(NotifyCollectionChangedEventArgs e)
            {
                if (CollectionChanged != null)
                {
                    CollectionChanged(this, e);
                }
            }
        }
    }
}
