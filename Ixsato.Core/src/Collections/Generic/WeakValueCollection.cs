/*
 * Maps each key to a list of weak references, so this collection does not keep registered values
 * alive. Add returns a DisposableAction that removes that exact reference and drops the key once
 * its list is empty. Lookups return a lazy sequence of the values that are still alive. All
 * dictionary access in this class goes through _syncLock, and dead references are pruned only when
 * a lookup sequence is enumerated to the end.
 */
using Ixsato.Core.Helpers;
using Ixsato.Core.ObjectModels.Disposing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Core.Collections.Generic
{
    public class WeakValueCollection<TKey, TValue> where TValue : class
    {
        #region Fields

        private Dictionary<TKey, List<WeakReference<TValue>>> _values;
        private readonly object _syncLock = new object();

        #endregion Fields


        #region Methods

        #region Basic methods

        /// <summary>
        /// Each call wraps the value in a new WeakReference, so adding the same value twice lists
        /// it twice, and each returned IDisposable removes only its own entry.
        /// </summary>
        public IDisposable Add(TKey key, TValue value)
        {
            WeakReference<TValue> weakValue = new WeakReference<TValue>(value);
            lock (_syncLock)
            {
                if (!Values.TryGetValue(key, out List<WeakReference<TValue>> callbackReferences))
                {
                    Values.Add(key, callbackReferences = new List<WeakReference<TValue>>());
                }

                callbackReferences.Add(weakValue);
            }
            return new DisposableAction(() => _removeWeakValue(key, weakValue), false);
        }

        /// <summary>
        /// WeakReference compares by reference, so only the reference created by that Add matches.
        /// Does nothing when the key is already gone.
        /// </summary>
        private void _removeWeakValue(TKey key, WeakReference<TValue> weakValue)
        {
            lock (_syncLock)
            {
                if (Values.TryGetValue(key, out List<WeakReference<TValue>> callbackReferences))
                {
                    if (callbackReferences.Contains(weakValue))
                    {
                        callbackReferences.Remove(weakValue);
                    }
                    if (!callbackReferences.Any())
                    {
                        Values.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Drops every reference stored under the key; DisposableAction objects handed out earlier
        /// then find nothing to remove.
        /// </summary>
        public void Remove(TKey key)
        {
            lock (_syncLock)
            {
                if (Values.ContainsKey(key))
                {
                    Values.Remove(key);
                }
            }
        }

        public void Clear()
        {
            lock (_syncLock)
            {
                Values.Clear();
            }
        }

        /// <summary>
        /// Returns true with a lazy sequence when the key exists, even if none of its values are
        /// still alive, and false with an empty sequence otherwise. The lock here covers only the
        /// lookup, because the iterator body runs later.
        /// </summary>
        public bool TryGetValue(TKey key, out IEnumerable<TValue> callbacks)
        {
            lock (_syncLock)
            {
                if (Values.TryGetValue(key, out List<WeakReference<TValue>> callbackReferences))
                {
                    callbacks = _enumerateValues(callbackReferences);
                    return true;
                }

                callbacks = Enumerable.Empty<TValue>();
                return false;
            }
        }

        /// <summary>
        /// This iterator body runs on enumeration. It copies the list under the lock, yields the
        /// live targets, and removes dead references only after the loop completes. Stopping early,
        /// for example with First(), skips that cleanup.
        /// </summary>
        private IEnumerable<TValue> _enumerateValues(List<WeakReference<TValue>> references)
        {
            List<WeakReference<TValue>> snapshot;
            lock (_syncLock)
            {
                snapshot = references.ToList();
            }
            List<WeakReference<TValue>> deleted = new List<WeakReference<TValue>>();
            foreach (WeakReference<TValue> weak in snapshot)
            {
                if (weak.TryGetTarget(out TValue callback))
                {
                    yield return callback;
                }
                else
                {
                    deleted.Add(weak);
                }
            }
            lock (_syncLock)
            {
                deleted.ForEach(weak => references.Remove(weak));
            }
        }

        #endregion Basic methods

        #endregion Methods


        #region Properties

        /// <summary>
        /// Obtained through ObjectHelper.GetProperty with a factory for an empty dictionary.
        /// </summary>
        public Dictionary<TKey, List<WeakReference<TValue>>> Values
        {
            get
            {
                return ObjectHelper.GetProperty(ref _values, () => new Dictionary<TKey, List<WeakReference<TValue>>>());
            }
        }

        /// <summary>
        /// A missing key gives an empty sequence rather than an exception.
        /// </summary>
        public IEnumerable<TValue> this[TKey key]
        {
            get
            {
                IEnumerable<TValue> values;
                TryGetValue(key, out values);
                return values;
            }
        }

        #endregion Properties
    }
}
