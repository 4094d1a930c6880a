/*
 * Builds a sketch plane from a reference in a document. GetPlane does this inside a named document
 * modification and returns a copy of the sketch plane's plane.
 */
namespace Ixsato.Revit.Extensions;
/// <summary>
/// A static class to extend references.
/// </summary>
public static class ReferenceExtension
{
  public static SketchPlane CreateSketchPlane(this Reference reference, Document document)
  {
    return SketchPlane.Create(document, reference);
  }

  public static Plane GetPlane(this Reference reference, Document document)
  {
    return document.Modify("get plane from reference", t => reference.CreateSketchPlane(document).GetPlane().Copy());
  }
}
