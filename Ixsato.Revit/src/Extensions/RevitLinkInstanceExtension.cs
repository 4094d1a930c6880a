using System.Diagnostics;

namespace Ixsato.Revit.Extensions;
/// <summary>
/// A static class to extend RevitLinkInstances.
/// </summary>
public static class RevitLinkInstanceExtension
{
  /// <summary>
  /// Determines whether this RevitLinkInstance is loaded.
  /// </summary>
  /// <param name="revitLinkInstance">The RevitLinkInstance.</param>
  /// <returns>True, if this RevitLinkInstance is loaded, otherwise false.</returns>
  [DebuggerNonUserCode]
  public static bool IsLoaded(this RevitLinkInstance revitLinkInstance)
  {
    // The type is looked up in the instance's document; if the element is not a RevitLinkType, the
    // cast yields null.
    return (revitLinkInstance.Document.GetElement(revitLinkInstance.GetTypeId()) as RevitLinkType).IsLoaded();
  }

  /// <summary>
  /// Gets the Document of the linked RevitLinkInstance.
  /// </summary>
  /// <param name="revitLinkInstance">The RevitLinkInstance.</param>
  /// <param name="linkDocument">The linked Document.</param>
  /// <returns>True, if this linked document could be found, otherwise false.</returns>
  public static bool TryGetDocument(this RevitLinkInstance revitLinkInstance, out Document linkDocument)
  {
    linkDocument = revitLinkInstance.GetLinkDocument();
    // GetLinkDocument returns null when the link is not loaded, which becomes a false result here.
    return linkDocument is not null;
  }

  /// <summary>
  /// Gets the <see cref="RevitLinkType"/> of this <see cref="RevitLinkInstance"/>.
  /// </summary>
  /// <param name="revitLinkInstance">The <see cref="RevitLinkInstance"/>.</param>
  /// <returns>The <see cref="RevitLinkType"/>.</returns>
  [DebuggerNonUserCode]
  public static RevitLinkType GetRevitLinkType(this RevitLinkInstance revitLinkInstance)
  {
    // A direct cast throws if the type element is not a RevitLinkType.
    return (RevitLinkType)revitLinkInstance.Document.GetElement(revitLinkInstance.GetTypeId());
  }
}
