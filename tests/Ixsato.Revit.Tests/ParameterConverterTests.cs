/*
 * Tests that ParameterConverter reads a parameter as text and writes text back according to its
 * type. A yes/no reads as True/False, an integer parameter for a view discipline reads as the enum
 * member's name, and a length reads in millimeters from internal feet. Place puts one parameter on
 * a new element in a fresh document, and every write runs inside RevitHost.Modify's transaction on
 * that document.
 */
using Autodesk.Revit.DB;
using Xunit;
using ParameterConverter = Ixsato.Revit.DB.ParameterConverter;

namespace Ixsato.Revit.Tests;

public class ParameterConverterTests
{
    /// <summary>
    /// The document is returned with the parameter so the caller can open a transaction on the
    /// document that owns it.
    /// </summary>
    private static (Document Document, Parameter Parameter) Place(Definition definition, StorageType storageType, object value)
    {
        var document = RevitHost.NewDocument();
        var element = document.Add(new Element(), new Parameter(definition, storageType, value));
        return (document, element.Parameters.First());
    }

    [Fact]
    public void ParametersReadAndWriteAsText()
    {
        var (document, yesNo) = Place(new ExternalDefinition("Checked", SpecTypeId.Boolean.YesNo, Guid.NewGuid()), StorageType.Integer, 1);
        var (_, discipline) = Place(new InternalDefinition("Discipline", SpecTypeId.Int.Integer, BuiltInParameter.VIEW_DISCIPLINE), StorageType.Integer, (int)ViewDiscipline.Mechanical);
        var (metric, length) = Place(new ExternalDefinition("Length", SpecTypeId.Length, Guid.NewGuid()), StorageType.Double, 1.0);

        Assert.Equal("True", ParameterConverter.GetValue(yesNo));
        Assert.Equal("Mechanical", ParameterConverter.GetValue(discipline));
        // One internal foot shows as 1 × 304.8 = 304.8 millimeters.
        Assert.Equal("304.8", ParameterConverter.GetValue(length));

        document.Modify(() => Assert.True(ParameterConverter.SetValue(yesNo, "False")));
        metric.Modify(() => Assert.True(ParameterConverter.SetValue(length, "609.6")));
        Assert.Equal(0, yesNo.AsInteger());
        // 609.6 mm / 304.8 = 2.0 feet, compared to nine decimal places.
        Assert.Equal(2.0, length.AsDouble(), 9);
    }

    [Fact]
    public void UnknownTextLeavesTheValue()
    {
        var (document, discipline) = Place(new InternalDefinition("Discipline", SpecTypeId.Int.Integer, BuiltInParameter.VIEW_DISCIPLINE), StorageType.Integer, (int)ViewDiscipline.Plumbing);
        // "Kitchen" names no ViewDiscipline member, so SetValue reports false and the stored
        // Plumbing value stays as it was.
        document.Modify(() => Assert.False(ParameterConverter.SetValue(discipline, "Kitchen")));
        Assert.Equal((int)ViewDiscipline.Plumbing, discipline.AsInteger());
        // A parameter with StorageType.None has no value to read, so the text is null.
        Assert.Null(ParameterConverter.GetValue(new Parameter(new InternalDefinition("None", null), StorageType.None)));
    }
}
