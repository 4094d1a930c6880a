using Ixsato.Core.Step;
using Ixsato.Revit.QuadriConnector.Core.Import.Steps;
using System.Windows.Threading;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
  static class QuadriImportStepGenerator
  {
    /// <summary>
    /// The import steps in their order: connect, read the tasks' features, convert them at the level of detail, add
    /// them to the document, disconnect (which also runs after a failure).
    /// </summary>
    public static RunableStepCollection<ImportStateStep> Generate()
    {
      RunableStepCollection<ImportStateStep> stepCollection = new RunableStepCollection<ImportStateStep>();

      stepCollection.Add(new ConnectNovapointStep());
      stepCollection.Add(new GenerateGeometryFeatureStep());
      stepCollection.Add(new ConvertGeometryFeaureStep());
      stepCollection.Add(new AddGeometryToRevitStep(Resources.AddGeometryToRevitStep_Name));
      stepCollection.Add(new DisconnectNovapointStep());

      return stepCollection;
    }
  }
}
