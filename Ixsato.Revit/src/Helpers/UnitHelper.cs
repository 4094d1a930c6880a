using System;
using System.Collections.Generic;
using Ixsato.Revit.DB;
using System.Linq;
using Ixsato.Revit.Extensions;
using DisplayUnitType = Ixsato.Revit.DB.DisplayUnitType;
using UnitGroup = Autodesk.Revit.DB.UnitGroup;
using UnitType = Ixsato.Revit.DB.UnitType;
using UnitUtils = Autodesk.Revit.DB.UnitUtils;

namespace Ixsato.Revit.Helpers
{
  /// <summary>
  /// Thin wrappers over the Revit UnitUtils API; each method maps the library's own unit enums to
  /// Revit identifiers through the ToDisplayUnitType and ToUnitType extensions before calling.
  /// </summary>
  public class UnitHelper
  {
    /// <summary>
    /// Converts value that represent in currentDisplayUnit in to desiredDisplayUnit equivalent value.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="currentDisplayUnit"></param>
    /// <param name="desiredDisplayUnit"></param>
    /// <returns></returns>
    public static double Convert(double value,
      DisplayUnitType currentDisplayUnit,
      DisplayUnitType desiredDisplayUnit)
    {
      // Both units must belong to the same unit group for Revit to accept the conversion, for
      // example feet to millimetres.
      return UnitUtils.Convert(value,
        currentDisplayUnit.ToDisplayUnitType(),
        desiredDisplayUnit.ToDisplayUnitType());
    }

    /// <summary>
    /// Converts value from internal units to the display units specified.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="displayUnit"></param>
    /// <returns></returns>
    public static double ConvertFromInternalUnits(double value,
      DisplayUnitType displayUnit)
    {
      return UnitUtils.ConvertFromInternalUnits(value, displayUnit.ToDisplayUnitType());
    }

    /// <summary>
    /// Converts value from display units specified to its internal units value.
    /// </summary>
    /// <param name="value"></param>
    /// <param name="displayUnit"></param>
    /// <returns></returns>
    public static double ConvertToInternalUnits(double value,
      DisplayUnitType displayUnit)
    {
      return UnitUtils.ConvertToInternalUnits(value, displayUnit.ToDisplayUnitType());
    }

    /// <summary>
    /// Returns a unit group in which the particular parameter specification is presented.
    /// </summary>
    /// <param name="unitType">Identifier of the group.</param>
    /// <returns>A unit group which has the desired UnitType.</returns>
    public static UnitGroup GetUnitGroup(UnitType unitType)
    {
      return UnitUtils.GetUnitGroup(unitType.ToUnitType());
    }

    /// <summary>
    /// Tests every DisplayUnitType value against the given UnitType, so the cost grows with the
    /// size of the enum.
    /// </summary>
    public static IList<DisplayUnitType> GetValidDisplayUnits(UnitType unitType)
    {
      return Enum.GetValues(typeof(DisplayUnitType)).Cast<DisplayUnitType>()
        .Where(dut => IsValidDisplayUnit(unitType, dut))
        .ToList();
    }

    /// <summary>
    /// Returns every enum value unfiltered, whether or not Revit treats it as a unit.
    /// </summary>
    public static IList<DisplayUnitType> GetValidDisplayUnits()
    {
      var validDisplayUnitTypes = Enum.GetValues(typeof(DisplayUnitType)).Cast<DisplayUnitType>().ToList();
      return validDisplayUnitTypes;
    }


    /// <summary>
    /// Returns every UnitType value, including any negative members, without checking them against
    /// Revit.
    /// </summary>
    public static IList<UnitType> GetValidUnitTypes()
    {
      var validUnitTypes =
        Enum.GetValues(typeof(UnitType)).Cast<UnitType>().ToList();
      return validUnitTypes;
    }

    public static bool IsValidDisplayUnit(UnitType unitType, DisplayUnitType displayUnit)
    {
      return UnitUtils.IsValidUnit(unitType.ToUnitType(), displayUnit.ToDisplayUnitType());
    }

    public static bool IsValidDisplayUnit(DisplayUnitType displayUnit)
    {
      return UnitUtils.IsUnit(displayUnit.ToDisplayUnitType());
    }

    /// <summary>
    /// A unit type counts as valid only when Revit treats its spec as measurable.
    /// </summary>
    public static bool IsValidUnitType(UnitType unitType)
    {
      var unitTypeId = unitType.ToUnitType();
      return UnitUtils.IsMeasurableSpec(unitTypeId);
    }
  }
}
