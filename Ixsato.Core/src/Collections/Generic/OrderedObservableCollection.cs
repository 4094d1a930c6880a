/*
 * Keeps items sorted by the comparer given to the constructor. Every insertion goes through the
 * InsertItem override, which ignores the requested index and binary-searches for the position.
 * Items passed to the constructor are added one at a time through base.Add.
 */
using System;
using System.Collections.Generic;

namespace Ixsato.Core.Collections.Generic;

public class OrderedObservableCollection<T> : ObservableCollection<T>
{
    private readonly IComparer<T> _comparer;

    public OrderedObservableCollection(IComparer<T> comparer, IEnumerable<T>? collection = null,
        IDisposeToken? disposeToken = null) : base(disposeToken)
    {
        _comparer = comparer;

        if (collection != null)
        {
            foreach (T item in collection)
            {
                base.Add(item);
            }
        }
    }

    /// <summary>
    /// The index argument is never read. The position comes only from comparing item with the
    /// current contents, so the list stays ordered as long as it was ordered before.
    /// </summary>
    protected override void InsertItem(Int32 index, T item)
    {
        if (Count == 0)
        {
            base.InsertItem(0, item);
        }
        else
        {
            Int32 currentMin = 0;
            Int32 currentMax = Count;
            // The search starts at the middle: for Count 5 the interpolation gives 2.5, which is
            // truncated to 2.
            Int32 nextIndex = (Int32) _linearInterpolate(currentMin, currentMax, 0, 1, 0.5);

            while (true)
            {
                Int32 result = _comparer.Compare(item, this[nextIndex]);

                if (result > 0)
                {
                    // Item sorts after this element, so the search continues to its right; if
                    // nothing is left on the right, the item goes at the end.
                    currentMin = nextIndex + 1;
                    if (currentMin >= Count)
                    {
                        base.InsertItem(Count, item);
                        break;
                    }
                }
                else if (result < 0)
                {
                    currentMax = nextIndex - 1;
                    if (currentMax < 0)
                    {
                        base.InsertItem(0, item);
                        break;
                    }
                }
                else
                {
                    // An element that compares equal was found, and the new item is placed in
                    // front of it.
                    base.InsertItem(nextIndex, item);
                    break;
                }

                // The range is empty, and currentMin is the first slot whose element sorts after
                // item. Example: inserting 4 into [1,3,5] compares with 3 (min becomes 2), then
                // with 5 (max becomes 1), and inserts at 2.
                if (currentMin > currentMax)
                {
                    base.InsertItem(currentMin, item);
                    break;
                }

                nextIndex = (Int32) _linearInterpolate(currentMin, currentMax, 0, 1, 0.5);
            }
        }
    }

    /// <summary>
    /// With y1 0, y2 1 and yp 0.5 this returns x1 + (x2 - x1) / 2, the midpoint of the search
    /// range.
    /// </summary>
    private static Double _linearInterpolate(Double x1, Double x2, Double y1, Double y2, Double yp)
    {
        return ((x2 - x1) / (y2 - y1)) * (yp - y1) + x1;
    }
}
