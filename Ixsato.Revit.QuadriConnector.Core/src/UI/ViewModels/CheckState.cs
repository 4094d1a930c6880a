/*
 * Tri-state check value; UnChecked is an alias equal to Unchecked, minus one.
 */
namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels
{
    public enum CheckState
    {
        Unchecked = -1,
        Indeterminate = 0,
        Checked = 1,
        UnChecked = Unchecked
    }

}
