/*
 * Loads a XAML resource from this library's own assembly into an existing object, turning a
 * relative path into a component pack URI for Application.LoadComponent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;

#nullable disable
namespace Ixsato.Licence.UI.WPF
{
  public class Utility
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadXaml(object obj, string location)
    {
      Uri resourceLocator = new Uri(location, UriKind.Relative);
      Application.LoadComponent(obj, new Uri("/Ixsato.Licence.UI.WPF;component/" + resourceLocator.ToString(), UriKind.Relative));
    }
  }
}
