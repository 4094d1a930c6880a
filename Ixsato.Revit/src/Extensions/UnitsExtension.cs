/*
 * Lets Revit Units format options be read and written by UnitType, converting it through
 * ToUnitType before calling the matching Units overload.
 */
using Ixsato.Revit.DB;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions
{
  public static class UnitsExtension
  {
    public static FormatOptions GetFormatOptions(this Autodesk.Revit.DB.Units units, UnitType unitType)
    {
      return units.GetFormatOptions(unitType.ToUnitType());
    }

    public static void SetFormatOptions(this Autodesk.Revit.DB.Units units, UnitType unitType, FormatOptions formatOptions)
    {
      units.SetFormatOptions(unitType.ToUnitType(), formatOptions);
    }
  }
}
