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

  /// <summary>
  /// Determines whether the parameter is an occurrence or a type parameter: a parameter held by an
  /// element type of the document is a type parameter, any other one an occurrence parameter.
  /// </summary>
  /// <param name="parameter">The parameter.</param>
  /// <param name="document">The document the parameter's element belongs to.</param>
  /// <param name="parameterApplicationType">The application type asked for.</param>
  /// <returns>True, if the parameter has this application type, otherwise false.</returns>
  public static bool IsParameterApplicationType(this Parameter parameter, Document document, Ixsato.Revit.DB.ParameterApplicationType parameterApplicationType)
  {
    var isType = document.GetElement(parameter.Element.Id) is ElementType;
    return parameterApplicationType == (isType ? Ixsato.Revit.DB.ParameterApplicationType.Type : Ixsato.Revit.DB.ParameterApplicationType.Occurence);
  }

}
