/*
 * Combobox entry exposing the text to display, which may be null.
 */
namespace Ixsato.Revit.UI.Ribbon
{
    public interface IRevitComboboxItem
    {
        string? DisplayText { get; }
    }
}
