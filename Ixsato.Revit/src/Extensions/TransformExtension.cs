/*
 * Rotates a transform's local frame so that its X and/or Y basis points along a given world
 * direction. Each target is first expressed in the transform's own coordinates, then a rotation is
 * right-multiplied onto a copy so that it acts in that local frame. Aligning both axes runs the X
 * step and then the Y step.
 */
using Autodesk.Revit.DB;
using System;

namespace Ixsato.Revit.Extensions
{
    public static class TransformExtension
    {
        public static Transform Align_XVec(this Transform transform, XYZ xVec)
        {
            Transform result = new Transform(transform);
            // The inverse maps the world vector into local coordinates, so the rotation below is
            // built relative to BasisX.
            XYZ vECTOR_OLD = transform.Inverse.OfVector(xVec);
            if (!XYZExtension.IsParallel(XYZ.BasisX, vECTOR_OLD))
            {
                XYZ vECTOR_NEW = XYZ.BasisX.CrossProduct(vECTOR_OLD).Normalize();
                // The axis is perpendicular to both BasisX and the local target, and the signed
                // angle about it turns BasisX onto the target.
                result *= Transform.CreateRotation(vECTOR_NEW, XYZ.BasisX.AngleOnPlaneTo(vECTOR_OLD, vECTOR_NEW));
            }
            else if (!XYZExtension.IsEqualTo(vECTOR_OLD, XYZ.BasisX))
            {
                // A parallel but unequal target, such as the opposite direction, leaves no
                // cross-product axis, so a half turn about Z flips X.
                result *= Transform.CreateRotation(XYZ.BasisZ, Math.PI);
            }

            return result;
        }

        public static Transform Align_YVec(this Transform transform, XYZ yVec)
        {
            Transform result = new Transform(transform);
            XYZ vECTOR_OLD = transform.Inverse.OfVector(yVec);
            if (!XYZExtension.IsParallel(XYZ.BasisY, vECTOR_OLD))
            {
                XYZ vECTOR_NEW = XYZ.BasisY.CrossProduct(vECTOR_OLD).Normalize();
                result *= Transform.CreateRotation(vECTOR_NEW, XYZ.BasisY.AngleOnPlaneTo(vECTOR_OLD, vECTOR_NEW));
            }
            else if (!XYZExtension.IsEqualTo(vECTOR_OLD, XYZ.BasisY))
            {
                result *= Transform.CreateRotation(XYZ.BasisX, Math.PI);
            }

            return result;
        }

        public static Transform Align_XVecYVec(this Transform transform, XYZ xVec, XYZ yVec)
        {
            // The Y step rotates about an axis along local X, or flips about X, which leaves the
            // aligned X in place only when yVec is orthogonal to xVec.
            if (!XYZExtension.IsOrthogonal(xVec, yVec))
            {
                throw new InvalidOperationException("xVec and yVec are not orthogonal.");
            }
            transform = transform.Align_XVec(xVec);
            transform = transform.Align_YVec(yVec);
            return transform;
        }


        /// <summary>
        /// Returns an independent copy, so changes to the result leave the source transform
        /// unchanged.
        /// </summary>
        public static Transform Clone(this Transform transform)
        {
            return new Transform(transform);
        }

    }
}
