using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Ixsato.Core.Extensions;

public static class ExceptionExtension
{
    /// <summary>
    /// Affiche l'exception selon le debug utilisé
    /// </summary>
    /// <param name="zoneMessage">Nom de la méthode dans laquelle l'exception a été reportée</param>
    [DebuggerStepThrough]
    public static void Display(this Exception ex, [CallerMemberName] string zoneMessage = null)
    {
        Trace.WriteLine(ex.Message);

        if (zoneMessage != null)
            Trace.WriteLine(zoneMessage);

        if (ex.InnerException != null)
            Trace.WriteLine(ex.InnerException.Message);

        // Inner exceptions of an aggregate are displayed recursively, each with its own member
        // name.
        if (ex is AggregateException aggregateEx)
        {
            foreach (Exception exception in aggregateEx.InnerExceptions ?? Enumerable.Empty<Exception>())
                Display(exception);
        }
    }
}
