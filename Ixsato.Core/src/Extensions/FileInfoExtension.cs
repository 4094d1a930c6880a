/*
 * Grants allow rights on files and directories, and probes whether a file can be opened with given
 * access and sharing, retrying with delays until it can or the attempts run out.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading.Tasks;

namespace Ixsato.Core.Extensions
{
    public static class FileInfoExtension
    {
        public static void SetAccess(this FileInfo fileInfo, WellKnownSidType sid, FileSystemRights rights = FileSystemRights.FullControl)
        {
            var fileSecurity = fileInfo.GetAccessControl();
            // The rule is added to the existing access list and written back, so earlier rules
            // stay; a null domain SID fits only well-known accounts that need no domain.
            fileSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(sid, null), rights, AccessControlType.Allow));
            fileInfo.SetAccessControl(fileSecurity);
        }

        public static void SetAccess(this FileInfo fileInfo, SecurityIdentifier sid, FileSystemRights rights = FileSystemRights.FullControl)
        {
            var fileSecurity = fileInfo.GetAccessControl();
            fileSecurity.AddAccessRule(new FileSystemAccessRule(sid, rights, AccessControlType.Allow));
            fileInfo.SetAccessControl(fileSecurity);
        }

        public static void SetAccess(this DirectoryInfo directoryInfo, WellKnownSidType sid, FileSystemRights rights = FileSystemRights.FullControl)
        {
            var fileSecurity = directoryInfo.GetAccessControl();
            // No inheritance flags are given, so the rule covers the directory itself and not its
            // contents.
            fileSecurity.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(sid, null), rights, AccessControlType.Allow));
            directoryInfo.SetAccessControl(fileSecurity);
        }

        public static void SetAccess(this DirectoryInfo directoryInfo, SecurityIdentifier sid, FileSystemRights rights = FileSystemRights.FullControl)
        {
            var fileSecurity = directoryInfo.GetAccessControl();
            fileSecurity.AddAccessRule(new FileSystemAccessRule(sid, rights, AccessControlType.Allow));
            directoryInfo.SetAccessControl(fileSecurity);
        }

        public static bool WaitRelease(this FileInfo file, int maxRetries = 15, int delayMillis = 1000, FileMode fileMode = FileMode.Open, FileAccess fileAccess = FileAccess.ReadWrite, FileShare fileShare = FileShare.None)
        {
            return file.WaitReleaseAsync(maxRetries, delayMillis, fileMode, fileAccess, fileShare).WaitSynchronously();
        }

        public static async Task<bool> WaitReleaseAsync(this FileInfo file, int maxRetries = 15, int delayMillis = 1000, FileMode fileMode = FileMode.Open, FileAccess fileAccess = FileAccess.ReadWrite, FileShare fileShare = FileShare.None)
        {
            // With the defaults this makes up to 15 attempts one second apart, about 15 seconds
            // before false; maxRetries of zero or less returns false without trying, and a delay
            // also follows the last failed attempt.
            for(var retry = 0; retry < maxRetries; retry++)
            {
                if(file.CanOpen(fileMode, fileAccess, fileShare))
                {
                    return true;
                }
                await Task.Delay(delayMillis);
            }
            return false;
        }

        public static bool CanOpen(this FileInfo fileInfo, FileMode fileMode = FileMode.Open, FileAccess fileAccess = FileAccess.ReadWrite, FileShare fileShare = FileShare.None)
        {
            try
            {
                // The handle is closed at once, but a fileMode such as Create or OpenOrCreate can
                // still create or truncate the file during the probe.
                using(File.Open(fileInfo.FullName, fileMode, fileAccess, fileShare)) return true;
            }
            catch
            {
                // Any failure, including a missing file, denied access or a sharing lock, reads as
                // not openable.
                return false;
            }
        }
    }
}
