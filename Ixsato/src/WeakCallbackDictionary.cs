/*
 * Keeps a list of delegates for each key, held only through weak references, so the dictionary
 * does not keep a handler alive. A delegate that is held nowhere else may be collected and then
 * silently dropped. Reading a key combines every live delegate into one multicast delegate and
 * prunes the dead references. One lock object guards the dictionary and each list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato
{
   internal class WeakCallbackDictionary<TKey, TDelegate> where TDelegate : Delegate
   {
      private Dictionary<TKey, List<WeakReference<TDelegate>>> _handlers = new Dictionary<TKey,List<WeakReference<TDelegate>>>();
      private object _syncLock = new object();
      
      /// <summary>
      /// The getter gives null for an unknown key or when every handler has been collected. The
      /// setter adds rather than replaces, and it discards the removal token.
      /// </summary>
      public TDelegate this[TKey key]
      {
         get
         {
            TDelegate result;
            this.TryGetCallback(key, out result);
            return result;
         }
         set
         {
            this.AddHandler(key, value);
         }
      }

      public IDisposable AddHandler(TKey key, TDelegate handler)
      {
         var weakcallback = new WeakReference<TDelegate>(handler);

         lock (this._syncLock)
         {
            List<WeakReference<TDelegate>> handlers;
            if (!this._handlers.TryGetValue(key, out handlers))
               this._handlers.Add(key, handlers = new List<WeakReference<TDelegate>>());

            handlers.Add(weakcallback);
         }

         // The lambda captures this exact WeakReference, so disposing removes only this
         // registration even if the same delegate was added twice.
         return new DisposableAction(() => this._removeCallback(key, weakcallback));
      }

      private void _removeCallback(TKey key, WeakReference<TDelegate> callback)
      {
         lock (this._syncLock)
         {
            List<WeakReference<TDelegate>> handlers;
            if (this._handlers.TryGetValue(key, out handlers))
            {
               if (handlers.Contains(callback))
                  handlers.Remove(callback);

               // Emptied lists are dropped, so TryGetCallback reports false for the key again.
               if (!handlers.Any())
                  this._handlers.Remove(key);
            }
         }
      }

      public void ClearHandlers(TKey key)
      {
         lock (this._syncLock)
         {
            if (this._handlers.ContainsKey(key))
               this._handlers.Remove(key);
         }
      }

      public void ClearHandlers()
      {
         lock (this._syncLock)
         {
            this._handlers.Clear();
         }
      }
      
      public bool TryGetCallback(TKey key, out TDelegate callback)
      {
         lock (this._syncLock)
         {
            callback = null;

            List<WeakReference<TDelegate>> handlers;
            if (this._handlers.TryGetValue(key, out handlers))
            { 
               // This runs inside the lock because _createCallback prunes the shared list. It
               // returns true even when every reference is dead and the callback is null.
               callback = _createCallback(handlers);
               return true;
            }
            else
            {
               return false;
            }
         }
      }

      private TDelegate _createCallback(List<WeakReference<TDelegate>> weakReferences)
      {
         TDelegate callback = null;

         var deleted = new List<WeakReference<TDelegate>>();

         foreach (var weakReference in weakReferences)
         {
            TDelegate target;

            if (weakReference.TryGetTarget(out target))
            {
               // Combine with a null first argument returns the target, so the first live handler
               // starts the chain; invocation order follows registration order.
               callback = (TDelegate)Delegate.Combine(callback, target);
            }
            else
            {
               deleted.Add(weakReference);
            }
         }

         // Dead references are removed after the loop, because removing them during the foreach
         // would throw.
         deleted.ForEach((weak) => weakReferences.Remove(weak));

         return callback;
      }

      /// <summary>
      /// Reads the combined callback, then removes the key in a separate locked step.
      /// </summary>
      public bool TryPopCallback(TKey key, out TDelegate callback)
      {
         if (this.TryGetCallback(key, out callback))
         {
            this.ClearHandlers(key);
            return true;
         }
         else
         {
            return false;
         }
      }
   }
}
