/*
 * Static entry points that show WindowLicenceDialog modally. Every overload builds the dialog from
 * a licence manager and optional LicenceDialogOptions. Some overloads also give it an owner,
 * either a WPF Window or a native window handle. Each one then blocks in ShowDialog until the
 * dialog closes and disposes the dialog on leaving the using block. Overloads without options pass
 * null through, so the dialog applies its built-in defaults.
 */
using Ixsato.Licence.Common.Licence;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Interop;

#nullable disable
namespace Ixsato.Licence.UI.WPF.Windows
{
  public static class WindowLicenceBox
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Show(ILicenceManager licenceManager)
    {
      using (WindowLicenceDialog windowLicenceDialog = new WindowLicenceDialog(licenceManager))
      {
        windowLicenceDialog.ShowDialog();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Show(ILicenceManager licenceManager, LicenceDialogOptions dialogOptions)
    {
      using (WindowLicenceDialog windowLicenceDialog = new WindowLicenceDialog(licenceManager, dialogOptions))
      {
        windowLicenceDialog.ShowDialog();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Show(ILicenceManager licenceManager, System.Windows.Window owner)
    {
      using (WindowLicenceDialog windowLicenceDialog = new WindowLicenceDialog(licenceManager))
      {
        // The owner has to be set before ShowDialog, because that call blocks until the dialog
        // closes.
        windowLicenceDialog.Owner = owner;
        windowLicenceDialog.ShowDialog();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Show(
      ILicenceManager licenceManager,
      System.Windows.Window owner,
      LicenceDialogOptions dialogOptions)
    {
      using (WindowLicenceDialog windowLicenceDialog = new WindowLicenceDialog(licenceManager, dialogOptions))
      {
        windowLicenceDialog.Owner = owner;
        windowLicenceDialog.ShowDialog();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Show(ILicenceManager licenceManager, IntPtr ownerPtr)
    {
      using (WindowLicenceDialog windowLicenceDialog = new WindowLicenceDialog(licenceManager))
      {
        // WindowInteropHelper lets a Win32 handle act as owner, which suits hosts whose main
        // window is not a WPF Window; like the WPF owner, it must be set before ShowDialog.
        new WindowInteropHelper((System.Windows.Window) windowLicenceDialog).Owner = ownerPtr;
        windowLicenceDialog.ShowDialog();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Show(
      ILicenceManager licenceManager,
      IntPtr ownerPtr,
      LicenceDialogOptions dialogOptions)
    {
      using (WindowLicenceDialog windowLicenceDialog = new WindowLicenceDialog(licenceManager, dialogOptions))
      {
        new WindowInteropHelper((System.Windows.Window) windowLicenceDialog).Owner = ownerPtr;
        windowLicenceDialog.ShowDialog();
      }
    }
  }
}
