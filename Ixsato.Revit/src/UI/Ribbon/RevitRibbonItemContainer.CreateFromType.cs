/*
 * Builds a RevitRibbonItemContainer closed over a type known only at run time. MakeGenericType
 * throws if the type breaks the container's constraints.
 */
using System;

namespace Ixsato.Revit.UI.Ribbon
{
    internal static class RevitRibbonItemContainer
    {
        public static IRevitRibbonItemContainer<RevitRibbonItem> CreateFromType(Type revitRibbonItemType)
        {
            return (IRevitRibbonItemContainer<RevitRibbonItem>)Activator.CreateInstance(typeof(RevitRibbonItemContainer<>).MakeGenericType(new[] { revitRibbonItemType }));
        }
    }
}
