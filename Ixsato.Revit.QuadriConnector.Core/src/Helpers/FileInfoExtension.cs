/*
 * Grants or denies a Windows account or group rights on a file or directory by adding one access
 * rule to its existing access control list. Each overload reads the current access section, adds
 * the rule and writes the whole list back, so rules already present are kept. The WellKnownSidType
 * overloads build the identifier themselves, while the others take a ready SecurityIdentifier. By
 * default the rule allows full control.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Ixsato.Revit.QuadriConnector.Core.Helpers;

public static class FileInfoExtension
{
  #region Public methods

  public static void SetAccess(this FileInfo fileInfo, WellKnownSidType Sid, FileSystemRights rights = FileSystemRights.FullControl, AccessControlType controlType = AccessControlType.Allow)
  {
    // Passing null as the domain works only for well-known identifiers that need no domain.
    // Domain-relative types make this constructor throw.
    var identity = new SecurityIdentifier(Sid, null);
    var accessRule = new FileSystemAccessRule(identity, rights, controlType);
    // Only the Access section is read, so writing it back leaves owner and audit settings as they
    // are.
    var fileSecurity = fileInfo.GetAccessControl(AccessControlSections.Access);
    fileSecurity.AddAccessRule(accessRule);
    // Nothing changes on disk until this call. Up to here the new rule exists only in the
    // in-memory security object.
    fileInfo.SetAccessControl(fileSecurity);
  }

  public static void SetAccess(this FileInfo fileInfo, SecurityIdentifier Sid, FileSystemRights rights = FileSystemRights.FullControl, AccessControlType controlType = AccessControlType.Allow)
  {
    var accessRule = new FileSystemAccessRule(Sid, rights, controlType);
    var fileSecurity = fileInfo.GetAccessControl(AccessControlSections.Access);
    fileSecurity.AddAccessRule(accessRule);
    fileInfo.SetAccessControl(fileSecurity);
  }

  public static void SetAccess(this DirectoryInfo directoryInfo, WellKnownSidType Sid, FileSystemRights rights = FileSystemRights.FullControl, AccessControlType controlType = AccessControlType.Allow)
  {
    // Same steps as the file overload above, applied to a directory's access control list instead
    // of a file's.
    var identity = new SecurityIdentifier(Sid, null);
    var accessRule = new FileSystemAccessRule(identity, rights, controlType);
    var directorySecurity = directoryInfo.GetAccessControl(AccessControlSections.Access);
    directorySecurity.AddAccessRule(accessRule);
    directoryInfo.SetAccessControl(directorySecurity);
  }

  public static void SetAccess(this DirectoryInfo directoryInfo, SecurityIdentifier Sid, FileSystemRights rights = FileSystemRights.FullControl, AccessControlType controlType = AccessControlType.Allow)
  {
    var accessRule = new FileSystemAccessRule(Sid, rights, controlType);
    var directorySecurity = directoryInfo.GetAccessControl(AccessControlSections.Access);
    directorySecurity.AddAccessRule(accessRule);
    directoryInfo.SetAccessControl(directorySecurity);
  }
  #endregion
}
