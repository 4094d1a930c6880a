/*
 * Revit failure preprocessor that lets a transaction commit directly unless any failure message
 * has Error severity.
 */
using System.Linq;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.DB
{
  internal class WarningCatcher : IFailuresPreprocessor
  {
    public FailureProcessingResult PreprocessFailures(
      FailuresAccessor failuresAccessor)
    {
      // An empty message list or warnings only give ProceedWithCommit. Any error gives Continue,
      // which leaves the failures to Revit's normal handling.
      return failuresAccessor.GetFailureMessages().Any(message => message.GetSeverity() == FailureSeverity.Error)
        ? FailureProcessingResult.Continue
        : FailureProcessingResult.ProceedWithCommit;
    }
  }
}
