namespace Ixsato.Revit.Extensions;
/// <summary>
/// Helpers that classify a LinkElementId as a host reference, a linked reference or an invalid one.
/// </summary>
public static class LinkElementIdExtension
{
  /// <summary>
  /// Determines whether the linkElementId is a linkElement, i.e. is an element of a linked document.
  /// </summary>
  /// <param name="linkElementId"></param>
  /// <returns>True, if the linkElementId is a linkElement, i.e. is an element of a linked document, otherwise false.</returns>
  public static bool IsLinkElement(this LinkElementId linkElementId)
  {
    if (linkElementId.IsInvalid())
    {
      return false;
    }
    // A reference is treated as linked when it has no host id but does have a link instance id,
    // which is guaranteed because IsInvalid returned false.
    return linkElementId.HostElementId == ElementId.InvalidElementId;
  }

  /// <summary>
  /// Determines whether the linkElementId is an InvalidLinkElementId.
  /// </summary>
  /// <param name="linkElementId"></param>
  /// <returns>True, if the linkElementId is an InvalidLinkElementId, otherwise false.</returns>
  public static bool IsInvalid(this LinkElementId linkElementId)
  {
    // An id is invalid only when both the host part and the link part are invalid.
    return linkElementId.HostElementId == ElementId.InvalidElementId && linkElementId.LinkInstanceId == ElementId.InvalidElementId;
  }

  /// <summary>
  /// Determines whether the linkElementId is a hostElement.
  /// </summary>
  /// <param name="linkElementId"></param>
  /// <returns>True, if the linkElementId is a host element, otherwise false.</returns>
  public static bool IsHostElement(this LinkElementId linkElementId)
  {
    if (linkElementId.IsInvalid())
    {
      return false;
    }

    return linkElementId.HostElementId != ElementId.InvalidElementId;
  }
}
