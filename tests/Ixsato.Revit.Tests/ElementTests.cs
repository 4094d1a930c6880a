/*
 * Tests element lookups and JSON entity storage on elements, each on a new document from
 * RevitHost. Note stores Title and Text through its JSonEntityElement base. Its Title setter calls
 * Refresh and its Text setter calls Save, so reading a note from storage runs those setters. The
 * nested-load test checks that Save does nothing while a Load is in progress.
 */
using Autodesk.Revit.DB;
using Ixsato.Revit.DB;
using Ixsato.Revit.Extensions;
using Newtonsoft.Json;
using Xunit;

namespace Ixsato.Revit.Tests;

/// <summary>
/// The attribute gives the entity a name and a fixed GUID, so two Note objects on one element read
/// and write the same storage.
/// </summary>
[JSonEntityElement("Note", "5b0f6f5e-8d3a-4c2e-9a51-2f0c1d7e4a10")]
public class Note(Element element) : JSonEntityElement<Element>(element, false)
{
    private string? _title;
    private string? _text;

    // A title read from storage refreshes the object, as a setter may during deserialization.
    public string? Title { get => _title; set { _title = value; Refresh(); } }

    /// <summary>
    /// Saved is combined with |=, so one successful Save keeps it true.
    /// </summary>
    public string? Text { get => _text; set { _text = value; Saved |= Save(); } }

    /// <summary>
    /// Ignored so that Saved itself is neither stored nor read back.
    /// </summary>
    [JsonIgnore]
    public bool Saved { get; set; }

    public bool Read() => Load();
}

public class ElementTests
{
    [Fact]
    public void LookupsWithoutOneAnswerGiveNothing()
    {
        var document = RevitHost.NewDocument();
        var drafting = document.Add(new View { ViewType = ViewType.DraftingView, Name = "Details" });
        var note = document.Add(new Element { OwnerViewId = drafting.Id },
            new Parameter(new ExternalDefinition("Mark", SpecTypeId.String.Text, Guid.NewGuid()), StorageType.String, "A"),
            new Parameter(new ExternalDefinition("Mark", SpecTypeId.String.Text, Guid.NewGuid()), StorageType.String, "B"));

        // A drafting view has no level; two parameters of one name cannot be told apart.
        Assert.Null(note.OwnerViewLevelId());
        Assert.Null(note.OwnerLevel());
        Assert.False(note.TryGetParameter("Mark", out var mark));
        Assert.Null(mark);
    }

    [Fact]
    public void ANestedLoadKeepsSavesOffUntilTheOuterLoadEnds()
    {
        var document = RevitHost.NewDocument();
        var element = document.Add(new Element());
        // The first note writes both values inside a modification.
        document.Modify(() => new Note(element) { Title = "T", Text = "A" });
        var note = new Note(element);

        // Load runs the setters: Title's Refresh is a nested load, and Text's Save inside it must
        // not write.
        document.Modify(() => note.Read());

        Assert.Equal("A", note.Text);
        // Saved stays false even though Text was set, so no Save succeeded during the load.
        Assert.False(note.Saved);
    }
}
