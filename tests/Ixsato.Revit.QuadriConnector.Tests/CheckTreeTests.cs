/*
 * Checks the check-state propagation of TreeCheckItem: checking a node with propagation checks its
 * whole subtree, and a parent's state is recomputed from its children. A parent's state changes
 * only when all its children agree.
 */
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Xunit;

namespace Ixsato.Revit.QuadriConnector.Tests;

public class CheckTreeTests
{
    /// <summary>
    /// Fills the protected _items list, so a tree can be built with no view-model setup.
    /// </summary>
    private sealed class Node : TreeCheckItem
    {
        public Node(string header, params TreeCheckItem[] children) : base(header)
        {
            foreach (var child in children)
                _items.Add(child);
        }
    }

    [Fact]
    public void CheckingANodeChecksItsSubtreeAndAParentFollowsOnlyWhenAllItsChildrenAgree()
    {
        TreeCheckItem a = new Node("a"), b = new Node("b"), leaf = new Node("leaf");
        var middle = new Node("middle", leaf);
        var root = new Node("root", a, b, middle);

        root.SetIsChecked(true, true);
        Assert.All(root.GetChildItems(), i => Assert.True(i.IsChecked));
        // GetChildItems lists descendants depth-first, with each node before its children.
        Assert.Equal(new[] { "a", "b", "middle", "leaf" }, root.GetChildItems().Select(i => i.Header));
        // GetParentItems goes from the nearest parent up to the root.
        Assert.Equal(new[] { "middle", "root" }, leaf.GetParentItems().Select(i => i.Header));

        a.SetIsChecked(false, true);
        // With a unchecked but b and middle still checked, the children disagree and root keeps
        // its checked state.
        Assert.True(root.IsChecked);
        b.SetIsChecked(false, true);
        leaf.SetIsChecked(false, true);
        Assert.False(middle.IsChecked);
        // Once leaf is unchecked, middle's only child is unchecked, so middle follows; then a, b
        // and middle all agree and root becomes unchecked.
        Assert.False(root.IsChecked);
    }
}
