/*
 * Wraps a pair of actions as an IDisposable scope. Begin runs the optional start action and
 * returns the same object for a using block. Dispose runs the end action, and the IsDisposed flag
 * makes repeated calls do nothing.
 */
using System;

namespace Ixsato
{
   public class DisposableAction : IDisposable
   {
      private readonly Action _begin;
      private readonly Action _dispose;
      private readonly bool _disposeOnFinalize;

      public static DisposableAction Empty { get; } = new DisposableAction(() => { });

      public bool IsDisposed { get; private set; }

      public DisposableAction(Action dispose, bool disposeOnFinalize = false) : this(null, dispose, disposeOnFinalize)
      {

      }

      public DisposableAction(Action action, Action dispose, bool disposeOnFinalize = false)
      {
         this._begin = action;
         this._dispose = dispose;
         this._disposeOnFinalize = disposeOnFinalize;
      }

      public IDisposable Begin()
      {
         _begin?.Invoke();
         return this;
      }

      public void Dispose()
      {
         if (!IsDisposed)
         {
            _dispose?.Invoke();
            IsDisposed = true;
         }
      }

      /// <summary>
      /// The finalizer disposes only when that was requested at construction; otherwise an
      /// undisposed instance never runs its end action.
      /// </summary>
      ~DisposableAction()
      {
         if (_disposeOnFinalize)
         {
            this.Dispose();
         }
      }
   }
}
