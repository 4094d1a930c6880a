/*
 * Exposes a read-only long Id for code that compares objects by it.
 */
namespace Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel
{
    internal interface ICompareElementId
    {
        long Id { get; }
    }

}
