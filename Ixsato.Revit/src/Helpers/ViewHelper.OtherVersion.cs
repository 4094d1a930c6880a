using Autodesk.Revit.DB;

namespace Ixsato.Revit.Helpers
{
  public static class ViewHelper
  {
    /// <summary>
    /// Creates a horizontal sketch plane at the top clip height of the plan's view range; this adds
    /// an element, so it needs an open transaction.
    /// </summary>
    public static SketchPlane GetCorrespondingSketchPlane(this ViewPlan viewPlan)
    {
      Document doc = viewPlan.Document;
      Level lvl = doc.GetElement(viewPlan.GetViewRange().GetLevelId(PlanViewPlane.TopClipPlane)) as Level
        ?? viewPlan.GenLevel;
      // The offset is relative to the top clip plane's level, so the plane's height is that level's
      // elevation plus this value.
      double offset = viewPlan.GetViewRange().GetOffset(PlanViewPlane.TopClipPlane);
      // Only Z matters for a horizontal plane; X and Y stay at zero.
      XYZ origin = new XYZ(0, 0, lvl.Elevation + offset);

      Plane geomPlane = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, origin);
      SketchPlane sketchPlane = SketchPlane.Create(doc, geomPlane);
      return sketchPlane;
    }
  }
}
