/*
 * Wraps another IReadOnlyList and forwards its indexer, Count and enumeration, so callers see only
 * the read-only interface through a separate object rather than the list itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixsato.Core.Collections.Generic;

public class ReadOnlyListWrapper<T> : IReadOnlyList<T>
{
    private readonly IReadOnlyList<T> _readOnlyList;

    public ReadOnlyListWrapper(IReadOnlyList<T> readOnlyList)
    {
        _readOnlyList = readOnlyList;
    }

    public T this[Int32 index] => _readOnlyList[index];

    public Int32 Count => _readOnlyList.Count;

    public IEnumerator<T> GetEnumerator()
    {
        return _readOnlyList.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _readOnlyList.GetEnumerator();
    }
}
