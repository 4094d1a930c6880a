/*
 * Extension shortcuts that wrap a collection in a new dispatched view on each call, with nothing
 * cached between calls.
 */
using System.Windows.Threading;
using Ixsato.Core.Collections.Generic;

namespace Ixsato.Core.Extensions
{
    public static class ReadOnlyObservableCollectionExtension
    {
        public static IReadOnlyObservableCollection<T> ToReadOnlyDispatched<T>(this IReadOnlyObservableCollection<T> collection, Dispatcher dispatcher, bool syncDisposeParentCollection = false)
        {
            // No dispose token is passed; syncDisposeParentCollection goes through unchanged to
            // the constructor.
            return new ReadOnlyDispatchedObservableCollection<T>(collection, dispatcher, null, syncDisposeParentCollection);
        }

        public static IReadOnlyObservableCollection<T> ToReadOnlyDispatched<T>(this IReadOnlyObservableCollection<T> collection, Dispatcher dispatcher, IDisposeToken disposeToken, bool syncDisposeParentCollection = false)
        {
            return new ReadOnlyDispatchedObservableCollection<T>(collection, dispatcher, disposeToken, syncDisposeParentCollection);
        }
    }
}
