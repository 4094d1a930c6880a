using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading.Tasks;
using Ixsato.Core.Helpers;

namespace Ixsato.Core.Extensions;

public static class FileInfoHelper
{
    #region SetAccess

    public static void SetAccess(this FileInfo fileInfo, WellKnownSidType sid, FileSystemRights rights = FileSystemRights.FullControl)
        => SetAccess(fileInfo, new SecurityIdentifier(sid, null), rights);

    public static void SetAccess(this FileInfo fileInfo, SecurityIdentifier sid, FileSystemRights rights = FileSystemRights.FullControl)
    {
        FileSecurity fileSecurity = fileInfo.GetAccessControl();
        // An allow rule is added without removing existing rules, so an explicit deny entry still
        // applies.
        fileSecurity.AddAccessRule(new FileSystemAccessRule(sid, rights, AccessControlType.Allow));
        fileInfo.SetAccessControl(fileSecurity);
    }

    public static void SetAccess(this DirectoryInfo directoryInfo, WellKnownSidType sid, FileSystemRights rights = FileSystemRights.FullControl)
        => SetAccess(directoryInfo, new SecurityIdentifier(sid, null), rights);

    public static void SetAccess(this DirectoryInfo directoryInfo, SecurityIdentifier sid, FileSystemRights rights = FileSystemRights.FullControl)
    {
        DirectorySecurity directorySecurity = directoryInfo.GetAccessControl();
        directorySecurity.AddAccessRule(new FileSystemAccessRule(sid, rights, AccessControlType.Allow));
        directoryInfo.SetAccessControl(directorySecurity);
    }
    #endregion

    #region System.IOExtensions

    public static bool WaitRelease(this FileInfo file, int maxRetries = 15, int delayMillis = 1000, FileMode fileMode = FileMode.Open, FileAccess fileAccess = FileAccess.ReadWrite, FileShare fileShare = FileShare.None)
        => TaskHelper.WaitSynchronously(() => WaitReleaseAsync(file, maxRetries, delayMillis, fileMode, fileAccess, fileShare));

    public static async Task<bool> WaitReleaseAsync(this FileInfo file, int maxRetries = 15, int delayMillis = 1000, FileMode fileMode = FileMode.Open, FileAccess fileAccess = FileAccess.ReadWrite, FileShare fileShare = FileShare.None)
    {
        // Zero or negative maxRetries returns false without trying to open the file.
        for (int i = 0; i < maxRetries; i++)
        {
            if (file.CanOpen(fileMode, fileAccess, fileShare))
                return true;

            await Task.Delay(delayMillis);
        }

        return false;
    }

    /// <summary>
    /// Determines whether a file can be opened with the specified <see cref="FileMode"/>, <see cref="FileAccess"/> and <see cref="FileShare"/>.
    /// </summary>
    /// <param name="fileInfo">The fileInfo on which this method can operate.</param>
    /// <param name="fileMode">Optional. The <see cref="FileMode"/> enumeration value that specifies whether a file is created if one does not exist, and determines whether the contents of existing files are retained or overwritten.</param>
    /// <param name="fileAccess">Optional. A <see cref="FileAccess"/> enumeration value that specifies the operations that can be performed on the file.</param>
    /// <param name="fileShare">Optional. The <see cref="FileShare"/> enumeration that specifies the type of access other FileStream objects have to this file.</param>
    /// <returns><code>true</code> if the file is closed and can be opened with the specified <see cref="FileMode"/>, <see cref="FileAccess"/> and <see cref="FileShare"/>; otherwise, <code>false</code>.</returns>
    /// <example>
    /// // Determine if data.xml is opened
    /// if (new FileInfo(@"C:\data.xml").CanOpen())
    /// {
    ///     // data.xml is closed, do something
    ///     // ...
    /// }
    /// 
    /// // Determine if data.xml can be read and written to
    /// if (new FileInfo(@"C:\data.xml").CanOpen(FileMode.Open, FileAccess.ReadWrite, FileShare.None))
    /// {
    ///     // data.xml is closed, ready to write
    ///     // ...
    /// }
    /// </example>
    public static bool CanOpen(this FileInfo fileInfo, FileMode fileMode = FileMode.Open, FileAccess fileAccess = FileAccess.ReadWrite, FileShare fileShare = FileShare.None)
    {
        try
        {
            // The stream is closed at once; with FileMode.Open a missing file also gives false.
            // With a creating mode the check can create the file.
            using (File.Open(fileInfo.FullName, fileMode, fileAccess, fileShare)) { }
            return true;
        }
        catch { }
        return false;
    }
    #endregion

}
