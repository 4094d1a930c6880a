/*
 * Presents the Revit elements tracked by the base class directly as an observable read-only list,
 * with no conversion. Count, indexer, enumeration and DisposeToken all read the base's
 * ReadOnlySourceElements. OnInitialize subscribes to that collection's notifications so they are
 * re-raised with this object as sender.
 */
using Ixsato.Core.Collections.Generic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace Ixsato.Revit.DB
{
    public sealed class ObserveRevitElements<T> : ObserveRevitElementsBase<T>, IReadOnlyObservableCollection<T>
        where T : Autodesk.Revit.DB.Element
    {
        public ObserveRevitElements( Autodesk.Revit.DB.Document document,
                                     Autodesk.Revit.DB.ElementFilter quickFilter = null,
                                     Func<Autodesk.Revit.DB.Element, bool> slowFilter = null )
            : base( document, quickFilter, slowFilter )
        {
            OnInitialize();
        }

        /// <summary>
        /// Runs base initialization before subscribing; the constructor calls this once, and each
        /// further call would add another pair of handlers.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            ReadOnlySourceElements.PropertyChanged += this._propertyChanged;
            ReadOnlySourceElements.CollectionChanged += this._collectionChanged;
        }

        #region IReadOnlyObservableCollection<T>

        #region Methods: Count

        public int Count => this.ReadOnlySourceElements.Count;

        #endregion

        #region Indexer: this

        public T this[ int index ] => this.ReadOnlySourceElements[index];

        #endregion

        #region Enumerators

        public IEnumerator<T> GetEnumerator()
        {
            return this.ReadOnlySourceElements.GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.ReadOnlySourceElements.GetEnumerator();
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion

        #region Helper methods

        /// <summary>
        /// Passes on only a null, "Count" or "Items" property name, since null means every property
        /// changed; an exception from a subscriber is traced and swallowed so it does not propagate
        /// into the source collection's raise.
        /// </summary>
        private void _propertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // Observe Count and Items properties
            if( e.PropertyName is null ||
                e.PropertyName == "Count" ||
                e.PropertyName == "Items" )
            {
                try
                {
                    this.PropertyChanged?.Invoke( this, e );
                }
                catch( Exception exc )
                {
                    Trace.WriteLine( exc.Message );
                }
            }
        }

        /// <summary>
        /// Re-raises the source change with this object as sender; subscriber exceptions are not
        /// caught here.
        /// </summary>
        private void _collectionChanged( object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
        {
            this.CollectionChanged?.Invoke( this, e );
        }

        #endregion

        /// <summary>
        /// Returns the source collection's token, so this list's lifetime is the source's.
        /// </summary>
        public IDisposeToken DisposeToken => this.ReadOnlySourceElements.DisposeToken;

        #endregion
    }
}
