using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions
{
    /// <summary>
    /// Sets format options through the older display unit enum, as UnitsExtension does for units.
    /// </summary>
    public static class FormatOptionsExtension
    {
        public static void SetDisplayUnitType(this FormatOptions formatOptions, DB.DisplayUnitType displayUnitType)
        {
            formatOptions.SetUnitTypeId(displayUnitType.ToDisplayUnitType());
        }
    }
}
