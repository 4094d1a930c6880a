using Autodesk.Revit.DB;

using Ixsato.Revit.QuadriConnector.Core.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Services;

public static class DocumentExtension
{
  private static readonly ModelsConfigurationService _modelsConfigurationService = new();

  /// <summary>
  /// The models configuration service of the connector, on the document it was last switched to.
  /// </summary>
  public static IModelsConfigurationService CurrentModelsConfigurationService => _modelsConfigurationService;

  /// <summary>
  /// The models configuration service of the connector, switched to the given document.
  /// </summary>
  public static IModelsConfigurationService ModelsConfigurationService(this Document document)
  {
    _modelsConfigurationService.GetModelsConfigurationDataFactory<ModelsConfigurationDataFactory>(document);
    return _modelsConfigurationService;
  }
}

public static class DocumentPathExtension
{
  /// <summary>
  /// The folder of the document's file.
  /// </summary>
  public static string ProjectPath(this Document document) => System.IO.Path.GetDirectoryName(document.PathName);
}
