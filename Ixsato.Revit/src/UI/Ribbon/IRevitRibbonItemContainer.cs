/*
 * Internal covariant wrapper around one RevitRibbonItem; out T lets it be used as a container of a
 * less-derived item type.
 */
namespace Ixsato.Revit.UI.Ribbon
{
    internal interface IRevitRibbonItemContainer<out T> where T : RevitRibbonItem
    {
        T Item { get; }
    }
}
