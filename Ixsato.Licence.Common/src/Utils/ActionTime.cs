/*
 * Runs an action once on a thread-pool timer, either after a delay or as soon as possible, without
 * blocking the caller. Each timer stays in a static list until its callback has run the action,
 * disposed the timer and removed it. Holding it in the list keeps an otherwise unreferenced timer
 * from being garbage-collected before it fires.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Utils;

public static class ActionTime
{
    /// <summary>
    /// Access is guarded by lockobj because callbacks remove entries on thread-pool threads while
    /// callers add entries.
    /// </summary>
    private static volatile List<Timer> _timers = new List<Timer>();
    private static object lockobj = new object();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Call(Action action, TimeSpan timeSpanDelay)
    {
        Timer timer = null;
        Action<object> callback = state =>
        {
            // If the action throws, the disposal and removal after it do not run, and the timer
            // stays in the list.
            action();
            timer.Dispose();
            lock (lockobj)
            {
                _timers.Remove(timer);
            }
        };
        // A period of InfiniteTimeSpan makes the timer fire only once.
        timer = new Timer(callback.Invoke, null, timeSpanDelay, Timeout.InfiniteTimeSpan);
        lock (lockobj)
        {
            _timers.Add(timer);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Call(Action action, int millisecondsDelay)
    {
        Timer timer = null;
        Action<object> ac = state =>
        {
            action();
            timer.Dispose();
            lock (lockobj)
            {
                _timers.Remove(timer);
            }
        };
        timer = new Timer(ac.Invoke, null, millisecondsDelay, Timeout.Infinite);
        lock (lockobj)
        {
            _timers.Add(timer);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Call(Action action)
    {
        Timer timer = null;
        Action<object> ac = state =>
        {
            action();
            timer.Dispose();
            lock (lockobj)
            {
                _timers.Remove(timer);
            }
        };
        // The timer starts unarmed; a due time of 0 set once it is assigned queues the action on
        // the thread pool at once, so it runs asynchronously to the caller.
        timer = new Timer(ac.Invoke, null, Timeout.Infinite, Timeout.Infinite);
        lock (lockobj)
        {
            _timers.Add(timer);
        }
        timer.Change(0, Timeout.Infinite);
    }
}
