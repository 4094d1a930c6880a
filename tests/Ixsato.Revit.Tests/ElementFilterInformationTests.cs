/*
 * Tests that element filters survive conversion into their information objects and back. An
 * inverted parameter filter with three rules and a level filter are each wrapped, rebuilt with
 * ToElementFilter and run through a FilteredElementCollector over a small document from RevitHost.
 * A second test checks that asking for rule information with no rule gives null.
 */
using Autodesk.Revit.DB;
using Ixsato.Revit.DB;
using Xunit;

namespace Ixsato.Revit.Tests;

public class ElementFilterInformationTests
{
    /// <summary>
    /// Every element gets a parameter with this one definition, so the rules keyed on
    /// ALL_MODEL_MARK can read a mark from each of them.
    /// </summary>
    private static readonly InternalDefinition Mark = new("Mark", SpecTypeId.String.Text, BuiltInParameter.ALL_MODEL_MARK);

    [Fact]
    public void FiltersRoundTripThroughTheirInformation()
    {
        var document = RevitHost.NewDocument();
        var walls = new Category(BuiltInCategory.OST_Walls, "Walls");
        var level = document.Add(new Level { Name = "L1" });
        var marked = document.Add(new Wall { Category = walls, LevelId = level.Id }, new Parameter(Mark, StorageType.String, "A-12"));
        // The unmarked wall still carries a Mark parameter, only without a value, so HasNoValue
        // holds for it and the inverse rule fails.
        var unmarked = document.Add(new Wall { Category = walls }, new Parameter(Mark, StorageType.String));
        var door = document.Add(new FamilyInstance { Category = new Category(BuiltInCategory.OST_Doors, "Doors") }, new Parameter(Mark, StorageType.String, "A-7"));

        var markId = new ElementId(BuiltInParameter.ALL_MODEL_MARK);
        // The true argument inverts the filter, so an element passes only when it does not meet
        // all three rules together.
        var filter = new ElementParameterFilter(new List<FilterRule>
        {
            new FilterCategoryRule(new[] { walls.Id }),
            new FilterInverseRule(new HasNoValueFilterRule(markId)),
            new FilterStringRule(new ParameterValueProvider(markId), new FilterStringBeginsWith(), "A-"),
        }, true);

        var rebuilt = new ElementParameterFilterInformation(filter).ToElementFilter();
        Assert.True(rebuilt.Inverted);
        Assert.Equal(3, rebuilt.GetRules().Count);
        // Inverted: all but the marked wall (the level has neither category nor mark).
        Assert.Equal(new[] { level.Id, unmarked.Id, door.Id }, new FilteredElementCollector(document).WherePasses(rebuilt).ToElementIds());

        var onLevel = new ElementLevelFilterInformation(new ElementLevelFilter(level.Id)).ToElementFilter();
        // OfClass narrows the walls first; only the marked wall has its LevelId set to the level,
        // so it alone passes.
        Assert.Equal(new[] { marked.Id }, new FilteredElementCollector(document).OfClass(typeof(Wall)).WherePasses(onLevel).ToElementIds());
    }

    [Fact]
    public void RuleKindsWithoutInformationGiveNone()
    {
        Assert.Null(FilterRuleInformation.CreateAssociatedInformation(null));
    }
}
