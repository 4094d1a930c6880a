/*
 * Import step that opens the QUADRI connection through QuadriConnectionHelper and starts a
 * TaskConnectionManager transaction. Both are recorded on ImportStateStep so the matching
 * disconnect step can end the transaction and disconnect. A failed connection becomes an
 * AbortException, which is stored on the state and reported as an abort.
 */
using System;
using System.Threading;

using Ixsato.Core.Step;
using Ixsato.Core.Progress;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Exceptions;
using Ixsato.Quadri.TaskConnector.Helpers;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
    internal class ConnectNovapointStep : Step<ImportStateStep>
    {
        #region Initializers

        internal ConnectNovapointStep() : base(Resources.ConnectNovapointStep_Name)
        { }

        #endregion Initializers

        #region Methodes

        protected override void _execute(ImportStateStep state, Progression Progression, CancellationToken token)
        {
            // Skipped when already faulted or connected, so running it again does not reconnect or
            // open a second transaction.
            if (state.IsFaulted || state.IsConnected)
                return;

            try
            {
                if (!QuadriConnectionHelper.TryConnectToQuadri())
                {
                    throw new AbortException("Can't establish any connection to QUADRI.\nPlease ensure QUADRI application is running.");
                }

                state.IsConnected = true;

                if (!state.BeginBatchUpdateIsStarted)
                {
                    Novapoint.Service.TaskConnector.TaskConnectionManager.StartTransaction();
                    state.BeginBatchUpdateIsStarted = true;
                }
            }
            catch (System.Exception ex)
            {
                state.SetException(ex);
                Progression.RaiseAborted(string.Empty);
            }
        }

        #endregion Methodes
    }
}
