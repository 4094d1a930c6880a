/*
 * Tests the older unit enums, aliased from Ixsato.Revit.DB, against their ForgeTypeId mappings in
 * both directions. It also covers the conversion, lookup and formatting helpers and two bindable
 * parsers that show a model value as text or flag a range error.
 */
using Autodesk.Revit.DB;
using Ixsato.Revit.Extensions;
using Ixsato.Revit.Helpers;
using Ixsato.Revit.UI.ObjectModels;
using Xunit;
using DisplayUnitType = Ixsato.Revit.DB.DisplayUnitType;
using UnitType = Ixsato.Revit.DB.UnitType;
using ParameterType = Ixsato.Revit.DB.ParameterType;

namespace Ixsato.Revit.Tests;

public class UnitTests
{
    [Fact]
    public void OldUnitEnumsMapToForgeTypeIdsBothWays()
    {
        Assert.Equal(UnitTypeId.Millimeters, DisplayUnitType.DUT_MILLIMETERS.ToDisplayUnitType());
        Assert.Equal(DisplayUnitType.DUT_MILLIMETERS, UnitTypeId.Millimeters.ToInternalDisplayUnitType());
        Assert.Equal(SpecTypeId.Length, UnitType.UT_Length.ToUnitType());
        Assert.Equal(UnitType.UT_Area, SpecTypeId.Area.ToInternalUnitType());
        Assert.Equal(ParameterType.Text, SpecTypeId.String.Text.ToInternalParameterType());

        // 1000 millimeters converts to 1.0 meter, compared to nine decimal places.
        Assert.Equal(1.0, UnitHelper.Convert(1000, DisplayUnitType.DUT_MILLIMETERS, DisplayUnitType.DUT_METERS), 9);
        // A display unit valid for several unit types gives the first of them.
        Assert.Equal(UnitType.UT_Angle, UnitsHelper.GetUnitType(DisplayUnitType.DUT_DECIMAL_DEGREES));
        // Centimeters belong to several unit types, and bar diameter is the first of them.
        Assert.Equal(UnitType.UT_Bar_Diameter, UnitsHelper.GetUnitType(DisplayUnitType.DUT_CENTIMETERS));
        // One internal foot formatted in millimeters at accuracy 0.1 reads "304.8 mm".
        Assert.Equal("304.8 mm", RevitHost.NewDocument().Format(DisplayUnitType.DUT_MILLIMETERS, 1.0, 0.1));
    }

    [Fact]
    public void ParsersShowTheModelValueInTheirUnitOrItsError()
    {
        // One foot in a metric document, shown in the meters the parser asks for.
        var meters = new UnitBindableParser(() => 1.0, null, UnitTypeId.Meters, 0.01) { Document = RevitHost.NewDocument() };
        // 1.0 ft × 0.3048 = 0.3048 m, rounded to the 0.01 accuracy gives "0.30".
        Assert.Equal("0.30", meters.Value);

        var count = new IntBindableParser(() => 20, _ => { }) { MinValue = 0, MaxValue = 10 };
        // Reading Value checks the getter's 20 against MaxValue 10, which sets HasErrors.
        _ = count.Value;
        Assert.True(count.HasErrors);
    }

    [Fact]
    public void UnknownUnitsMapToUndefined()
    {
        // A unit id with no old enum member maps to DUT_UNDEFINED, and DUT_UNDEFINED maps back to
        // null.
        Assert.Equal(DisplayUnitType.DUT_UNDEFINED, new ForgeTypeId("unit:unknown").ToInternalDisplayUnitType());
        Assert.Null(DisplayUnitType.DUT_UNDEFINED.ToDisplayUnitType());
    }
}
