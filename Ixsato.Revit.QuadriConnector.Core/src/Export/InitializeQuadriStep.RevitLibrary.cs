/*
 * Creates a Quadri project from the planar and subsystem ids in the settings and initializes the
 * state's revision from it. When the export holds more or fewer than exactly one document, the
 * project gets the name "Projektverbund" and a fixed description.
 */
using System.Threading;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Revit.Library.Settings;
using Ixsato.Revit.QuadriConnector.Core.Quadri;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    public class InitializeQuadriStep : Step<ExportStateStep>
    {
        protected override void _execute(ExportStateStep state, StepProgress stepProgress,
            CancellationToken token)
        {
            var project = new QuadriProject(SettingsContainer.PlanarId(), SettingsContainer.SubsystemId());
            if (state.FilteredRevitDocuments.Count != 1)
            {
                project.Description = "....";
                project.Name = "Projektverbund";
            }

            var revision = state.Revision;

            Quadri.QuadriProject.InitializeRevisionFromAppState(project, revision, state);
        }
    }
}
