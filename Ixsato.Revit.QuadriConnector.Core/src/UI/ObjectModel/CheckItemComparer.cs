/*
 * Provides orderings for tree check items. One comparer orders by the numeric Id of
 * ICompareElementId and the other by the Header text of ICompareHeader, and the static class keeps
 * one shared instance of each.
 */
using System.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;


namespace Ixsato.Revit.QuadriConnector.Core.UI.ObjectModel;

public static class CheckItemComparer
{
    private static readonly OrderHeaderComparer   _HeaderComparer    = new OrderHeaderComparer();
    private static readonly OrderElementIdComparer _ElementIdComparer = new OrderElementIdComparer();

    public static int Compare(this CheckItem x, CheckItem y)
    {
        return 0;
    }
}

internal class OrderElementIdComparer : IComparer<ICompareElementId>
{
    public int Compare(ICompareElementId x, ICompareElementId y)
    {
        // Ids 5 and 9 give a negative result, so the item with Id 5 sorts first. Equal Ids give 0.
        var retval = x.Id.CompareTo(y.Id);
        return retval;
    }
}

internal class OrderHeaderComparer : IComparer<ICompareHeader>
{
    public int Compare(ICompareHeader x, ICompareHeader y)
    {
        // Invariant culture still compares case-sensitively. This is why DocumentVM and WorksetVM
        // expose lowercase headers to this comparer. A null header sorts before any string.
        var retval = string.Compare(x.Header, y.Header, System.StringComparison.InvariantCulture);
        return retval;
    }
}
