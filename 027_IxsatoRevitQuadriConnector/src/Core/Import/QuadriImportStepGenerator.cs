using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector.Import;
using Ixsato.Revit.QuadriConnector.Core.Import.Steps;
using System.Windows.Threading;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
  static class QuadriImportStepGenerator
  {
    /// <summary>
    /// Each step receives its successor in its constructor, so the chain is built from the last
    /// step back to the first.
    /// </summary>
    public static RunableStepCollection<ImportStateStep> Generate()
    {
      RunableStepCollection<ImportStateStep> stepCollection = new RunableStepCollection<ImportStateStep>();
      
      ImportStateStep resultStep;
      
      // This step ends the chain. It is added first so that FirstStep refers to it when the next
      // step is built.
      resultStep = new GetIPNConfigStep(nextStep: null);
      stepCollection.AddStep(resultStep);

      // Runs after the import and hands on to the step registered first.
      resultStep = new ConfigurationExeStep("Import", stepCollection.FirstStep);

      resultStep = new ImportWithProgressBarStep(resultStep);
      
      resultStep = new ConstraintStep(resultStep);

      resultStep = new ImportZipStateStep(resultStep);

      resultStep = new BrowseSourceFolderStep(resultStep);

      // Browse is the entry step. It runs before unzip, constraints, import, configuration and the
      // configuration lookup, in that order.
      stepCollection.AddStep(resultStep);

      return stepCollection;
    }
  }
}
