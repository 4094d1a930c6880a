using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Extension;

public static class ElementIdExtension
{
  /// <summary>
  ///   Returns the numeric value of an Autodesk.Revit.DB.ElementId across Revit versions. Important is only the number of the Id.
  /// </summary>
  /// <param name="elementId">The <see cref="ElementId" /> to wrap.</param>
  /// <returns>The value of this <see cref="ElementId" />.</returns>
#if REVIT2024 || REVIT2025
    public static long ValueWrapper(this ElementId elementId)
    {
      return elementId.Value;
    }
 #endif
#if REVIT2020 ||REVIT2021 || REVIT2022 || REVIT2023
  public static long ValueWrapper(this ElementId elementId)
  {
    return elementId.IntegerValue;
  }
#endif
}
