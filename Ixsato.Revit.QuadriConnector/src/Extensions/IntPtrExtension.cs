using System;
using System.Windows;
using System.Windows.Interop;

namespace Ixsato.Revit.QuadriConnector.Extensions
{
  public static class IntPtrExtension
  {
    /// <summary>
    /// The WPF window that owns the given window handle (Revit's main window handle), or a new window parented to it
    /// when the handle is not a WPF window.
    /// </summary>
    public static Window GetWindowFromHandle(this IntPtr handle)
    {
      if (HwndSource.FromHwnd(handle)?.RootVisual is Window window)
      {
        return window;
      }

      window = new Window();
      new WindowInteropHelper(window).Owner = handle;
      return window;
    }
  }
}
