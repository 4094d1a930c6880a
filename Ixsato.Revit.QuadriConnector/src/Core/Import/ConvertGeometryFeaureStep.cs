/*
 * Import step that converts each TaskResult on ImportStateStep into conversion results with one
 * GeometryConvertionBuilder and the state's LOD value. The results are appended to
 * state.ConversionResults. One child progression per result is created before the loop and marked
 * complete once that result is converted. Any exception, cancellation included, faults the state,
 * and the error is shown whenever the state ends up faulted.
 */
using System.Linq;

using System.Threading;
using System;

using Ixsato.Core.Step;
using Ixsato.Core.Progress;
using Ixsato.UI.WPF.Windows;
using Ixsato.Quadri.TaskConnector.GeometryExtractor;
using Ixsato.Quadri.TaskConnector.GeometryConverter;
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Revit.QuadriConnector.Core.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
    internal class ConvertGeometryFeaureStep : Step<ImportStateStep, CompositeProgression>
    {
        #region Initializers

        internal ConvertGeometryFeaureStep() : base(Resources.ConvertGeometryStep_Name)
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

            foreach (TaskResult result in state.TaskResults)
            {
                Progression.Add(new CompositeProgression());
            }

            try
            {
                int index = 0;
                var builder = new GeometryConvertionBuilder();

                foreach (TaskResult result in state.TaskResults)
                {
                    // Progression children are in the same order as TaskResults, so the running
                    // index pairs each result with its own progression.
                    var progression = ((CompositeProgression)Progression[index++]);

                    // Cancellation is checked before each result; results converted before it stay
                    // in ConversionResults.
                    token.ThrowIfCancellationRequested();

                    state.ConversionResults.AddRange(builder.Build(result, state.LodValue).ToList());

                    progression.RaiseProgressChanged(1.0);
                }
            }
            catch (Exception ex)
            {
                state.SetException(ex);
                Progression.RaiseAborted(string.Empty);
            }
            finally
            {
                if (state.IsFaulted)
                {
                    state.ShowError();
                }
            }
        }

        #endregion Methodes
    }
}
