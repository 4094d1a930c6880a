using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using Ixsato.Revit.Comparers;
using Ixsato.Revit.Exceptions;

using static Ixsato.Revit.Comparers.DocumentComparer;
using static Ixsato.Revit.Comparers.ElementComparer<Autodesk.Revit.DB.RevitLinkType>;

namespace Ixsato.Revit.Extensions;

/// <summary>
/// A static class to extend RevitLinkTypes.
/// </summary>
public static class RevitLinkTypeExtension
{
  /// <summary>
  /// Determines whether this RevitLinkType is loaded.
  /// </summary>
  /// <param name="revitLinkType">The revit link type</param>
  /// <returns>True, if this RevitLinkType is loaded, otherwise false.</returns>
  [DebuggerNonUserCode]
  public static bool IsLoaded(this RevitLinkType revitLinkType)
  {
    return RevitLinkType.IsLoaded(revitLinkType.Document, revitLinkType.Id);
  }

  /// <summary>
  /// Gets the path name of this revitLinkType.
  /// </summary>
  /// <param name="revitLinkType"></param>
  /// <returns>The path name of this revitLinkType.</returns>
  [DebuggerNonUserCode]
  public static string GetLinkPathName(this RevitLinkType revitLinkType)
  {
    // The absolute path is converted to the user-visible form so it can be compared against
    // Document.PathName.
    return ModelPathUtils.ConvertModelPathToUserVisiblePath(revitLinkType.GetExternalFileReference().GetAbsolutePath());
  }

  /// <summary>
  /// Gets the Document of the specified RevitLinkType.
  /// </summary>
  /// <param name="revitLinkType">The specified RevitLinkType.</param>
  /// <returns>The Document.</returns>
  [DebuggerNonUserCode]
  public static Document GetLinkDocument(this RevitLinkType revitLinkType)
  {
    string pathname = revitLinkType.GetLinkPathName();
    // An unloaded link has no open document to search.
    if (!revitLinkType.IsLoaded())
    {
      return null;
    }
#pragma warning disable 0618
    // First throws when no open document has a matching path.
    return revitLinkType.Document.Application.Documents.Cast<Document>().First(d => d.PathName == pathname);
  }

  /// <summary>
  /// Gets the <see cref="RevitLinkType"/> from the document of child-<see cref="RevitLinkType"/>. The child-<see cref="RevitLinkType"/> is nested under given <see cref="RevitLinkType"/>.
  /// </summary>
  /// <param name="parentRevitLinkType">The parent <see cref="RevitLinkType"/> is located in the current document.</param>
  /// <param name="childRevitLinkType">The child <see cref="RevitLinkType"/> is nested under the parent <see cref="RevitLinkType"/>.</param>
  /// <returns>The child <see cref="RevitLinkType"/> loaded in the document of the parent <see cref="RevitLinkType"/>.</returns>
  /// <exception cref="RevitLinkTypeIsNotChild"></exception>
  [DebuggerNonUserCode]
  public static RevitLinkType GetRevitLinkTypeInLinkDocument(this RevitLinkType parentRevitLinkType, RevitLinkType childRevitLinkType)
  {
    Document parentDoc = parentRevitLinkType.Document;
    Document linkdocument = parentRevitLinkType.GetLinkDocument();
    // The child must belong to the same document as the parent, since its parent chain is walked
    // in that document.
    if (!EqualsDocument(parentRevitLinkType.Document, childRevitLinkType.Document))
    {
      throw new RevitLinkTypeIsNotChild(parentRevitLinkType, childRevitLinkType);
    }

    RevitLinkType childRevitLinkTypeInParent = childRevitLinkType;
    var revitLinkTypeIdsList = new List<RevitLinkType>();
    // The loop climbs from the child through parent ids until it reaches the given parent; a break
    // in the chain means the child is not nested under it.
    do
    {
      revitLinkTypeIdsList.Add(childRevitLinkTypeInParent);
      childRevitLinkTypeInParent = parentDoc.GetElement(childRevitLinkTypeInParent.GetParentId()) as RevitLinkType;
      if (childRevitLinkTypeInParent is null)
      {
        throw new RevitLinkTypeIsNotChild(parentRevitLinkType, childRevitLinkType);
      }
    }
    while (!EqualsElement(childRevitLinkTypeInParent, parentRevitLinkType));

    // After reversing, the list runs from the top-level link down to the child, so each step can
    // descend one level in the linked document.
    revitLinkTypeIdsList.Reverse();

    RevitLinkType newRevitLinkType = null;
    for (int i = 0; i < revitLinkTypeIdsList.Count; i++)
    {
      RevitLinkType revitLinkType = revitLinkTypeIdsList[i];
      if (newRevitLinkType is null)
      {
        // The first level is found among the top-level links of the linked document by matching
        // paths.
        newRevitLinkType = new FilteredElementCollector(linkdocument).WhereElementIsElementType()
          .OfType<RevitLinkType>().Where(rlt => !rlt.IsNestedLink)
          .FirstOrDefault(rlt => revitLinkType.GetLinkPathName() == rlt.GetLinkPathName());
      }
      else
      {
        // Deeper levels are found only among the children of the link matched on the previous
        // level.
        newRevitLinkType = newRevitLinkType.GetChildIds()
        .Select(id => linkdocument.GetElement(id) as RevitLinkType)
        .FirstOrDefault(rlt => revitLinkType.GetLinkPathName() == rlt.GetLinkPathName());
      }
      if (newRevitLinkType is null)
      {
        return null;
      }
    }

    return newRevitLinkType;
#pragma warning restore 0618
  }

  /// <summary>
  /// Gets all <see cref="RevitLinkInstance"/> of this <see cref="RevitLinkType"/>.
  /// </summary>
  /// <param name="revitLinkType"></param>
  /// <returns>All <see cref="RevitLinkInstance"/> of the specified <see cref="RevitLinkType"/></returns>
  [DebuggerNonUserCode]
  public static IEnumerable<RevitLinkInstance> GetRevitLinkInstances(this RevitLinkType revitLinkType)
  {
    // Instances are tied to the type only through their type id, and the result is materialized
    // into a list.
    return new FilteredElementCollector(revitLinkType.Document)
        .WhereElementIsNotElementType()
        .OfType<RevitLinkInstance>().Where(rli => rli.GetTypeId() == revitLinkType.Id).ToList();
  }

  /// <summary>
  /// Tries to get the parent <see cref="RevitLinkType"/> of a nested <see cref="RevitLinkType"/>.
  /// </summary>
  /// <param name="revitLinkType">The nested <see cref="RevitLinkType"/> to find the parent <see cref="RevitLinkType"/>.</param>
  /// <param name="parentRevitLinkType">The parent <see cref="RevitLinkType"/>.</param>
  /// <returns>True, if the parent <see cref="RevitLinkType"/> of given nested <see cref="RevitLinkType"/> could be found, otherwise false.</returns>
  [DebuggerNonUserCode]
  public static bool TryGetParent(this RevitLinkType revitLinkType, out RevitLinkType parentRevitLinkType)
  {
    ElementId parentId = revitLinkType.GetParentId();
    // A top-level link has no parent element, so the cast gives null and the method returns false.
    parentRevitLinkType = revitLinkType.Document.GetElement(parentId) as RevitLinkType;

    return parentRevitLinkType is not null;
  }
}
