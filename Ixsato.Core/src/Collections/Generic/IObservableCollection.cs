/*
 * Contract for a mutable observable list that also satisfies the read-only observable view.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Ixsato.Core.Collections.Generic
{
    public interface IObservableCollection<T> : IList<T>, ICollection, IReadOnlyObservableCollection<T>, INotifyPropertyChanged, INotifyCollectionChanged
    {
        /// <summary>
        /// The new keyword hides the IList&lt;T&gt; and IReadOnlyList&lt;T&gt; members of the same
        /// name, so uses through this interface aren't ambiguous.
        /// </summary>
        new T this[int index] { get; set; }
        new int Count { get; }

    }
}
