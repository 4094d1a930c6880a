/*
 * Stores values for each key, held only through weak references, so the collection never keeps
 * them alive. Add returns a DisposableAction that removes that one entry and drops the key once
 * its list is empty. Lookups return a lazy sequence that yields the values still alive and prunes
 * the dead ones afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato
{
   internal class WeakValueCollection<TKey, TValue> where TValue : class
   {
      private Dictionary<TKey, List<WeakReference<TValue>>> _values = new Dictionary<TKey, List<WeakReference<TValue>>>();

      private object _syncLock = new object();

      /// <summary>
      /// An unknown key gives an empty sequence, not null.
      /// </summary>
      public IEnumerable<TValue> this[TKey key]
      {
         get
         {
            IEnumerable<TValue> result;
            this.TryGetValue(key, out result);
            return result;
         }
      }

      public IDisposable Add(TKey key, TValue value)
      {
         var weakValue = new WeakReference<TValue>(value);

         lock (this._syncLock)
         {
            List<WeakReference<TValue>> values;
            if (!this._values.TryGetValue(key, out values))
               this._values.Add(key, values = new List<WeakReference<TValue>>());

            values.Add(weakValue);
         }

         return new DisposableAction(() => this._removeWeakValue(key, weakValue));
      }

      /// <summary>
      /// Matching is by the specific WeakReference instance, so only this registration is removed.
      /// </summary>
      private void _removeWeakValue(TKey key, WeakReference<TValue> weakValue)
      {
         lock (this._syncLock)
         {
            List<WeakReference<TValue>> values;
            if (this._values.TryGetValue(key, out values))
            {
               if (values.Contains(weakValue))
                  values.Remove(weakValue);

               if (!values.Any())
                  this._values.Remove(key);
            }
         }
      }

      public void Remove(TKey key)
      {
         lock (this._syncLock)
         {
            if (this._values.ContainsKey(key))
               this._values.Remove(key);
         }
      }

      public void Clear()
      {
         lock (this._syncLock)
         {
            this._values.Clear();
         }
      }
      
      public bool TryGetValue(TKey key, out IEnumerable<TValue> callbacks)
      {
         lock (this._syncLock)
         {
            List<WeakReference<TValue>> values;
            if (this._values.TryGetValue(key, out values))
            {
               // The sequence is lazy: nothing is read until it is enumerated, which happens after
               // this lock is released.
               callbacks = _enumerateValues(values);
               return true;
            }
            else
            {
               callbacks = Enumerable.Empty<TValue>();
               return false;
            }
         }
      }

      private IEnumerable<TValue> _enumerateValues(List<WeakReference<TValue>> references)
      {
         var deleted = new List<WeakReference<TValue>>();

         List<WeakReference<TValue>> snapshot;
         // The copy lets callers enumerate while other threads add or remove, since the yield loop
         // runs outside the lock.
         lock (this._syncLock)
         {
            snapshot = references.ToList();
         }

         foreach (var reference in snapshot)
         {
            TValue value;

            if (reference.TryGetTarget(out value))
            {
               yield return value;
            }
            else
            {
               deleted.Add(reference);
            }
         }

         // Pruning runs only if the caller enumerates to the end; an abandoned enumeration leaves
         // dead references in place.
         lock (this._syncLock)
         {
            deleted.ForEach((weak) => references.Remove(weak));
         }
      }
   }
}
