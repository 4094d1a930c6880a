/*
 * Reads a floor's sketch, sketch plane, elevations and boundary profile. The profile is the
 * sketch's curve loops shifted vertically from the sketch plane's height to a chosen elevation,
 * and the matching shifted plane is returned alongside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixsato.Revit.DB;
using Autodesk.Revit.DB;

// Autodesk.Revit.DB.Floor, CurveArray, XYZ, CurveLoop, Plane, Transform, BuiltInParameter, Sketch, SketchPlane, Element

namespace Ixsato.Revit.Extensions;

public static class FloorExtension
{
    public static Sketch GetSketch(this Floor floor)
    {
        // Returns the first dependent Sketch, or null when the floor has none.
        return floor.GetDependentElements(new ElementClassFilter(typeof(Sketch))).Select(id => floor.Document.GetElement(id)).Cast<Sketch>().FirstOrDefault();
    }

    public static SketchPlane GetSketchPlane(this Floor floor)
    {
        return floor.GetDependentElements(new ElementClassFilter(typeof(SketchPlane))).Select(id => floor.Document.GetElement(id)).Cast<SketchPlane>().FirstOrDefault();
    }

    public static IList<CurveLoop> GetProfile(this Floor floor, FloorElevationType floorElevationType = FloorElevationType.BottomElevation)
    {
        return floor.GetProfile(out Plane _, floorElevationType);
    }

    public static IList<CurveLoop> GetProfile(this Floor floor, out Plane plane, FloorElevationType floorElevationType = FloorElevationType.BottomElevation)
    {
        // Example: a sketch plane at 10 and a requested elevation of 9.5 give a translation of (0,
        // 0, -0.5), which is applied to the plane and to every loop.
        double elevation = floor.GetElevation(FloorElevationType.SketchPlaneElevation);
        double elevation2 = floor.GetElevation(floorElevationType);
        Transform transform = Transform.CreateTranslation(new XYZ(0.0, 0.0, elevation2) - new XYZ(0.0, 0.0, elevation));
        plane = floor.GetSketchPlane().GetPlane().Transform(transform);
        // Each curve array of the sketch profile becomes one loop; CurveLoop.Create throws if its
        // curves are not contiguous.
        return floor.GetSketch().Profile.Cast<CurveArray>().Select(ca =>
        {
            CurveLoop curveLoop = CurveLoop.Create(ca.Cast<Curve>().ToList());
            curveLoop.Transform(transform);
            return curveLoop;
        }).ToList();
    }

    public static double GetElevation(this Floor floor, FloorElevationType floorElevationType = FloorElevationType.BottomElevation)
    {
        // Two cases read a built-in parameter chosen by numeric id, the third uses the height of
        // the sketch plane's origin, and any other value throws.
        switch (floorElevationType)
        {
            case FloorElevationType.BottomElevation:
                return floor.get_Parameter((BuiltInParameter)(-1001561L)).AsDouble();
            case FloorElevationType.TopElevation:
                return floor.get_Parameter((BuiltInParameter)(-1001598L)).AsDouble();
            case FloorElevationType.SketchPlaneElevation:
                return floor.GetSketchPlane().GetPlane().Origin.Z;
            default:
                throw new NotImplementedException();
        }
    }
}
