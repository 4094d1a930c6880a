/*
 * Distinguishes export from import; Export is zero, so it is the default value.
 */
namespace Ixsato.Revit.QuadriConnector.Core.DB
{

    public enum OperationType
    {
        Export = 0,
        Import = 1,
    }

}
