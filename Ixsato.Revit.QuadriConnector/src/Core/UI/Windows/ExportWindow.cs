using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

using Cyvovo.Novapoint.NDAPI;
using Ixsato.Core;
using Ixsato.Quadri.TaskConnector.Helpers;
using Ixsato.Quadri.TaskConnector.Wrapper;
using Ixsato.Revit.QuadriConnector.Core.Export;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ExportWindow;
using Ixsato.Revit.Services;
using Ixsato.UI.WPF.Commands;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Windows
{
  /// <summary>
  /// The export window: its context holds the active document, the selected models configuration (else the first), the Quadri task picked
  /// in the window and whether the task's features are deleted first; Export runs the export steps
  /// (QuadriExportStepGenerator) on that task, the active view being the definition zone.
  /// </summary>
  public class ExportWindow : Ixsato.UI.WPF.Windows.Window
  {
    public ExportWindow(CommandStateVM commandState)
    {
      CommandState = commandState;
      var document = ServiceManager.GetService<IRevitApplicationService>().ActiveUIDocument.Document;
      var service = document.ModelsConfigurationService();
      ExportContext = new ExportContext(document)
      {
        // The selected configuration, else the first.
        ModelsConfigurationData = service.SelectedConfiguration ?? service.ConfigurationCollection.FirstOrDefault(),
        DeleteAllElements = true
      };
      Title = Core.Resources.ExportCommand_Text;
      DataContext = ExportContext;
      // The page of the export: the Quadri task to export into (the general design tasks), and the export button.
      var tasks = new ComboBox { DisplayMemberPath = "Parent.Name" };
      tasks.SelectionChanged += (s, e) => ExportContext.SelectedQuadriTasks = tasks.SelectedItem is TaskWrapper task ? new List<TaskWrapper> { task } : new List<TaskWrapper>();
      Loaded += (s, e) =>
      {
        if (QuadriConnectionHelper.TryConnectToQuadri())
          tasks.ItemsSource = _flatten(TaskWrapper.CreateFromTaskCategory(DCM_NDAPI.TaskCategories.TASKCATEGORY_GENERAL_DESIGN)).ToList();
      };
      var panel = new StackPanel();
      panel.Children.Add(tasks);
      panel.Children.Add(new Button { Content = Core.Resources.ExportCommand_Text, Command = new ActionCommand(Export, () => !ExportContext.IsRunning && tasks.SelectedItem != null && ExportContext.ModelsConfigurationData != null) });
      Content = panel;
    }

    private static IEnumerable<TaskWrapper> _flatten(TaskWrapper task) => new[] { task }.Concat(task.ChildTaskWrapper.SelectMany(_flatten));

    public CommandStateVM CommandState { get; }

    public ExportContext ExportContext { get; }

    private async void Export()
    {
      var state = new ExportStateStep(Dispatcher, ExportContext.ModelsConfigurationData, ExportContext.SelectedQuadriTasks.FirstOrDefault()?.Parent,
        new[] { ExportContext.Document.ActiveView.Id })
      {
        DeleteAllElements = ExportContext.DeleteAllElements
      };
      ExportContext.IsRunning = true;
      try
      {
        await QuadriExportStepGenerator.Generate().RunStepAsync(state);
      }
      finally
      {
        ExportContext.IsRunning = false;
        ExportContext.HasFailed = state.IsFaulted;
        CommandState.CommandState = state.IsFaulted ? Ixsato.Core.CommandState.Aborted : Ixsato.Core.CommandState.Completed;
      }
    }
  }
}
