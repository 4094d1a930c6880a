/*
 * Export step that undoes what the connect and finalize steps set up: it disposes the state's
 * session if still open, disconnects only when the state says a connection was made, and clears
 * that flag. It runs even on a faulted state, and shows the error at the end whenever the state is
 * faulted, including faults from earlier steps.
 */
using System;
using System.Threading;

using Novapoint.Service.TaskConnector;
using Exception = System.Exception;

using Ixsato.Core.Step;
using Ixsato.Core.Progress;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.UI.WPF.Windows;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    internal class DisconnectQuadriStep : Step<ExportStateStep>
    {
        #region Initializers

        public DisconnectQuadriStep() : base(Resources.DisconnectNovapointStep_Name)
        { }

        #endregion Initializers

        #region Method

        protected override void _execute(ExportStateStep state, Progression Progression, CancellationToken token)
        {
            try
            {
                _disconnect(state);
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

        private void _disconnect(ExportStateStep state)
        {
            // Property pattern that matches only a non-null session not yet disposed, so a second
            // run does not dispose it again.
            if (state.Session is { IsDisposed: false })
            {
                state.Session.Dispose();
            }

            if (state.IsConnected)
            {
                TaskConnectionManager.Disconnect();
            }

            state.IsConnected = false;
        }

        #endregion Method
    }
}
