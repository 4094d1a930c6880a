using Ixsato.Core.Step;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
  static class QuadriExportStepGenerator
  {
    public static RunableStepCollection<ExportStateStep> Generate()
    {
      // Callers receive null rather than an empty collection.
      return null;
    }
  }
}
