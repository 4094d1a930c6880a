using System;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB;

/// <summary>
/// Each constructor accepts only the result type that fits its payload: a Plane for Coplanar, a
/// Line for Line or Coincicent, and an XYZ for Point. Any other pairing throws
/// ArgumentException. Payload properties not set by the chosen constructor stay null.
/// </summary>
public class PlaneIntersectionResult
{
	public PlaneIntersectionResult()
	{
		IntersectionResultType = PlaneIntersectionResultType.None;
	}

	public PlaneIntersectionResult(PlaneIntersectionResultType intersectionResultType, Plane intersectionPlane)
	{
		if (intersectionResultType != PlaneIntersectionResultType.Coplanar)
		{
			throw new ArgumentException(nameof(intersectionResultType));
		}
		IntersectionResultType = intersectionResultType;
		IntersectionPlane = intersectionPlane;
	}
	public PlaneIntersectionResult(PlaneIntersectionResultType intersectionResultType, Line intersectionLine)
	{
		if (intersectionResultType != PlaneIntersectionResultType.Line && intersectionResultType != PlaneIntersectionResultType.Coincicent)
		{
			throw new ArgumentException(nameof(intersectionResultType));
		}
		IntersectionResultType = intersectionResultType;
		IntersectionLine = intersectionLine;
	}
	public PlaneIntersectionResult(PlaneIntersectionResultType intersectionResultType, XYZ intersectionPoint)
	{
		if (intersectionResultType != PlaneIntersectionResultType.Point)
		{
			throw new ArgumentException(nameof(intersectionResultType));
		}
		IntersectionResultType = intersectionResultType;
		IntersectionPoint = intersectionPoint;
	}

	public PlaneIntersectionResultType IntersectionResultType { get; }
	public Plane IntersectionPlane { get; }
	public Line IntersectionLine { get; }
	public XYZ IntersectionPoint { get; }
}
