using System.IO;

namespace Ixsato.Revit.QuadriConnector.Core.Helpers;

public static class PathHelper
{
  /// <summary>
  /// The folder the connector's assemblies are loaded from (the add-in folder).
  /// </summary>
  public static string AssemblyDirectory => Path.GetDirectoryName(typeof(PathHelper).Assembly.Location);
}
