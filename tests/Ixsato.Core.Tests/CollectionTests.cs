/*
 * Test item types and tests for the observable collections and the read-only views built on them,
 * each checking that a view keeps up with later changes to its source. Part has one key and
 * announces each change with the old key; Tagged has several keys that live in its Tags
 * collection; Owner and Node test parent tracking. A view is built once, then the source or an
 * item's key is changed, and the view is compared with what it should hold after that change.
 */
using System.Collections;
using System.Collections.Specialized;
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Converters;
using Ixsato.Core.Events;
using Ixsato.Core.Extensions;
using Xunit;

namespace Ixsato.Core.Tests;

public class Part(string key) : IKeyedItem<string>
{
    private string _key = key;

    public event EventHandler<KeyChangedEventArgs<string>>? KeyChanged;

    public string Key
    {
        get => _key;
        set
        {
            var old = _key;
            _key = value;
            // The key is assigned before the event fires, so a handler reads the new key from Key
            // and the old one from the arguments.
            KeyChanged?.Invoke(this, new KeyChangedEventArgs<string>(old));
        }
    }
}

public class Tagged : IMultiKeyedItem<string, Tagged>
{
    public Tagged(params string[] tags) => Tags.AddRange(tags);

    public ObservableRangeCollection<string> Tags { get; } = new();

    public IReadOnlyObservableCollection<string> Keys => Tags;

    public event NotifyKeysPropertyChangedEventHandler<string, Tagged>? KeysPropertyChanged { add { } remove { } }

    public event NotifyKeysCollectionChangedEventHandler<Tagged>? KeysCollectionChanged
    {
        // Changes to Tags are passed on with the Tagged item as sender, which is how the view
        // learns that this item's keys changed.
        add => Tags.CollectionChanged += (_, e) => value?.Invoke(this, e);
        remove { }
    }
}

public class Owner { }

public class Node : ChildItem<Owner> { }

[Flags]
public enum Small : byte { None = 0, A = 1, B = 2 }

public class CollectionTests
{
    [Fact]
    public void FilteredViewFollowsItsSource()
    {
        var source = new ObservableCollection<int>();
        var view = source.ToReadOnlyFiltered(i => i % 2 == 0);
        var changes = 0;
        view.CollectionChanged += (_, _) => changes++;

        foreach (var i in new[] { 1, 2, 3, 4 })
            source.Add(i);
        source.Remove(2);

        Assert.Equal([4], view);
        // Only the even numbers 2 and 4 enter the view, and 2 later leaves it: three changes,
        // while adding 1 and 3 raises none.
        Assert.Equal(3, changes);
    }

    [Fact]
    public void SortedKeyedViewReordersWhenAKeyChanges()
    {
        var a = new Part("a");
        var source = new ObservableCollection<Part>([new Part("b"), a, new Part("c")]);
        var view = source.ToReadOnlySorted<string, Part>();
        Assert.Equal(["a", "b", "c"], view.Select(p => p.Key));

        // Renaming "a" to "d" moves the item from first place to last and re-indexes it under its
        // new key.
        a.Key = "d";

        Assert.Equal(["b", "c", "d"], view.Select(p => p.Key));
        Assert.Same(a, view["d"]);
        Assert.False(view.ContainsKey("a"));
    }

    [Fact]
    public void GroupedViewFilesItemsUnderTheirKeys()
    {
        var moved = new Part("x");
        var source = new ObservableCollection<Part>([moved, new Part("x"), new Part("y")]);
        var view = source.ToReadOnlyGrouped<string, Part>();
        // Count here counts groups: "x" holds two parts and "y" holds one.
        Assert.Equal(2, view.Count);
        Assert.Equal(2, view.GetValuesFromKey("x").Count);

        // The item moves from group "x" to group "y", which leaves one part in "x" and two in "y".
        moved.Key = "y";

        Assert.Single(view.GetValuesFromKey("x"));
        Assert.Equal(2, view.GetValuesFromKey("y").Count);
    }

    [Fact]
    public void DistinctViewDropsTheOldKeyOfARekeyedItem()
    {
        var a = new Part("a");
        var source = new ObservableCollection<Part>([a, new Part("b")]);
        var mirror = source.ToReadOnlyDistinct<string, Part>().ToReadOnlyFiltered(_ => true);

        // The distinct view must drop "a" and list the item under "c", and the filtered mirror on
        // top of it must show the same result.
        a.Key = "c";

        Assert.Equal(["b", "c"], mirror.Select(p => p.Key));
    }

    [Fact]
    public void GroupedMultiViewRegroupsAnItemWhoseKeysAreReplaced()
    {
        var item = new Tagged("a");
        var view = new ObservableCollection<Tagged>([item]).ToReadOnlyGroupedMulti<string, Tagged>();

        item.Tags.ReplaceRange(["b"]);

        // Group "a" is removed once its only item stops having that key.
        Assert.Equal(["b"], view.Keys);
    }

    [Fact]
    public void ChildItemCollectionSetsAndClearsTheParent()
    {
        var owner = new Owner();
        var children = new ChildItemObservableCollection<Owner, Node>(owner);
        var node = new Node();

        children.Add(node);
        Assert.Same(owner, node.Parent);
        children.Remove(node);
        Assert.Null(node.Parent);
    }

    [Fact]
    public void DisposingTheTokenEndsTheViews()
    {
        var tokenSource = new DisposeTokenSource();
        var source = new ObservableCollection<int>([1, 2]);
        var view = source.ToReadOnlyFiltered(i => i > 1, tokenSource.DisposeToken);
        var disposing = 0;
        tokenSource.DisposeToken.Disposing += (_, _) => disposing++;

        tokenSource.Dispose();

        Assert.Equal(1, disposing);
        Assert.True(view.DisposeToken.IsDisposed);
        // ThrowsAny also accepts a type derived from ObjectDisposedException; subscribing to the
        // view fails once its token is disposed.
        Assert.ThrowsAny<ObjectDisposedException>(() => view.CollectionChanged += (_, _) => { });
    }

    [Fact]
    public void ViewsFollowASourceThatReplacesAllItsItems()
    {
        var source = new ObservableRangeCollection<int>([1]);
        var filtered = source.ToReadOnlyFiltered(i => i > 1);
        var ordered = source.ToReadOnlyOrdered();
        var composite = new CompositeObservableCollection<int>([source]);
        var announced = composite.ToReadOnlyFiltered(_ => true);
        var target = new List<int>();
        var managed = new ManagedCollection<int>(source, target);

        // A whole-range replacement turns [1] into three items at once; every view, the composite
        // and the managed list must take up all three.
        source.ReplaceRange([5, 3, 4]);

        Assert.Equal([5, 3, 4], filtered);
        Assert.Equal([3, 4, 5], ordered);
        Assert.Equal([5, 3, 4], announced);
        Assert.Equal([5, 3, 4], target);
        source.Remove(3);
        Assert.Equal([5, 4], announced);
    }

    [Fact]
    public void ListsSetsAndSequenceHelpersKeepTheirContracts()
    {
        var owner = new Owner();
        IList<Node> children = new ChildItemCollection<Owner, Node>(owner);
        var node = new Node();
        children.Insert(0, node);
        Assert.Same(owner, node.Parent);

        var set = new SortedSetCollection<int>();
        set.AddRange([3, 1]);
        // The set is read through the non-generic IEnumerable, which must also give its items in
        // sorted order, 1 and then 3.
        Assert.Equal(new object[] { 1, 3 }, ((IEnumerable)set).Cast<object>());
        var sorted = new SortedObservableCollection<string, int>();
        sorted.Add("b", 2);
        sorted.Add("a", 1);
        var values = new int[2];
        // The items are kept in key order, so "a" comes before "b" and CopyTo gives the values 1,
        // 2 even though "b" was added first.
        sorted.CopyTo(values, 0);
        Assert.Equal([1, 2], values);

        // IndexOf steps over the null entry and returns the first match, at index 2.
        Assert.Equal(2, new[] { "a", null, "b", "b" }.IndexOf("b"));
        // GetCombination splits A|B (value 3) into its single flags A and B.
        Assert.Equal([Small.A, Small.B], (Small.A | Small.B).GetCombination());
    }
}
