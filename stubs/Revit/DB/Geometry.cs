// Stand-in for the Revit API's geometry (RevitAPI.dll, Autodesk.Revit.DB): points, vectors, transforms, planes,
// lines, arcs, curve loops and bounding boxes with real arithmetic, written from the calls this repository makes.
using System.Collections;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Dispose does nothing in this stub, whereas in Revit a geometry object's Dispose releases the
    /// native object behind it.
    /// </summary>
    public class GeometryObject : IDisposable
    {
        public void Dispose() { }

        /// <summary>
        /// Both ids have public setters in this stub; in Revit they are read-only, and
        /// GeometryObject.Id there is an integer, not an ElementId.
        /// </summary>
        public ElementId GraphicsStyleId { get; set; } = ElementId.InvalidElementId;
        public ElementId Id { get; set; } = ElementId.InvalidElementId;
    }

    public class XYZ
    {
        internal const double Tolerance = 1e-9;

        public XYZ() : this(0, 0, 0) { }
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public double this[int index] => index == 0 ? X : index == 1 ? Y : index == 2 ? Z : throw new ArgumentOutOfRangeException(nameof(index));

        public static XYZ Zero { get; } = new XYZ(0, 0, 0);
        public static XYZ BasisX { get; } = new XYZ(1, 0, 0);
        public static XYZ BasisY { get; } = new XYZ(0, 1, 0);
        public static XYZ BasisZ { get; } = new XYZ(0, 0, 1);

        public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);
        public bool IsZeroLength() => GetLength() < Tolerance;
        public XYZ Normalize() { var l = GetLength(); return l < Tolerance ? Zero : new XYZ(X / l, Y / l, Z / l); }
        public XYZ Negate() => new XYZ(-X, -Y, -Z);
        public XYZ Add(XYZ o) => new XYZ(X + o.X, Y + o.Y, Z + o.Z);
        public XYZ Subtract(XYZ o) => new XYZ(X - o.X, Y - o.Y, Z - o.Z);
        public XYZ Multiply(double v) => new XYZ(X * v, Y * v, Z * v);
        public XYZ Divide(double v) => new XYZ(X / v, Y / v, Z / v);
        public double DotProduct(XYZ o) => X * o.X + Y * o.Y + Z * o.Z;
        public XYZ CrossProduct(XYZ o) => new XYZ(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X);
        public double TripleProduct(XYZ m, XYZ n) => DotProduct(m.CrossProduct(n));
        public double DistanceTo(XYZ o) => Subtract(o).GetLength();
        public bool IsAlmostEqualTo(XYZ o) => IsAlmostEqualTo(o, Tolerance);
        public bool IsAlmostEqualTo(XYZ o, double tolerance) => Math.Abs(X - o.X) <= tolerance && Math.Abs(Y - o.Y) <= tolerance && Math.Abs(Z - o.Z) <= tolerance;

        /// <summary>Counterclockwise angle in [0, 2π) from this vector to <paramref name="o"/>, both projected on the plane of <paramref name="normal"/>.</summary>
        public double AngleOnPlaneTo(XYZ o, XYZ normal)
        {
            var n = normal.Normalize();
            var a = Subtract(n.Multiply(DotProduct(n)));
            var b = o.Subtract(n.Multiply(o.DotProduct(n)));
            var angle = Math.Atan2(n.DotProduct(a.CrossProduct(b)), a.DotProduct(b));
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }

        public static XYZ operator +(XYZ a, XYZ b) => a.Add(b);
        public static XYZ operator -(XYZ a, XYZ b) => a.Subtract(b);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double v) => a.Multiply(v);
        public static XYZ operator *(double v, XYZ a) => a.Multiply(v);
        public static XYZ operator /(XYZ a, double v) => a.Divide(v);

        public override string ToString() => $"({X:0.######}, {Y:0.######}, {Z:0.######})";
    }

    public class UV
    {
        public UV() { }
        public UV(double u, double v) { U = u; V = v; }
        public double U { get; }
        public double V { get; }
    }

    /// <summary>An affine transform: a 3×3 basis (columns BasisX, BasisY, BasisZ) and a translation Origin.</summary>
    public class Transform
    {
        public Transform(Transform source)
        {
            BasisX = source.BasisX; BasisY = source.BasisY; BasisZ = source.BasisZ; Origin = source.Origin;
        }

        private Transform(XYZ x, XYZ y, XYZ z, XYZ origin) { BasisX = x; BasisY = y; BasisZ = z; Origin = origin; }

        public XYZ BasisX { get; set; }
        public XYZ BasisY { get; set; }
        public XYZ BasisZ { get; set; }
        public XYZ Origin { get; set; }

        public static Transform Identity => new Transform(XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ, XYZ.Zero);
        public double Determinant => BasisX.TripleProduct(BasisY, BasisZ);
        public bool HasReflection => Determinant < 0;
        public double Scale => BasisX.GetLength();

        public static Transform CreateTranslation(XYZ v) => new Transform(XYZ.BasisX, XYZ.BasisY, XYZ.BasisZ, v);

        /// <summary>Rotation about an axis through the origin (Rodrigues' formula).</summary>
        public static Transform CreateRotation(XYZ axis, double angle) => CreateRotationAtPoint(axis, angle, XYZ.Zero);

        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ point)
        {
            var k = axis.Normalize();
            XYZ Rotate(XYZ v) => v.Multiply(Math.Cos(angle)).Add(k.CrossProduct(v).Multiply(Math.Sin(angle))).Add(k.Multiply(k.DotProduct(v) * (1 - Math.Cos(angle))));
            var r = new Transform(Rotate(XYZ.BasisX), Rotate(XYZ.BasisY), Rotate(XYZ.BasisZ), XYZ.Zero);
            r.Origin = point.Subtract(r.OfVector(point));
            return r;
        }

        /// <summary>Mirror through a plane.</summary>
        public static Transform CreateReflection(Plane plane)
        {
            var n = plane.Normal.Normalize();
            XYZ Reflect(XYZ v) => v.Subtract(n.Multiply(2 * v.DotProduct(n)));
            var r = new Transform(Reflect(XYZ.BasisX), Reflect(XYZ.BasisY), Reflect(XYZ.BasisZ), XYZ.Zero);
            r.Origin = plane.Origin.Subtract(r.OfVector(plane.Origin));
            return r;
        }

        public XYZ OfVector(XYZ v) => BasisX.Multiply(v.X).Add(BasisY.Multiply(v.Y)).Add(BasisZ.Multiply(v.Z));
        public XYZ OfPoint(XYZ p) => OfVector(p).Add(Origin);

        public Transform Multiply(Transform right) =>
            new Transform(OfVector(right.BasisX), OfVector(right.BasisY), OfVector(right.BasisZ), OfPoint(right.Origin));

        public static Transform operator *(Transform left, Transform right) => left.Multiply(right);

        public Transform Inverse
        {
            get
            {
                var det = Determinant;
                if (Math.Abs(det) < XYZ.Tolerance)
                    throw new InvalidOperationException("The transform is not invertible.");
                // Rows of the inverse are the cross products of the columns divided by the determinant.
                var r0 = BasisY.CrossProduct(BasisZ).Divide(det);
                var r1 = BasisZ.CrossProduct(BasisX).Divide(det);
                var r2 = BasisX.CrossProduct(BasisY).Divide(det);
                var inv = new Transform(new XYZ(r0.X, r1.X, r2.X), new XYZ(r0.Y, r1.Y, r2.Y), new XYZ(r0.Z, r1.Z, r2.Z), XYZ.Zero);
                inv.Origin = inv.OfVector(Origin).Negate();
                return inv;
            }
        }
    }

    public class Plane : GeometryObject
    {
        private Plane(XYZ origin, XYZ xVec, XYZ yVec, XYZ normal) { Origin = origin; XVec = xVec; YVec = yVec; Normal = normal; }

        public XYZ Origin { get; }
        public XYZ XVec { get; }
        public XYZ YVec { get; }
        public XYZ Normal { get; }

        public static Plane CreateByNormalAndOrigin(XYZ normal, XYZ origin)
        {
            var n = normal.Normalize();
            if (n.IsZeroLength()) throw new ArgumentException("The normal is zero.", nameof(normal));
            var helper = Math.Abs(n.Z) < 0.9 ? XYZ.BasisZ : XYZ.BasisX;
            var x = helper.CrossProduct(n).Normalize();
            return new Plane(origin, x, n.CrossProduct(x), n);
        }

        /// <summary>
        /// Revit rejects basis vectors that are not unit length and orthogonal; this stub
        /// normalizes them and takes any pair, so a skewed basis gives a plane whose YVec is not
        /// perpendicular to XVec.
        /// </summary>
        public static Plane CreateByOriginAndBasis(XYZ origin, XYZ basisX, XYZ basisY) =>
            new Plane(origin, basisX.Normalize(), basisY.Normalize(), basisX.CrossProduct(basisY).Normalize());

        public static Plane CreateByThreePoints(XYZ a, XYZ b, XYZ c)
        {
            var n = b.Subtract(a).CrossProduct(c.Subtract(a));
            if (n.IsZeroLength()) throw new ArgumentException("The points are collinear.");
            var x = b.Subtract(a).Normalize();
            n = n.Normalize();
            return new Plane(a, x, n.CrossProduct(x), n);
        }

        public void Project(XYZ point, out UV uv, out double distance)
        {
            var v = point.Subtract(Origin);
            uv = new UV(v.DotProduct(XVec), v.DotProduct(YVec));
            distance = Math.Abs(v.DotProduct(Normal));
        }
    }

    public enum SetComparisonResult { Disjoint = 2, Overlap = 8, Subset = 16, Superset = 32, Equal = 64 }

    public enum CurveIntersectResultOption { Simple, Detailed }

    public class IntersectionResult
    {
        public XYZ XYZPoint { get; set; }
        public double Parameter { get; set; }
        public double Distance { get; set; }
    }

    public class IntersectionResultArray : IEnumerable<IntersectionResult>
    {
        private readonly List<IntersectionResult> _items = new();
        public int Size => _items.Count;
        public bool IsEmpty => _items.Count == 0;
        public IntersectionResult get_Item(int index) => _items[index];
        public void Append(IntersectionResult r) => _items.Add(r);
        public IEnumerator<IntersectionResult> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CurveOverlapPoint
    {
        public XYZ Point { get; set; }
        public double FirstParameter { get; set; }
        public double SecondParameter { get; set; }
    }

    public class CurveIntersectResult
    {
        public SetComparisonResult Result { get; set; }
        private readonly List<CurveOverlapPoint> _overlaps = new();
        internal void Add(CurveOverlapPoint p) => _overlaps.Add(p);
        public IList<CurveOverlapPoint> GetOverlaps() => _overlaps;
    }

    /// <summary>A curve over a parameter range [start, end]; unbound curves have no end points.</summary>
    public abstract class Curve : GeometryObject
    {
        public bool IsBound { get; protected set; } = true;
        public virtual double Length => ApproximateLength();
        public abstract XYZ ComputePoint(double rawParameter);
        public abstract XYZ ComputeTangent(double rawParameter);
        protected double StartParameter { get; set; }
        protected double EndParameter { get; set; }

        public double GetEndParameter(int index) => index == 0 ? StartParameter : index == 1 ? EndParameter : throw new ArgumentOutOfRangeException(nameof(index));

        public XYZ GetEndPoint(int index)
        {
            if (!IsBound) throw new InvalidOperationException("The curve is unbound.");
            return ComputePoint(GetEndParameter(index));
        }

        public double ComputeRawParameter(double normalizedParameter) => StartParameter + (EndParameter - StartParameter) * normalizedParameter;

        public XYZ Evaluate(double parameter, bool normalized) => ComputePoint(normalized ? ComputeRawParameter(parameter) : parameter);

        /// <summary>Origin is the point, BasisX the first derivative at the parameter.</summary>
        public Transform ComputeDerivatives(double parameter, bool normalized)
        {
            var raw = normalized ? ComputeRawParameter(parameter) : parameter;
            // BasisY and BasisZ keep the identity axes in this stub, whereas Revit puts the second
            // derivative in BasisY, so code that reads curvature from them gets other values here.
            var t = Transform.Identity;
            t.Origin = ComputePoint(raw);
            t.BasisX = ComputeTangent(raw);
            return t;
        }

        public virtual IList<XYZ> Tessellate()
        {
            // Revit tessellates a curve to fit a tolerance, so its point count depends on the
            // shape; this stub always cuts a curve that does not override it into 16 equal
            // parameter steps (17 points), which also fixes the approximate length and
            // intersections built on it.
            const int n = 16;
            return Enumerable.Range(0, n + 1).Select(i => ComputePoint(ComputeRawParameter((double)i / n))).ToList();
        }

        protected double ApproximateLength()
        {
            var pts = Tessellate();
            double l = 0;
            for (int i = 1; i < pts.Count; i++) l += pts[i].DistanceTo(pts[i - 1]);
            return l;
        }

        /// <summary>The nearest point on the curve (clamped to the bounds of a bound curve).</summary>
        public virtual IntersectionResult Project(XYZ point)
        {
            // Sampled search refined by bisection on the parameter.
            double best = StartParameter, bestD = double.MaxValue;
            const int n = 64;
            for (int i = 0; i <= n; i++)
            {
                var p = ComputeRawParameter((double)i / n);
                var d = ComputePoint(p).DistanceTo(point);
                if (d < bestD) { bestD = d; best = p; }
            }
            var step = (EndParameter - StartParameter) / n;
            for (int k = 0; k < 40; k++)
            {
                step /= 2;
                foreach (var p in new[] { best - step, best + step })
                {
                    if (p < StartParameter || p > EndParameter) continue;
                    var d = ComputePoint(p).DistanceTo(point);
                    if (d < bestD) { bestD = d; best = p; }
                }
            }
            var q = ComputePoint(best);
            return new IntersectionResult { XYZPoint = q, Parameter = best, Distance = q.DistanceTo(point) };
        }

        public abstract Curve CreateTransformed(Transform transform);
        public abstract Curve CreateReversed();
        public Curve Clone() => CreateTransformed(Transform.Identity);

        public void MakeBound(double startParameter, double endParameter) { StartParameter = startParameter; EndParameter = endParameter; IsBound = true; }
        public void MakeUnbound() { IsBound = false; }

        public SetComparisonResult Intersect(Curve curve) => Intersect(curve, out _);

        /// <summary>The comparison result, and with the detailed option the intersection points.</summary>
        public CurveIntersectResult Intersect(Curve curve, CurveIntersectResultOption option)
        {
            var result = new CurveIntersectResult { Result = Intersect(curve, out var points) };
            if (option == CurveIntersectResultOption.Detailed)
                foreach (var p in points)
                    result.Add(new CurveOverlapPoint { Point = p.XYZPoint, FirstParameter = p.Parameter, SecondParameter = curve.Project(p.XYZPoint).Parameter });
            return result;
        }

        public SetComparisonResult Intersect(Curve curve, out IntersectionResultArray resultArray)
        {
            resultArray = new IntersectionResultArray();
            if (this is Line a && curve is Line b)
                return Line.IntersectLines(a, b, resultArray);
            // Other curves: their tessellations are intersected segment by segment.
            var pa = Tessellate(); var pb = curve.Tessellate();
            for (int i = 1; i < pa.Count; i++)
                for (int j = 1; j < pb.Count; j++)
                {
                    var r = new IntersectionResultArray();
                    if (Line.IntersectLines(Line.CreateBound(pa[i - 1], pa[i]), Line.CreateBound(pb[j - 1], pb[j]), r) == SetComparisonResult.Overlap)
                        foreach (var x in r)
                            if (!resultArray.Any(e => e.XYZPoint.IsAlmostEqualTo(x.XYZPoint, 1e-6)))
                                resultArray.Append(x);
                }
            return resultArray.IsEmpty ? SetComparisonResult.Disjoint : SetComparisonResult.Overlap;
        }
    }

    public class Line : Curve
    {
        private Line(XYZ origin, XYZ direction, double start, double end, bool bound)
        {
            Origin = origin; Direction = direction; StartParameter = start; EndParameter = end; IsBound = bound;
        }

        /// <summary>The start point for a bound line (the parameter is the distance from it).</summary>
        public XYZ Origin { get; }
        /// <summary>Unit direction.</summary>
        public XYZ Direction { get; }

        public override double Length => IsBound ? EndParameter - StartParameter : double.PositiveInfinity;

        public static Line CreateBound(XYZ start, XYZ end)
        {
            var v = end.Subtract(start);
            // Revit refuses bound lines shorter than the application's short-curve tolerance, a
            // far larger length than the 1e-6 used here, so very short lines this stub accepts
            // throw in Revit.
            if (v.GetLength() < 1e-6) throw new ArgumentException("The points are too close to each other.");
            return new Line(start, v.Normalize(), 0, v.GetLength(), true);
        }

        public static Line CreateUnbound(XYZ origin, XYZ direction)
        {
            if (direction.IsZeroLength()) throw new ArgumentException("The direction is zero.", nameof(direction));
            return new Line(origin, direction.Normalize(), -1e9, 1e9, false);
        }

        public override XYZ ComputePoint(double rawParameter) => Origin.Add(Direction.Multiply(rawParameter));
        public override XYZ ComputeTangent(double rawParameter) => Direction;
        public override IList<XYZ> Tessellate() => new List<XYZ> { GetEndPoint(0), GetEndPoint(1) };

        public override IntersectionResult Project(XYZ point)
        {
            var t = point.Subtract(Origin).DotProduct(Direction);
            if (IsBound) t = Math.Max(StartParameter, Math.Min(EndParameter, t));
            var q = ComputePoint(t);
            return new IntersectionResult { XYZPoint = q, Parameter = t, Distance = q.DistanceTo(point) };
        }

        public override Curve CreateTransformed(Transform transform) => IsBound
            ? CreateBound(transform.OfPoint(GetEndPoint(0)), transform.OfPoint(GetEndPoint(1)))
            : CreateUnbound(transform.OfPoint(Origin), transform.OfVector(Direction));

        public override Curve CreateReversed() => IsBound ? CreateBound(GetEndPoint(1), GetEndPoint(0)) : CreateUnbound(Origin, Direction.Negate());

        internal static SetComparisonResult IntersectLines(Line a, Line b, IntersectionResultArray results)
        {
            var r = b.Origin.Subtract(a.Origin);
            var cross = a.Direction.CrossProduct(b.Direction);
            var denom = cross.DotProduct(cross);
            if (denom < 1e-18)
            {
                // Parallel: equal when collinear and both unbound, overlapping when collinear with a shared part.
                if (r.CrossProduct(a.Direction).GetLength() > 1e-9) return SetComparisonResult.Disjoint;
                if (!a.IsBound && !b.IsBound) return SetComparisonResult.Equal;
                return SetComparisonResult.Overlap;
            }
            if (Math.Abs(r.DotProduct(cross)) > 1e-9) return SetComparisonResult.Disjoint; // skew
            var ta = r.CrossProduct(b.Direction).DotProduct(cross) / denom;
            var tb = r.CrossProduct(a.Direction).DotProduct(cross) / denom;
            bool In(Line l, double t) => !l.IsBound || (t >= l.StartParameter - 1e-9 && t <= l.EndParameter + 1e-9);
            if (!In(a, ta) || !In(b, tb)) return SetComparisonResult.Disjoint;
            results.Append(new IntersectionResult { XYZPoint = a.ComputePoint(ta), Parameter = ta });
            return SetComparisonResult.Overlap;
        }
    }

    public class Arc : Curve
    {
        private Arc(XYZ center, double radius, XYZ xAxis, XYZ yAxis, double start, double end)
        {
            Center = center; Radius = radius; XDirection = xAxis; YDirection = yAxis; StartParameter = start; EndParameter = end;
        }

        public XYZ Center { get; }
        public double Radius { get; }
        public XYZ XDirection { get; }
        public XYZ YDirection { get; }
        public XYZ Normal => XDirection.CrossProduct(YDirection);
        public override double Length => Radius * (EndParameter - StartParameter);

        public static Arc Create(Plane plane, double radius, double startAngle, double endAngle) =>
            new Arc(plane.Origin, radius, plane.XVec, plane.YVec, startAngle, endAngle);

        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis) =>
            new Arc(center, radius, xAxis.Normalize(), yAxis.Normalize(), startAngle, endAngle);

        /// <summary>The arc through three points: from end0 to end1 passing through pointOnArc.</summary>
        public static Arc Create(XYZ end0, XYZ end1, XYZ pointOnArc)
        {
            var plane = Plane.CreateByThreePoints(end0, end1, pointOnArc);
            var a = end0; var b = end1; var c = pointOnArc;
            var ab = b.Subtract(a); var ac = c.Subtract(a); var n = ab.CrossProduct(ac);
            var center = a.Add(n.CrossProduct(ab).Multiply(ac.DotProduct(ac)).Add(ac.CrossProduct(n).Multiply(ab.DotProduct(ab))).Divide(2 * n.DotProduct(n)));
            var x = a.Subtract(center).Normalize();
            var y = plane.Normal.CrossProduct(x).Normalize();
            double Angle(XYZ p) { var v = p.Subtract(center); var t = Math.Atan2(v.DotProduct(y), v.DotProduct(x)); return t < 0 ? t + 2 * Math.PI : t; }
            var endAngle = Angle(b); var midAngle = Angle(c);
            if (midAngle > endAngle) { y = y.Negate(); endAngle = Angle(b); }
            return new Arc(center, a.DistanceTo(center), x, y, 0, endAngle);
        }

        public override XYZ ComputePoint(double t) => Center.Add(XDirection.Multiply(Radius * Math.Cos(t))).Add(YDirection.Multiply(Radius * Math.Sin(t)));
        public override XYZ ComputeTangent(double t) => XDirection.Multiply(-Radius * Math.Sin(t)).Add(YDirection.Multiply(Radius * Math.Cos(t)));

        public override Curve CreateTransformed(Transform transform) =>
            new Arc(transform.OfPoint(Center), Radius * transform.Scale, transform.OfVector(XDirection).Normalize(), transform.OfVector(YDirection).Normalize(), StartParameter, EndParameter);

        public override Curve CreateReversed() => Create(GetEndPoint(1), GetEndPoint(0), Evaluate(0.5, true));
    }

    /// <summary>A spline through its control points, evaluated as the polyline joining them.</summary>
    public class HermiteSpline : Curve
    {
        /// <summary>
        /// Revit builds a Hermite spline through the static HermiteSpline.Create, which also takes
        /// a periodic flag; this stub uses a public constructor that takes only the points and
        /// copies them into a new list.
        /// </summary>
        public HermiteSpline(IList<XYZ> points) { ControlPoints = points.ToList(); StartParameter = 0; EndParameter = 1; }
        public IList<XYZ> ControlPoints { get; }
        public override XYZ ComputePoint(double t)
        {
            var seg = ControlPoints.Count - 1;
            var s = Math.Max(0, Math.Min(seg, t * seg));
            var i = Math.Min(seg - 1, (int)Math.Floor(s));
            return ControlPoints[i].Add(ControlPoints[i + 1].Subtract(ControlPoints[i]).Multiply(s - i));
        }
        public override XYZ ComputeTangent(double t) { var d = 1e-6; return ComputePoint(Math.Min(1, t + d)).Subtract(ComputePoint(Math.Max(0, t - d))).Normalize(); }
        public override IList<XYZ> Tessellate() => ControlPoints.ToList();
        public override Curve CreateTransformed(Transform transform) => new HermiteSpline(ControlPoints.Select(transform.OfPoint).ToList());
        public override Curve CreateReversed() => new HermiteSpline(ControlPoints.Reverse().ToList());
    }

    /// <summary>
    /// In Revit NurbSpline derives from Curve, not HermiteSpline, and carries degree, knots and
    /// weights; this stub has none of them and evaluates its points as the same polyline as
    /// HermiteSpline.
    /// </summary>
    public class NurbSpline : HermiteSpline
    {
        public NurbSpline(IList<XYZ> points) : base(points) { }
    }

    public class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> _curves = new();

        public CurveLoop() { }

        public static CurveLoop Create(IList<Curve> curves)
        {
            var loop = new CurveLoop();
            foreach (var c in curves) loop.Append(c);
            return loop;
        }

        public static CurveLoop CreateViaCopy(CurveLoop original) => Create(original._curves.Select(c => c.Clone()).ToList());

        /// <summary>Appends a curve, which must start where the last one ends.</summary>
        public void Append(Curve curve)
        {
            if (_curves.Count > 0 && !_curves[_curves.Count - 1].GetEndPoint(1).IsAlmostEqualTo(curve.GetEndPoint(0), 1e-6))
                throw new ArgumentException("The curve is not contiguous with the loop.", nameof(curve));
            _curves.Add(curve);
        }

        public int NumberOfCurves() => _curves.Count;
        public Curve GetCurveAtIndex(int index) => _curves[index];

        public bool IsOpen() => _curves.Count == 0 || !_curves[_curves.Count - 1].GetEndPoint(1).IsAlmostEqualTo(_curves[0].GetEndPoint(0), 1e-6);

        public void Transform(Transform transform)
        {
            for (int i = 0; i < _curves.Count; i++) _curves[i] = _curves[i].CreateTransformed(transform);
        }

        private List<XYZ> Points() => _curves.SelectMany(c => c.Tessellate().Take(c.Tessellate().Count - 1)).ToList();

        public bool HasPlane()
        {
            try { GetPlane(); return true; } catch (InvalidOperationException) { return false; }
        }

        /// <summary>The plane of the loop, its normal oriented by the loop's winding (Newell's method).</summary>
        public Plane GetPlane()
        {
            var pts = Points();
            var n = XYZ.Zero;
            for (int i = 0; i < pts.Count; i++)
            {
                var a = pts[i]; var b = pts[(i + 1) % pts.Count];
                n = n.Add(new XYZ((a.Y - b.Y) * (a.Z + b.Z), (a.Z - b.Z) * (a.X + b.X), (a.X - b.X) * (a.Y + b.Y)));
            }
            if (n.IsZeroLength()) throw new InvalidOperationException("The curve loop has no plane.");
            var plane = Plane.CreateByOriginAndBasis(pts[0], _curves[0].ComputeDerivatives(0, true).BasisX.Normalize(), n.Normalize().CrossProduct(_curves[0].ComputeDerivatives(0, true).BasisX.Normalize()));
            if (pts.Any(p => Math.Abs(p.Subtract(plane.Origin).DotProduct(plane.Normal)) > 1e-6))
                throw new InvalidOperationException("The curve loop is not planar.");
            return plane;
        }

        public bool IsCounterclockwise(XYZ normal)
        {
            var plane = GetPlane();
            return plane.Normal.DotProduct(normal) > 0;
        }

        public IEnumerator<Curve> GetEnumerator() => _curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class CurveArray : IEnumerable<Curve>
    {
        private readonly List<Curve> _curves = new();
        public void Append(Curve curve) => _curves.Add(curve);
        public int Size => _curves.Count;
        public bool IsEmpty => _curves.Count == 0;
        public Curve get_Item(int index) => _curves[index];
        public IEnumerator<Curve> GetEnumerator() => _curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; } = XYZ.Zero;
        public XYZ Max { get; set; } = XYZ.Zero;
        public Transform Transform { get; set; } = Transform.Identity;
        public bool Enabled { get; set; } = true;
    }

    public class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint) { MinimumPoint = minimumPoint; MaximumPoint = maximumPoint; }
        public XYZ MinimumPoint { get; set; }
        public XYZ MaximumPoint { get; set; }
        public bool Contains(XYZ p, double tolerance) =>
            p.X >= MinimumPoint.X - tolerance && p.Y >= MinimumPoint.Y - tolerance && p.Z >= MinimumPoint.Z - tolerance &&
            p.X <= MaximumPoint.X + tolerance && p.Y <= MaximumPoint.Y + tolerance && p.Z <= MaximumPoint.Z + tolerance;
        public bool Intersects(Outline o, double tolerance) =>
            MinimumPoint.X <= o.MaximumPoint.X + tolerance && o.MinimumPoint.X <= MaximumPoint.X + tolerance &&
            MinimumPoint.Y <= o.MaximumPoint.Y + tolerance && o.MinimumPoint.Y <= MaximumPoint.Y + tolerance &&
            MinimumPoint.Z <= o.MaximumPoint.Z + tolerance && o.MinimumPoint.Z <= MaximumPoint.Z + tolerance;
    }
}
