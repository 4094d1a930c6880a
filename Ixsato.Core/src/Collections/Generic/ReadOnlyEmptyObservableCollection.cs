/*
 * A read-only observable collection that is always empty. Its count is zero, its enumerators yield
 * nothing, and its indexer throws for every index. It still holds a dispose token, its own or a
 * supplied one, so it can be used wherever a token-bearing collection is expected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Ixsato.Core.Collections.Generic
{
    public class ReadOnlyEmptyObservableCollection<T> : IReadOnlyObservableCollection<T>
    {
        private readonly IDisposeToken _disposeToken;
        private readonly IDisposeTokenSource _disposeTokenSource;

        public ReadOnlyEmptyObservableCollection()
            : this(null)
        {
        }

        public ReadOnlyEmptyObservableCollection(IDisposeToken disposeToken)
        {
            // With no token supplied, a new DisposeTokenSource is created and kept here; with a
            // token, the source field stays null.
            if (disposeToken == null)
            {
                _disposeTokenSource = new DisposeTokenSource();
                _disposeToken = _disposeTokenSource.DisposeToken;
            }
            else
            {
                _disposeToken = disposeToken;
            }

            _disposeToken.Disposing += _disposeToken_Disposing;
        }

        /// <summary>
        /// Forwards the token's Disposing signal to Dispose, which has an empty body.
        /// </summary>
        private void _disposeToken_Disposing(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Any index, including 0, is out of range because the collection never has items.
        /// </summary>
        public T this[int index]
        {
            get
            {
                throw new ArgumentOutOfRangeException();
            }
        }

        public int Count
        {
            get
            {
                return 0;
            }
        }

        public IDisposeToken DisposeToken
        {
            get
            {
                return _disposeToken;
            }
        }

        /// <summary>
        /// Neither event is raised anywhere in this class; the events exist to satisfy the
        /// interface.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public void Dispose()
        {
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Enumerable.Empty<T>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Enumerable.Empty<T>().GetEnumerator();
        }
    }
}
