/*
 * Import step that runs TaskBuilder over the leaf QUADRI tasks on ImportStateStep, meaning the
 * non-null tasks with no child tasks, and fills the TaskResult list that ConvertGeometryFeaureStep
 * reads. All work runs inside a QuadriBatch that is disposed when the step ends, whether it
 * succeeds or fails. One child progression per leaf task is added first, then each is completed as
 * its task is built. Exceptions fault the state and raise an abort, but no error is shown here.
 */
using System.Linq;

using System.Threading;

using Novapoint.Service.TaskConnector;
using Exception = System.Exception;
using Task = Novapoint.Service.TaskConnector.Task;

using Ixsato.Core.Step;
using Ixsato.Core.Progress;
using Ixsato.Quadri.TaskConnector.GeometryExtractor;
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Quadri.TaskConnector.Extensions;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
    internal class GenerateGeometryFeatureStep : Step<ImportStateStep, CompositeProgression>
    {
        #region Initializers

        internal GenerateGeometryFeatureStep() : base(Resources.GenerateGeometryFeatureStep_Name)
        { }

        #endregion Initializers

        #region Methodes

        protected override void _execute(ImportStateStep state, CompositeProgression Progression, CancellationToken token)
        {
            if (state.IsFaulted)
            {
                Progression.RaiseAborted(string.Empty);
                return;
            }

            using (var batch = new QuadriBatch(true))
            {
                try
                {
                    // Progressions

                    for (int i = 0; i < state.QuadriTasks.Where(qt => qt != null).Where(t => t.ChildTasks.Count == 0).Count(); i++)
                    {
                        Progression.Add(new CompositeProgression());
                    }

                    // Calcul
                    int index = 0;
                    var builder = new TaskBuilder();

                    // Pour chaque TAC
                    foreach (Task task in state.QuadriTasks.Where(qt => qt != null).Where(t => t.ChildTasks.Count == 0))
                    {
                        var progression = ((CompositeProgression)Progression[index++]);
                        state.TaskResults.Add(builder.Build(task));
                        // This is overwritten on every task, so after the loop ConvertedFeatures
                        // holds only the value from the last leaf task.
                        state.ConvertedFeatures = task.CalculationBasisQuery.ConvertedResultFeatures;

                        progression.RaiseProgressChanged(1.0);
                    }
                }
                catch (Exception ex)
                {
                    state.SetException(ex);
                    Progression.RaiseAborted(string.Empty);
                }
            }
        }

        #endregion Methodes
    }
}
