/*
 * Creates a horizontal sketch plane at the height of a plan view's cut plane, found as the view's
 * level elevation plus the cut-plane offset.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Helpers;

public static class ViewHelper
{
    public static SketchPlane GetCorrespondingSketchPlane(this ViewPlan viewPlan)
    {
        Document? document = viewPlan.Document;
        Level? level = document.GetElement(viewPlan.GenLevel.Id) as Level;
        double offset = viewPlan.GetViewRange().GetOffset(PlanViewPlane.CutPlane);

        // For example, a level at 10 with a cut offset of 4 gives a plane at z = 14.
        var plane = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, new XYZ(0, 0, level.Elevation + offset));
        return SketchPlane.Create(document, plane);
    }
}
