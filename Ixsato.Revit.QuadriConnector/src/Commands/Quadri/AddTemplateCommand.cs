/*
 * Ribbon command that registers the connector's task template from the Template folder beside the
 * add-in assembly. The folder path is built from the directory of the assembly's location, so the
 * template must be deployed next to the DLL. The command succeeds or fails according to the
 * helper's boolean result.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace Ixsato.Revit.QuadriConnector.Commands.Quadri
{
  using Extensions;
  using Ixsato.Revit.UI.Ribbon;
  using Ixsato.Revit.QuadriConnector.Core.Revit;
  using Ixsato.Revit.QuadriConnector.Core.Services;
  using Ixsato.Revit.QuadriConnector.Core.SharedParameter;
  using System.Windows.Controls;
  using System.Windows;
  using Autodesk.Revit.UI.Selection;
  using Revit.QuadriConnector.Core.Extensions;

  [Transaction(TransactionMode.Manual)]
  public class AddTemplateCommand : RevitPushButton
  {
    protected override void OnInitialized()
    {
      RibbonCommandText = Ixsato.Revit.QuadriConnector.Core.Resources.AddTemplateCommand_Text;
      RibbonImages.SetPlaceholder(this);
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      // Registers the connector's general design task template, shipped in the add-in's Template folder.
      return Ixsato.Quadri.TaskConnector.Helpers.QuadriTemplateHelper.TryRegisterConnectorTemplate(
        System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(AddTemplateCommand).Assembly.Location), "Template"))
        ? Result.Succeeded
        : Result.Failed;
    }

    /// <summary>
    /// Registering the template uses neither a document nor a selection, so the command is always
    /// offered.
    /// </summary>
    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      return true;
    }

    private void _TemplatePick_IsEnabledChanged()
    {
      return;
    }
  }
}
