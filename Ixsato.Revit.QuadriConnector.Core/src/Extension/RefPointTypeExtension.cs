/*
 * Builds the transform that places geometry according to a reference point's offset string. Three
 * shifts, a rotation angle and a rotation centre are parsed from that string and composed into one
 * transform. When the document's project position angle lies inside the AppConstants thresholds, a
 * transform built from the project position is appended to it.
 */
#region

using System;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Autodesk.Revit.DB;

#endregion

namespace Ixsato.Revit.QuadriConnector.Core.Extension;

public static class RefPointTypeExtension
{
    public static Transform GetTransformTo(this RefPointType refPointType, Document document)
    {
        var transform = Transform.Identity;


        // A null or empty offset, a field count other than six, or any field that fails to parse
        // gives the identity transform and leaves geometry unmoved.
        if (refPointType.RevitZeheOffset is not { Length: > 0 } zeheOffsetAsString)
        {
            return transform;
        }

        // In order, the fields are the X, Y and Z shifts, the rotation angle, and the X and Y of
        // the rotation centre; the CSV decimal separator is replaced before each parse.
        var textAsString = zeheOffsetAsString.Split([AppConstants.ZehlparameterDelimiterStandard],
            StringSplitOptions.RemoveEmptyEntries);


        if (textAsString.Length != 6 ||
            !double.TryParse(textAsString[0].Replace(AppConstants.DecimalSeparatorCsv,
                AppConstants.DecimalSeparatorRevit), out var zeheX) ||
            !double.TryParse(textAsString[1].Replace(AppConstants.DecimalSeparatorCsv,
                AppConstants.DecimalSeparatorRevit), out var zeheY) ||
            !double.TryParse(textAsString[2].Replace(AppConstants.DecimalSeparatorCsv,
                AppConstants.DecimalSeparatorRevit), out var zeheZ) ||
            !double.TryParse(textAsString[3].Replace(AppConstants.DecimalSeparatorCsv,
                AppConstants.DecimalSeparatorRevit), out var zehePhi) ||
            !double.TryParse(textAsString[4].Replace(AppConstants.DecimalSeparatorCsv,
                AppConstants.DecimalSeparatorRevit), out var angleHorizontalX) ||
            !double.TryParse(textAsString[5].Replace(AppConstants.DecimalSeparatorCsv,
                AppConstants.DecimalSeparatorRevit), out var angleHorizontalY))
        {
            return transform;
        }





        var transX = Transform.CreateTranslation(new XYZ(zeheX, 0, 0));

        var transY = Transform.CreateTranslation(new XYZ(0, zeheY, 0));

        var transZ = Transform.CreateTranslation(new XYZ(0, 0, zeheZ));

        // Because transform is still the identity here, the centre is simply the parsed X and Y at
        // zero height.
        var rotCenter = transform.OfVector(new XYZ(angleHorizontalX, angleHorizontalY, 0));


        var rotPhi = Transform.CreateRotationAtPoint(
            new XYZ(0, 0, 1),
            -zehePhi * AppConstants.AngleInRadians,
            rotCenter);

        // With Multiply, the right-hand transform acts on a point first, so a point is rotated
        // about the centre and then shifted. Example: shifts 10, 20 and 0 with angle 0 move point
        // (1, 1, 0) to (11, 21, 0).
        transform = transform.Multiply(transX);
        transform = transform.Multiply(transY);
        transform = transform.Multiply(transZ);
        transform = transform.Multiply(rotPhi);


        // The project position is read at the internal origin; when its angle is outside the
        // range, the offset transform is returned alone.
        if (document.ActiveProjectLocation.GetProjectPosition(XYZ.Zero) is not
            { Angle: >= AppConstants.EastAngleMinThreshold and <= AppConstants.EastAngleMaxThreshold } projectLocationEastWest)
        {
            return transform;
        }

        var copyOfTransform = Transform.Identity;

        var transProjectLocationPosition = Transform.CreateTranslation(new XYZ(projectLocationEastWest.EastWest, 0,
            0));
        var transProjectLocationNorthSouth =
            Transform.CreateTranslation(new XYZ(0, projectLocationEastWest.NorthSouth, 0));
        var transProjectLocationElevation =
            Transform.CreateTranslation(new XYZ(0, 0, projectLocationEastWest.Elevation));
        // This rotation turns about the offset transform's origin; because copyOfTransform is
        // appended on the right, it acts on points before the offset transform does.
        var rotPhiProjectLocation = Transform.CreateRotationAtPoint(new XYZ(0, 0, 1),
            -projectLocationEastWest.Angle * AppConstants.AngleInRadians,
            transform.Origin);
        copyOfTransform = copyOfTransform.Multiply(transProjectLocationPosition);
        copyOfTransform = copyOfTransform.Multiply(transProjectLocationNorthSouth);
        copyOfTransform = copyOfTransform.Multiply(transProjectLocationElevation);
        copyOfTransform = copyOfTransform.Multiply(rotPhiProjectLocation);

        transform = transform.Multiply(copyOfTransform);


        return transform;
    }
}
