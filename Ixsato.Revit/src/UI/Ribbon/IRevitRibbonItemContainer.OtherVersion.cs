/*
 * Internal container exposing one Item derived from RevitRibbonItem, which may be null; covariance
 * lets a container of a derived item be used where a container of its base is expected.
 */
namespace Ixsato.Revit.UI.Ribbon
{
    interface IRevitRibbonItemContainer<out T> where T : RevitRibbonItem
    {
        T? Item { get; }
    }
}
