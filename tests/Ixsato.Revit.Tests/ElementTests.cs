using Autodesk.Revit.DB;
using Ixsato.Revit.Extensions;
using Xunit;

namespace Ixsato.Revit.Tests;

public class ElementTests
{
    [Fact]
    public void LookupsWithoutOneAnswerGiveNothing()
    {
        var document = RevitHost.NewDocument();
        var drafting = document.Add(new View { ViewType = ViewType.DraftingView, Name = "Details" });
        // Two external parameters share the name "Mark" but have different GUIDs, so a lookup by
        // name is ambiguous.
        var note = document.Add(new Element { OwnerViewId = drafting.Id },
            new Parameter(new ExternalDefinition("Mark", SpecTypeId.String.Text, Guid.NewGuid()), StorageType.String, "A"),
            new Parameter(new ExternalDefinition("Mark", SpecTypeId.String.Text, Guid.NewGuid()), StorageType.String, "B"));

        // A drafting view has no level; two parameters of one name cannot be told apart.
        Assert.Null(note.OwnerViewLevelId());
        // With no view level, OwnerLevel is null as well.
        Assert.Null(note.OwnerLevel());
        Assert.False(note.TryGetParameter("Mark", out var mark));
        Assert.Null(mark);
    }
}
