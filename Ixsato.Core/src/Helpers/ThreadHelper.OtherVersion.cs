/*
 * Starts an unjoined foreground thread in the requested apartment for an action; an exception
 * thrown by the action is not caught here.
 */
using System;
using System.Threading;

namespace Ixsato.Core.Helpers
{
    public static class ThreadHelper
    {
        public static void RunInSTAThread(Action action)
        {
            var thread = new Thread(() => action()); thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void RunInMTAThread(Action action)
        {
            var thread = new Thread(() => action()); thread.SetApartmentState(ApartmentState.MTA);
            thread.Start();
        }
    }
}
