/*
 * Starts a dedicated thread that runs a dispatcher loop and hands that dispatcher back, in an STA
 * or an MTA flavour. Both copy the caller's culture, so work queued to the new thread formats text
 * the same way.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows.Threading;

namespace Ixsato.Core.Helpers
{
    public static class DispatcherHelper
    {
        public static Dispatcher CreateSTADispatcher()
        {
            Dispatcher dispatcher = null;

            var mre = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                try
                {
                    dispatcher = Dispatcher.CurrentDispatcher;

                    // Signalled only after the dispatcher is captured, so the value the caller
                    // returns has been assigned; Run then blocks this thread until the dispatcher
                    // shuts down.
                    mre.Set();

                    Dispatcher.Run();
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }) { CurrentCulture = Thread.CurrentThread.CurrentCulture, CurrentUICulture = Thread.CurrentThread.CurrentUICulture };

            // Apartment state must be set before Start; the thread is a foreground thread, so it
            // keeps the process alive while its loop runs.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            mre.WaitOne();
            return dispatcher;
        }

        public static Dispatcher CreateMTADispatcher()
        {
            Dispatcher dispatcher = null;

            var mre = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                try
                {
                    dispatcher = Dispatcher.CurrentDispatcher;

                    mre.Set();

                    Dispatcher.Run();
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                }
            }) { CurrentCulture = Thread.CurrentThread.CurrentCulture, CurrentUICulture = Thread.CurrentThread.CurrentUICulture };

            thread.SetApartmentState(ApartmentState.MTA);
            thread.Start();

            mre.WaitOne();
            return dispatcher;
        }
    }
}
