/*
 * Export step that checks the Novapoint task connection by asking TaskConnectionManager for its
 * version numbers, then flags the shared ExportStateStep as connected. Any failure is stored on
 * the state and reported as an abort instead of being thrown.
 */
using System;
using System.Threading;

using Novapoint.Service.TaskConnector;
using Exception = System.Exception;

using Ixsato.Core.Step;
using Ixsato.Core.Progress;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Exceptions;


namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    internal class ConnectQuadriStep : Step<ExportStateStep>
    {
        #region Initializers

        internal ConnectQuadriStep() : base(Resources.ConnectNovapointStep_Name)
        { }

        #endregion Initializers

        #region Method

        protected override void _execute(ExportStateStep state, Progression Progression, CancellationToken token)
        {
            // A state already faulted by an earlier step is left as it is.
            if (state.IsFaulted)
                return;

            try
            {
                _connect(state);
            }
            catch (Exception ex)
            {
                state.SetException(ex);
                Progression.RaiseAborted(string.Empty);
            }
        }

        private void _connect(ExportStateStep state)
        {
            Version version;
            Version version2;

            // Any non-zero return code counts as no connection; the two version values are not
            // read.
            if (TaskConnectionManager.VersionNumber(out version, out version2) != 0)
            {
                throw new AbortException(Resources.AbordException);
            }

            state.IsConnected = true;
        }

        #endregion Method
    }
}
