namespace Ixsato.Revit.Extensions;

/// <summary>
/// A static class to extend parameter.
/// </summary>
public static class ParameterExtension
{

  /// <summary>
  /// Determines whether the parameter is a measurable value.
  /// </summary>
  /// <param name="parameter">The parameter.</param>
  /// <returns>True, if the parameter is a measurable value, otherwise false.</returns>
  public static bool IsMeasurableSpec(this Parameter parameter)
  {
    // The spec comes from the definition's data type, so any parameter with a measurable spec
    // qualifies regardless of its value.
    return UnitUtils.IsMeasurableSpec(parameter.Definition.GetDataType());
  }

}
