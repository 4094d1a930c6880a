/*
 * Reorients and moves Revit elements so that a frame they are assumed to carry, the origin
 * transform, ends up matching a target transform. Every overload funnels into the list-based
 * method, and those without an origin frame pass Identity. That method aligns X first and then Y
 * by rotating the elements about axes through the world origin. A running copy of the frame is
 * updated after each rotation, the elements are optionally mirrored, and a final translation is
 * worked out from that running frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
// Autodesk.Revit.DB.Element, Autodesk.Revit.DB.Document, XYZ, Transform, Plane, ElementId, ElementTransformUtils

namespace Ixsato.Revit.Extensions;

public static class ElementTransformExtension
{
    /// <summary>
    /// Wraps the element's id and document into a one-item list, so the element is treated as lying
    /// on the world axes at the world origin.
    /// </summary>
    public static void Transform(
        this Element element,
        Transform transform,
        bool refreshDocument = false,
        bool manageReflection = false)
    {
        ElementId elementId = element.Id;
        Document document = element.Document;
        List<ElementId> elementIds = [elementId];
        
        Transform(elementIds, document, Autodesk.Revit.DB.Transform.Identity, transform, refreshDocument, manageReflection);
    }

    public static void Transform(
        this ElementId elementId,
        Document document,
        Transform transform,
        bool refreshDocument = false,
        bool manageReflection = false)
    {
        List<ElementId> elementIds = [elementId];
        Transform(elementIds, document, Autodesk.Revit.DB.Transform.Identity, transform, refreshDocument, manageReflection);
    }

    /// <summary>
    /// Single-id form that keeps an explicit origin frame, for elements whose current orientation
    /// is not the world axes.
    /// </summary>
    public static void Transform(
        this ElementId elementId,
        Document document,
        Transform originTransform,
        Transform targetTransform,
        bool refreshDocument = false,
        bool manageReflection = false)
    {
        List<ElementId> elementIds = [elementId];
        Transform(elementIds, document, originTransform, targetTransform, refreshDocument, manageReflection);
    }

    public static void Transform(
        this IEnumerable<ElementId> elementIds,
        Document document,
        Transform transform,
        bool refreshDocument = false,
        bool manageReflection = false)
    {
        Transform(elementIds, document, Autodesk.Revit.DB.Transform.Identity, transform, refreshDocument, manageReflection);
    }

    public static void Transform(
        this IEnumerable<ElementId> elementIds,
        Document document,
        Transform originTransform,
        Transform targetTransform,
        bool refreshDocument = false,
        bool manageReflection = false)
    {
        // Running copy of the elements' frame; each rotation below is composed onto it in local
        // coordinates, so later steps read updated axes without querying the document.
        Transform transform = originTransform;
        // Materialised once, so the enumerable is not re-enumerated for each Revit call.
        var list = elementIds.ToList();

        if (refreshDocument)
            document.Regenerate();

        // Desired axes are the origin frame's basis vectors carried through the target; with an
        // identity origin they are simply the target's basis vectors.
        XYZ vector = targetTransform.OfVector(transform.BasisX);
        XYZ basisY = targetTransform.OfVector(transform.BasisY);
        // Example: a target that mirrors X sends the identity axes to (-1,0,0), (0,1,0), (0,0,1).
        // Their X×Y is (0,0,-1), not Z, so the check below flips Y to (0,-1,0), giving a
        // right-handed set that rotations alone can reach.
        XYZ vector2 = targetTransform.OfVector(transform.BasisZ);
        
        // Si los ejes no coinciden de manera ortogonal, se invierte el eje Y
        if (!vector.CrossProduct(basisY).Normalize().IsEqualTo(vector2, 1E-08))
            basisY = basisY.Negate();
        
        // Si los ejes X, Y y Z no son paralelos se realizan las correspondientes operaciones de rotación
        if (!transform.BasisX.IsParallel(vector))
        {
            using Line line = Line.CreateUnbound(XYZ.Zero, transform.BasisX.CrossProduct(vector).Normalize());
            // Signed angle from current X to desired X, measured about the cross-product axis, so
            // the turn brings X onto the target. The axis passes through the world origin, which
            // also shifts positions; the final move accounts for this.
            double num = transform.BasisX.AngleOnPlaneTo(vector, line.Direction);
            ElementTransformUtils.RotateElements(document, list, line, num);
            // Applies the same rotation to the running frame: the world axis and point are taken
            // into its local coordinates through its inverse and then post-multiplied, so the
            // frame stays where the elements now are.
            transform *= Autodesk.Revit.DB.Transform.CreateRotationAtPoint(transform.Inverse.OfVector(line.Direction), num, transform.Inverse.OfPoint(line.Origin));
        }

        if (!transform.BasisX.IsEqualTo(vector, 1E-08))
        {
            using Line line2 = Line.CreateUnbound(XYZ.Zero, transform.BasisZ);
            // Reached when X still differs after the first step, for instance when it points the
            // opposite way; half a turn about the current Z reverses X and leaves Z in place.
            ElementTransformUtils.RotateElements(document, list, line2, Math.PI);
            transform *= Autodesk.Revit.DB.Transform.CreateRotationAtPoint(transform.Inverse.OfVector(line2.Direction), Math.PI, transform.Inverse.OfPoint(line2.Origin));
        }

        if (!transform.BasisY.IsParallel(basisY))
        {
            using Line line3 = Line.CreateUnbound(XYZ.Zero, transform.BasisY.CrossProduct(basisY).Normalize());
            // Same alignment for Y. When both Y vectors are perpendicular to the already aligned
            // X, the cross-product axis lies along X, so X is not disturbed.
            double num2 = transform.BasisY.AngleOnPlaneTo(basisY, line3.Direction);
            ElementTransformUtils.RotateElements(document, list, line3, num2);
            transform *= Autodesk.Revit.DB.Transform.CreateRotationAtPoint(transform.Inverse.OfVector(line3.Direction), num2, transform.Inverse.OfPoint(line3.Origin));
        }

        if (!transform.BasisY.IsEqualTo(basisY, 1E-08))
        {
            using Line line4 = Line.CreateUnbound(XYZ.Zero, transform.BasisX);
            // Half a turn about the current X reverses a Y that is still opposite, keeping the
            // aligned X.
            ElementTransformUtils.RotateElements(document, list, line4, Math.PI);
            transform *= Autodesk.Revit.DB.Transform.CreateRotationAtPoint(transform.Inverse.OfVector(line4.Direction), Math.PI, transform.Inverse.OfPoint(line4.Origin));
        }

        if (manageReflection && targetTransform.HasReflection)
        {
            // Mirror plane through the running origin, spanned by X and Z, so it flips Y, the axis
            // that was negated earlier for a reflecting target.
            Plane plane = Plane.CreateByOriginAndBasis(transform.Origin, transform.BasisX, transform.BasisZ);

            if (manageReflection)
                ElementTransformUtils.MirrorElements(document, list, plane, false);

            // The reflection is expressed in the running frame's local coordinates before
            // composing, as with the rotations.
            transform *= Autodesk.Revit.DB.Transform.CreateReflection(plane.Transform(transform.Inverse));
        }

        // The translation compares the origins of the two inverse frames, and the difference is
        // turned into a world displacement through the running frame before moving.
        XYZ origin = transform.Inverse.Origin;
        XYZ origin2 = targetTransform.Inverse.Origin;
        XYZ xyz = origin - origin2;

        // Si el origen no coincide con el deseado se mueven los elementos
        if (!xyz.IsEqualTo(XYZ.Zero, 1E-08))
        {
            ElementTransformUtils.MoveElements(document, list, transform.OfVector(xyz));
            transform *= Autodesk.Revit.DB.Transform.CreateTranslation(xyz);
        }
    }
}
