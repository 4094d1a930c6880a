/*
 * Wraps another read-only observable collection and re-raises its change notifications on a chosen
 * WPF dispatcher thread. The parent itself serves as the internal collection and no parent event
 * attachment is requested, so items are read straight from the parent while the two notification
 * overrides marshal handlers through InvokeWithCheckAccess.
 */
using Ixsato.Core.Extensions;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Threading;

namespace Ixsato.Core.Collections.Generic
{
    public sealed class ReadOnlyDispatchedObservableCollection<TItem> : ReadOnlyObservableCollectionBase<TItem, TItem>
    {
        public Dispatcher Dispatcher { get; }

        /// <summary>
        /// Uses the dispatcher of the constructing thread; Dispatcher.CurrentDispatcher creates one
        /// if that thread has none.
        /// </summary>
        public ReadOnlyDispatchedObservableCollection(IReadOnlyObservableCollection<TItem> collection, IDisposeToken disposeToken = null, bool syncDisposeParentCollection = false)
            : this(collection, Dispatcher.CurrentDispatcher, disposeToken, syncDisposeParentCollection)
        {

        }

        public ReadOnlyDispatchedObservableCollection(IReadOnlyObservableCollection<TItem> collection, Dispatcher dispatcher, IDisposeToken disposeToken = null, bool syncDisposeParentCollection = false)
            : base(collection, false, disposeToken, syncDisposeParentCollection)
        {
            Dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));

            // Dispatcher is set before Initialize runs, so a notification raised during
            // initialization already has a thread to marshal to.
            Initialize();
        }

        protected override IReadOnlyObservableCollection<TItem> InitializeInternalCollection(IDisposeToken disposeToken)
        {
            return ParentCollection;
        }

        protected override void InitializeCollection()
        {
        }

        protected override bool AttachEventToParentCollection => false;

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // With no subscribers nothing is dispatched; otherwise the caller blocks until the
            // handlers finish on the dispatcher thread.
            if(__propertyChanged != null)
                Dispatcher.InvokeWithCheckAccess(() => __propertyChanged(this, e));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if(__collectionChanged != null)
                Dispatcher.InvokeWithCheckAccess(() => __collectionChanged(this, e));
        }
    }
}
