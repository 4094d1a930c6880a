/*
 * Import step that ends the TaskConnectionManager transaction and disconnects, undoing what
 * ConnectNovapointStep recorded on ImportStateStep. Each flag is cleared only after its call
 * succeeds. It runs even on a faulted state and shows the state's error at the end if it is
 * faulted.
 */
using System;
using System.Threading;

using Ixsato.Core.Step;
using Ixsato.Core.Progress;
using Ixsato.UI.WPF.Windows;
using Ixsato.Revit.QuadriConnector.Core.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
    internal class DisconnectNovapointStep : Step<ImportStateStep>
    {
        #region Initializers

        public DisconnectNovapointStep() : base(Resources.DisconnectNovapointStep_Name)
        { }

        #endregion Initializers

        #region Methodes

        protected override void _execute(ImportStateStep state, Progression Progression, CancellationToken token)
        {
            try
            {
                // The transaction is ended before disconnecting; if EndTransaction throws, the
                // disconnect is skipped and both flags keep their values.
                if (state.BeginBatchUpdateIsStarted)
                {
                    Novapoint.Service.TaskConnector.TaskConnectionManager.EndTransaction();
                    state.BeginBatchUpdateIsStarted = false;
                }

                if (state.IsConnected)
                {
                    Novapoint.Service.TaskConnector.TaskConnectionManager.Disconnect();
                    state.IsConnected = false;
                }
            }
            catch (Novapoint.Service.TaskConnector.Exception ex)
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
