/*
 * Probes the task connector by asking TaskConnectionManager for its version number; any failure
 * surfaces as CantConnectToQuadriException, which TryConnectToQuadri reduces to false.
 */
using Ixsato.Quadri.TaskConnector.Exceptions;
using Novapoint.Service.TaskConnector;

namespace Ixsato.Quadri.TaskConnector.Helpers
{
    public static class QuadriConnectionHelper
    {
        public static bool TryConnectToQuadri()
        {
            try
            {
                ConnectToQuadri();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void ConnectToQuadri()
        {            
            try
            {
                // Both version outputs are discarded; only whether the call throws matters.
                TaskConnectionManager.VersionNumber(out var _, out _);
            }
            catch
            {
                throw new CantConnectToQuadriException();
            }
        }
    }
}
