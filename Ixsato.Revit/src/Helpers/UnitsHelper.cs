/*
 * For a display unit type, finds the first unit type with a non-negative value that UnitHelper
 * accepts with it, falling back to UT_Custom. Each answer is cached in a static dictionary, so the
 * enum scan runs once per display unit.
 */
using System;
using System.Collections.Generic;
using Ixsato.Revit.DB;

namespace Ixsato.Revit.Helpers
{
  public static class UnitsHelper
  {
    private static readonly SortedDictionary<DisplayUnitType, UnitType> _unitTypeByDisplayUnitType =
      new SortedDictionary<DisplayUnitType, UnitType>();

    public static UnitType GetUnitType(DisplayUnitType displayUnitType)
    {
      UnitType getUnitType(DisplayUnitType dut)
      {
        foreach (UnitType ut in Enum.GetValues(typeof(UnitType)))
        {
          if (0 > (int)ut)
            continue;
          if (UnitHelper.IsValidDisplayUnit(ut, dut))
          {
            return ut;
          }
        }

        return UnitType.UT_Custom;
      }

      if (!_unitTypeByDisplayUnitType.TryGetValue(displayUnitType, out var unitType))
      {
        _unitTypeByDisplayUnitType.Add(displayUnitType, unitType = getUnitType(displayUnitType));
      }

      return unitType;
    }
  }
}
