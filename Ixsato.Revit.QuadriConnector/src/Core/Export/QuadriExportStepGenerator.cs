using Ixsato.Core.Step;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
  static class QuadriExportStepGenerator
  {
    /// <summary>
    /// The export steps in their order: connect, start the task's session, generate the geometry features, give them
    /// their parameters, write them to the task, disconnect (which also runs after a failure).
    /// </summary>
    public static RunableStepCollection<ExportStateStep> Generate()
    {
      var stepCollection = new RunableStepCollection<ExportStateStep>();

      stepCollection.Add(new ConnectQuadriStep());
      stepCollection.Add(new InitializeQuadriStep(Resources.InitializeQuadriStep_Name));
      stepCollection.Add(new GenerateGeometryFeatureStep(Resources.GenerateGeometryFeatureStep_Name));
      stepCollection.Add(new GenerateParameterFeatureStep(Resources.GenerateParameterFeatureStep_Name));
      stepCollection.Add(new FinalizeQuadriStep());
      stepCollection.Add(new DisconnectQuadriStep());

      return stepCollection;
    }
  }
}
