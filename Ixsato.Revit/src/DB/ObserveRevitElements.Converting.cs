/*
 * Presents the Revit elements tracked by the base class as an observable read-only list of
 * converted values. The constructor builds a converted chain over the base's source elements, and
 * the count, indexer, enumeration and dispose token all read from that chain. The chain's
 * notifications are re-raised with this object as sender. When an element is updated, the matching
 * converted item is told through IRevitElementChanged.
 */
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Converters;
using Ixsato.Core.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace Ixsato.Revit.DB
{
    public sealed class ObserveRevitElements<TBase, TConverted> : ObserveRevitElementsBase<TBase>, IReadOnlyObservableCollection<TConverted>
        where TBase : Autodesk.Revit.DB.Element
    {
        #region Private fields

        private readonly IConverter<TBase, TConverted> _converter;
        /// <summary>
        /// When true, _initializeCollection registers a callback that disposes the items it
        /// receives.
        /// </summary>
        private readonly bool _automaticDisposeItems;
        public IReadOnlyObservableCollection<TConverted> _convertedElements;

        #endregion

        public ObserveRevitElements( Autodesk.Revit.DB.Document document,
                                     IConverter<TBase, TConverted> converter,
                                     Autodesk.Revit.DB.ElementFilter quickFilter = null,
                                     Func<Autodesk.Revit.DB.Element, bool> slowFilter = null,
                                     bool automaticDisposeItems = true )
            : base( document, quickFilter, slowFilter )
        {
            // A null converter throws here, before any collection is built; _converter must be set
            // first because _initializeCollection passes it into the chain.
            _converter = converter ?? throw new ArgumentNullException( nameof( converter ) );
            _automaticDisposeItems = automaticDisposeItems;

            _initializeCollection();
            OnInitialize();
        }

        private void _initializeCollection()
        {
            // Both wrappers take the source collection's DisposeToken, so the converted chain
            // shares the source's lifetime.
            _convertedElements = ReadOnlySourceElements
                .ToReadOnlyConverted( _converter, this.ReadOnlySourceElements.DisposeToken )
                .ToReadOnlySafe( ReadOnlySourceElements.DisposeToken );

            _convertedElements.PropertyChanged += _propertyChanged;
            _convertedElements.CollectionChanged += _collectionChanged;

            if( _automaticDisposeItems )
            {
                // Each item the callback receives is disposed if it implements IDisposable; an
                // exception from Dispose is written to Trace and not rethrown.
                _convertedElements.Observe( null, i =>
                {
                    try
                    {
                        ( i as IDisposable )?.Dispose();
                    }
                    catch( Exception exc )
                    {
                        Trace.WriteLine( exc.Message );
                    }
                }, null, false, false );
            }
        }

        protected override void OnUpdateElement( ElementIdKey key )
        {
            base.OnUpdateElement( key );

            try
            {
                // The key's position among the source keys is used as the position in the
                // converted list, so both lists must keep the same order; a missing key gives -1
                // and nothing is notified.
                int index = __BaseSourceElements.Keys.IndexOf( key );
                if( 0 <= index )
                    ( this[ index ] as IRevitElementChanged )?.OnElementChanged();
            }
            catch( Exception exc )
            {
                Trace.WriteLine( exc.Message );
            }
        }

        #region IReadOnlyObservableCollection<T>

        #region Methods: Count

        public int Count => this._convertedElements.Count;

        #endregion

        #region Indexer: this

        public TConverted this[ int index ] => this._convertedElements[index];

        #endregion

        public IDisposeToken DisposeToken => _convertedElements.DisposeToken;


        #region Enumerators

        public IEnumerator<TConverted> GetEnumerator()
        {
            return this._convertedElements.GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._convertedElements.GetEnumerator();
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion

        #region Helper methods

        /// <summary>
        /// Passes on only a null, "Count" or "Items" property name, with this object as sender;
        /// subscriber exceptions are traced and swallowed.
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
        /// Re-raises the chain's change with this object as sender; unlike _propertyChanged,
        /// subscriber exceptions are not caught.
        /// </summary>
        private void _collectionChanged( object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e )
        {
            this.CollectionChanged?.Invoke( this, e );
        }

        #endregion

        #endregion
    }
}
