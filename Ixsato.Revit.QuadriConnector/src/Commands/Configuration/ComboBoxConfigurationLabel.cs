/*
 * Ribbon label whose text comes from the localized resource string for the configuration combo
 * box.
 */
using Ixsato.Revit.UI.Ribbon;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  public class ComboBoxConfigurationLabel : RevitLabel
  {
    protected override void OnInitialized()
    {
      Text = Ixsato.Revit.QuadriConnector.Core.Resources.ComboBoxConfigurationLabel_Text;
    }
  }
}
