using Ixsato.Core.Extensions;
using System;
using System.Threading;

namespace Ixsato.Core.Helpers;

public static class ThreadHelper
{
    /// <summary>
    /// Appelle une action sur un nouveau thread en mode STA
    /// </summary>
    /// <param name="action">Action à exécuter sur le nouveau thread</param>
    public static void RunInSTAThread(Action action)
    {
        // The thread is foreground and not joined, so the caller returns at once and the process
        // stays alive until the action ends.
        var thread = new Thread(() => action());
        // The apartment state must be set before Start; many COM and clipboard APIs require STA.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    /// <summary>
    /// Appelle une action sur un nouveau thread en mode MTA
    /// </summary>
    /// <param name="action">Action à exécuter sur le nouveau thread</param>
    public static void RunInMTAThread(Action action)
    {
        // Apartment state must be set before Start.
        var thread = new Thread(() => action());
        thread.SetApartmentState(ApartmentState.MTA);
        thread.Start();
    }
}
