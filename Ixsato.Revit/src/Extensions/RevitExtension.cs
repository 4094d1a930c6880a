using System.Diagnostics;
using UIFramework;

namespace Ixsato.Revit.Extensions;
/// <summary>
/// A static class with helpers for the Revit application.
/// </summary>
public static class RevitExtension
{
  /// <summary>
  /// Get the IntPtr of the Revit window.
  /// </summary>
  /// <returns>The handle.</returns>
  public static IntPtr GetRevitWindowIntPtr()
  {
    // This reads the main window handle of the current process, which is the host application when
    // running as an add-in.
    return Process.GetCurrentProcess().MainWindowHandle;
  }

  /// <summary>
  /// Get the IntPtr of the Revit window.
  /// </summary>
  /// <param name="application"></param>
  /// <returns>The handle.</returns>
  public static IntPtr GetRevitWindowIntPtr(this Autodesk.Revit.ApplicationServices.Application application)
  {
    // The application argument is not used; this gives the same result as the overload without
    // parameters.
    return Process.GetCurrentProcess().MainWindowHandle;
  }

  /// <summary>
  /// Returns the main Revit application window.
  /// </summary>
  /// <returns>The Revit Mainwindow.</returns>
  public static MainWindow MainWindow()
  {
    // This reaches the host's main window through UIFramework rather than through the public API.
    return UIFramework.MainWindow.getMainWnd();
  }

  /// <summary>
  /// Returns the WPF window shown in the given window handle.
  /// </summary>
  /// <param name="handle">The window handle.</param>
  /// <returns>The window, or null when the handle holds no WPF window.</returns>
  public static System.Windows.Window GetWindowFromHandle(this IntPtr handle)
  {
    return System.Windows.Interop.HwndSource.FromHwnd(handle)?.RootVisual as System.Windows.Window;
  }
}
