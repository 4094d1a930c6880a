using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Ixsato.Licence.Common.Utils;

/// <summary>
/// Extension methods for <see cref="FileInfo"/>.
/// </summary>
public static class FileInfoExtension
{
    /// <summary>
    /// Opens changes a file.
    /// </summary>
    /// <remarks>
    /// A writer can set locks ReadWrite and Delete.
    /// A reader can set locks Read or none.
    /// </remarks>
    /// <param name="fileInfo">FileInfo.</param>
    /// <param name="mode">Filemode.</param>
    /// <param name="timeOut">Waittime until timeout.</param>
    /// <returns>FileStream.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Task<FileStream> Open(this FileInfo fileInfo, FileMode mode, TimeSpan timeOut)
    {
        // FileShare.None means the open only succeeds when no other handle is open on the file,
        // and it blocks all others while held.
        return fileInfo.Open(mode, FileAccess.ReadWrite, FileShare.None, timeOut);
    }

    /// <summary>
    /// Opens changes a file.
    /// </summary>
    /// <remarks>
    /// A writer can set locks ReadWrite and Delete.
    /// A reader can set locks Read or none.
    /// </remarks>
    /// <param name="fileInfo">FileInfo.</param>
    /// <param name="mode">FileMode.</param>
    /// <param name="access">FileAccess.</param>
    /// <param name="timeOut">Waittime until timeout.</param>
    /// <returns>FileStream.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Task<FileStream> Open(this FileInfo fileInfo, FileMode mode, FileAccess access, TimeSpan timeOut)
    {
        return fileInfo.Open(mode, access, FileShare.None, timeOut);
    }

    /// <summary>
    /// Opens changes a file.
    /// </summary>
    /// <remarks>
    /// A writer can set locks ReadWrite and Delete.
    /// A reader can set locks Read or none.
    /// </remarks>
    /// <param name="fileInfo">FileInfo.</param>
    /// <param name="mode">FileMode.</param>
    /// <param name="access">FileAccess.</param>
    /// <param name="share">FileShare.</param>
    /// <param name="timeOut">Waittime until timeout.</param>
    /// <returns>FileStream.</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static async Task<FileStream> Open(this FileInfo fileInfo, FileMode mode, FileAccess access, FileShare share, TimeSpan timeOut)
    {
        // Pause in milliseconds between attempts, and also the minimum total wait when timeOut is
        // shorter.
        int waitDelay = 25;

        // Example: timeOut of 300 seconds gives a 300000 ms deadline; a timeOut of 0 still allows
        // 25 ms.
        Task delayTimeOut = Task.Delay((int)Math.Max(timeOut.TotalMilliseconds, waitDelay));
        bool lck = false;
        // The deadline task stays WaitingForActivation until its delay ends, so the loop stops
        // once the wait is over.
        while (!lck && delayTimeOut.Status == TaskStatus.WaitingForActivation)
        {
            try
            {
                // The first open that succeeds is returned; the caller owns and must dispose the
                // stream.
                return new FileStream(fileInfo.FullName, mode, access, share);
            }
            catch (Exception)
            {
                // Any failure, including a missing file or denied access, is swallowed and retried
                // until the deadline.
                ;
            }
            await Task.Delay(waitDelay);
        }
        // Thrown when every attempt failed before the deadline.
        throw new InvalidOperationException("Datei kann nicht zuförlässig geöffnet werden.");
    }
}
