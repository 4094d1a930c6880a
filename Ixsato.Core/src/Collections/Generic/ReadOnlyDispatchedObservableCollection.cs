/*
 * Republishes a source collection's events on a chosen WPF Dispatcher without copying any items.
 * The inner collection is the parent collection itself, InitializeCollection does nothing, and
 * AttachEventToParentCollection returns false. Property and collection notifications are passed to
 * the base handler fields through the Dispatcher's InvokeWithCheckAccess extension.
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
        /// Uses Dispatcher.CurrentDispatcher, which belongs to the thread running this constructor,
        /// not to the thread that later changes the source.
        /// </summary>
        public ReadOnlyDispatchedObservableCollection(IReadOnlyObservableCollection<TItem> collection, IDisposeToken disposeToken = null, bool syncDisposeParentCollection = false)
            : this(collection, Dispatcher.CurrentDispatcher, disposeToken, syncDisposeParentCollection)
        {
        }

        public ReadOnlyDispatchedObservableCollection(IReadOnlyObservableCollection<TItem> collection, Dispatcher dispatcher, IDisposeToken disposeToken = null, bool syncDisposeParentCollection = false)
            : base(collection, false, disposeToken, syncDisposeParentCollection)
        {
            Dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));

            Initialize();
        }

        protected override IReadOnlyObservableCollection<TItem> InitializeInternalCollection(IDisposeToken disposeToken)
        {
            // Returns the source collection itself, so reads go straight to the parent's items.
            return ParentCollection;
        }

        protected override void InitializeCollection()
        {
        }

        protected override bool AttachEventToParentCollection { get { return false; } }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (__propertyChanged == null)
                return;

            // The lambda captures e, so handlers get the same args object even if it runs later on
            // the dispatcher's thread.
            Dispatcher.InvokeWithCheckAccess(() => __propertyChanged(this, e));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (__collectionChanged == null)
                return;

            Dispatcher.InvokeWithCheckAccess(() => __collectionChanged(this, e));
        }
    }
}
