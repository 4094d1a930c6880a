/*
 * Exposes a read-only string Header for code that compares objects by it.
 */
namespace Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel
{
    internal interface ICompareHeader
    {
        string Header { get; }
    }

}
