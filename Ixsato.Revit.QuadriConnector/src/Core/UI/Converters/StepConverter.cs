/*
 * Wraps the step of a StepInformation in the view model that matches its runtime interface.
 */
using System;
using Ixsato.Core.Converters;
using Ixsato.Core.Step;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Converters
{
    public class StepConverter : IConverter<StepInformation<IStep>, StepVM>
    {
        public StepVM Convert(StepInformation<IStep> objectBase)
        {
            // The import interface is tested first, so a step that implements both interfaces
            // becomes a StepImportVM.
            switch (objectBase.Step)
            {
                case IStepImport stepImport:
                    return new StepImportVM(stepImport);
                case IStepExport stepExport:
                    return new StepExportVM(stepExport);
                default:
                    // Any other kind of step throws NotSupportedException.
                    throw new NotSupportedException();
            }
        }
    }
}
