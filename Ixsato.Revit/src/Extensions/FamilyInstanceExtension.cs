/*
 * Places a family instance in the pose given by a transform applied to its current one. It uses
 * the same X-then-Y rotation sequence as the element transform extension, but rereads the
 * instance's transform after each step instead of tracking it. A move of its location point and an
 * optional mirror follow. The cast helpers expose the instance's location as a point or a curve.
 */
using System;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions;

public static class FamilyInstanceExtension
{
    public static void PlaceFromTransform(this FamilyInstance familyInstance, Transform transform, bool refreshDocument = false, bool manageReflection = false)
    {
        Document document = familyInstance.Document;
        ElementId correspondingElementId = familyInstance.Id;

        if (refreshDocument)
            document.Regenerate();

        // Desired axes are the instance's current axes mapped through the transform; the Y flip
        // below keeps them right-handed when the transform reflects.
        XYZ vector = transform.OfVector(familyInstance.GetTransform().BasisX);
        XYZ basisY = transform.OfVector(familyInstance.GetTransform().BasisY);
        XYZ vector2 = transform.OfVector(familyInstance.GetTransform().BasisZ);
        
        // Si los ejes no coinciden de manera ortogonal, se invierte el eje Y
        if (!vector.CrossProduct(basisY).Normalize().IsEqualTo(vector2, 1E-08))
            basisY = basisY.Negate();
        
        // Si los ejes X, Y y Z no son paralelos se realizan las correspondientes operaciones de rotación
        if (!familyInstance.GetTransform().BasisX.IsParallel(vector))
        {
            // GetTransform is called afresh here and in each later test, because every rotation
            // changes the instance's orientation.
            Line line = Line.CreateUnbound(XYZ.Zero, familyInstance.GetTransform().BasisX.CrossProduct(vector).Normalize());
            ElementTransformUtils.RotateElement(document, correspondingElementId, line, familyInstance.GetTransform().BasisX.AngleOnPlaneTo(vector, line.Direction));
        }

        if (!familyInstance.GetTransform().BasisX.IsEqualTo(vector, 1E-08))
        {
            // Half a turn about Z covers an X that still differs, such as one pointing the
            // opposite way.
            Line line2 = Line.CreateUnbound(XYZ.Zero, familyInstance.GetTransform().BasisZ);
            ElementTransformUtils.RotateElement(document, correspondingElementId, line2, Math.PI);
        }

        if (!familyInstance.GetTransform().BasisY.IsParallel(basisY))
        {
            Line line3 = Line.CreateUnbound(XYZ.Zero, familyInstance.GetTransform().BasisY.CrossProduct(basisY).Normalize());
            ElementTransformUtils.RotateElement(document, correspondingElementId, line3, familyInstance.GetTransform().BasisY.AngleOnPlaneTo(basisY, line3.Direction));
        }

        if (!familyInstance.GetTransform().BasisY.IsEqualTo(basisY, 1E-08))
        {
            Line line4 = Line.CreateUnbound(XYZ.Zero, familyInstance.GetTransform().BasisX);
            ElementTransformUtils.RotateElement(document, correspondingElementId, line4, Math.PI);
        }

        // This needs a point-based instance. The new origin is the current location point sent
        // through the transform, and the move happens only when the two points differ beyond the
        // tolerance.
        XYZ itemOrigin = familyInstance.LocationPoint().Point;
        XYZ targetOrigin = transform.OfPoint(itemOrigin);

        if (!itemOrigin.IsEqualTo(targetOrigin, 1E-08))
            familyInstance.Location.Move(targetOrigin - itemOrigin);
        // Mirroring comes after the move, across the plane through the transform's origin with the
        // transform's Y as its normal, matching the Y flip made for a reflecting transform.
        if (manageReflection && transform.HasReflection)
            ElementTransformUtils.MirrorElements(document, [familyInstance.Id], Plane.CreateByNormalAndOrigin(transform.BasisY, transform.Origin), false);
    }

    public static LocationPoint LocationPoint(this FamilyInstance familyInstance)
    {
        // The explicit cast throws InvalidCastException when the location is of another kind, such
        // as a curve, and yields null when there is no location.
        return (LocationPoint) familyInstance.Location;
    }
    
    public static LocationCurve LocationCurve(this FamilyInstance familyInstance)
    {
        return (LocationCurve) familyInstance.Location;
    }
}
