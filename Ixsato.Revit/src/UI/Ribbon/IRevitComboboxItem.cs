/*
 * An item for a ribbon combo box that exposes only its display text.
 */
namespace Ixsato.Revit.UI.Ribbon
{
    public interface IRevitComboboxItem
    {
        string DisplayText { get; }
    }
}
