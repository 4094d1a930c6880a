/*
 * Opens a Quadri session on the state's selected task and stores it on the state, recording any
 * failure there and reporting an abort instead of throwing.
 */
using System;
using System.Threading;

using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Revit.QuadriConnector.Core.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    /// <summary>
    /// Starts the session on the export's Quadri task, in which the features are created; DisconnectQuadriStep ends it.
    /// </summary>
    public class InitializeQuadriStep : Step<ExportStateStep>
    {
        public InitializeQuadriStep(string title) : base(title)
        { }

        protected override void _execute(ExportStateStep state, Progression Progression, CancellationToken token)
        {
            // Once the state is faulted, no session is opened.
            if (state.IsFaulted)
                return;

            try
            {
                if (state.Task is null)
                    throw new InvalidOperationException("No Quadri task is selected.");

                // The session is assigned before Start runs, so it stays on the state even if
                // Start throws.
                state.Session = new QuadriSession(state.Task);
                state.Session.Start();
            }
            catch (Exception ex)
            {
                // Failures, including a missing task, are recorded on the state rather than
                // rethrown.
                state.SetException(ex);
                Progression.RaiseAborted(string.Empty);
            }
        }
    }
}
