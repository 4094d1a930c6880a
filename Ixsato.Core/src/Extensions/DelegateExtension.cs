using System;
using System.Diagnostics;

namespace Ixsato.Core.Extensions;

public static class DelegateExtension
{
    /// <summary>
    /// Appelle une action avec gestion des exceptions lors de l'exécution
    /// </summary>
    /// <typeparam name="T">Type du delegate appelant</typeparam>
    /// <param name="source">Source appelante</param>
    /// <param name="raiseCalback">action souhaitée</param>
    public static void SafeInvoke<T>(this T source, Action<T> raiseCalback) where T : Delegate
    {
        // Each subscriber runs separately, so one throwing handler does not stop the others.
        foreach (Delegate invokeMember in source.GetInvocationList())
        {
            try
            {
                // => In case exception occurs in handling the event an invokeMember delegate the exception will throw in the raising code; which one should protect/contain exceptions.
                raiseCalback(invokeMember as T);
            }
            catch (Exception e)
            {
                // => Make trace/log and pop the exception out
                Trace.WriteLine(e);
            }
        }
    }

    /// <summary>
    /// Appelle une action avec gestion des exceptions accumulées lors de l'exécution
    /// </summary>
    /// <typeparam name="T">Type du delegate appelant</typeparam>
    /// <param name="source">Source appelante</param>
    /// <param name="raiseCalback">action souhaitée</param>
    /// <param name="exceptionCalback">action à réaliser sur une exception</param>
    public static void SafeInvoke<T>(this T source, Action<T> raiseCalback, Action<Exception> exceptionCalback) where T : Delegate
    {
        foreach (Delegate invokeMember in source.GetInvocationList())
        {
            try
            {
                // => In case exception occurs in handling the event an invokeMember delegate the exception will throw in the raising code; which one should protect/contain exceptions.
                raiseCalback(invokeMember as T);
            }
            catch (Exception e)
            {
                // Each failure is passed on right away; an exception thrown by exceptionCalback
                // itself stops the remaining handlers.
                exceptionCalback(e);
            }
        }
    }

    /// <summary>
    /// Calls <see cref="SafeInvoke{T}(T, Action{T})"/> when there is a subscriber; a null handler list does nothing.
    /// </summary>
    public static void RaiseSafe<T>(this T? source, Action<T> raiseCalback) where T : Delegate
    {
        source?.SafeInvoke(raiseCalback);
    }
}
