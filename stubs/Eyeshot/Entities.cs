// A stand-in for devDept.Eyeshot.Entities (part of the Eyeshot CAD library): the drawing entities that parts
// 070 and 074 build. Curves compute their lengths, points, intersections and transforms for real; nothing is
// rendered.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    public enum colorMethodType { byLayer, byEntity, byParent }

    public abstract class Entity : ICloneable
    {
        public int LayerIndex { get; set; }
        public string LayerName { get; set; }
        public Color Color { get; set; } = Color.Black;
        public colorMethodType ColorMethod { get; set; }
        public object EntityData { get; set; }
        public bool Visible { get; set; } = true;
        public bool Selected { get; set; }
        public string MaterialName { get; set; }
        public float LineWeight { get; set; } = 1;
        public int GroupIndex { get; set; } = -1;
        public float[] LineTypePattern { get; set; }
        public colorMethodType LineWeightMethod { get; set; }
        public string LineTypeName { get; set; }
        protected internal abstract IEnumerable<Point3D> Corners();
        public Point3D BoxMin
        {
            get { var v = Corners().ToList(); return v.Count == 0 ? null : new Point3D(v.Min(p => p.X), v.Min(p => p.Y), v.Min(p => p.Z)); }
        }
        public Point3D BoxMax
        {
            get { var v = Corners().ToList(); return v.Count == 0 ? null : new Point3D(v.Max(p => p.X), v.Max(p => p.Y), v.Max(p => p.Z)); }
        }
        public Point3D BoxSize => BoxMin == null ? new Point3D() : new Point3D(BoxMax.X - BoxMin.X, BoxMax.Y - BoxMin.Y, BoxMax.Z - BoxMin.Z);
        public abstract void TransformBy(Transformation transform);
        public virtual void Translate(double dx, double dy, double dz = 0) => TransformBy(new Translation(dx, dy, dz));
        public void Translate(Vector3D v) => TransformBy(new Translation(v));
        public void Rotate(double angleInRadians, Vector3D axis) => TransformBy(new Rotation(angleInRadians, axis));
        public virtual void Rotate(double angleInRadians, Vector3D axis, Point3D center) => TransformBy(new Rotation(angleInRadians, axis, center));
        public void Scale(Point3D center, double factor) => TransformBy(new Scaling(center, factor));
        public void Scale(double factor) => TransformBy(new Scaling(Point3D.Origin, factor));
        public void Regen(double chordalErr) { }
        protected void CopyTo(Entity e)
        {
            e.LayerIndex = LayerIndex; e.LayerName = LayerName; e.Color = Color; e.ColorMethod = ColorMethod;
            e.EntityData = EntityData; e.Visible = Visible; e.MaterialName = MaterialName; e.LineWeight = LineWeight;
            e.LineWeightMethod = LineWeightMethod; e.LineTypeName = LineTypeName;
        }
        public abstract object Clone();
        protected static Point3D P(Point3D p) => (Point3D)p.Clone();
    }

    public interface ICurve
    {
        Point3D StartPoint { get; }
        Point3D EndPoint { get; }
        double Length();
        Point3D PointAt(double t);
        Interval Domain { get; }
        Point3D[] GetPointsByLength(double step);
        bool IsClosed { get; }
    }

    /// <summary>Points along a curve: straight segments between vertices.</summary>
    public abstract class Curve : Entity, ICurve
    {
        public abstract Point3D StartPoint { get; set; }
        public abstract Point3D EndPoint { get; set; }
        /// <summary>The curve as a polyline (exact for lines and paths, finely divided for arcs).</summary>
        public abstract Point3D[] Polyline();
        protected internal override IEnumerable<Point3D> Corners() => Polyline();
        public virtual double Length()
        {
            var p = Polyline(); double s = 0;
            for (int i = 1; i < p.Length; i++) s += Point3D.Distance(p[i - 1], p[i]);
            return s;
        }
        public virtual Interval Domain => new Interval(0, 1);
        public virtual Point3D PointAt(double t)
        {
            var p = Polyline(); double len = Length() * t;
            for (int i = 1; i < p.Length; i++)
            {
                double d = Point3D.Distance(p[i - 1], p[i]);
                if (len <= d || i == p.Length - 1)
                    return d == 0 ? P(p[i - 1]) : p[i - 1] + (p[i] - p[i - 1]) * (len / d);
                len -= d;
            }
            return P(p[0]);
        }
        public Point3D MidPoint => PointAt((Domain.t0 + Domain.t1) / 2);
        public Point3D[] GetPointsByLength(double step)
        {
            double len = Length(); var res = new List<Point3D>();
            int n = step <= 0 ? 1 : Math.Max(1, (int)Math.Ceiling(len / step));
            var dom = Domain; for (int i = 0; i <= n; i++) res.Add(PointAt(dom.t0 + dom.Length * i / n));
            return res.ToArray();
        }
        public bool IsClosed => Point3D.Distance(StartPoint, EndPoint) < 1e-9;
        /// <summary>Points where the two curves cross (segment by segment, in 3-D within a tolerance).</summary>
        public Point3D[] IntersectWith(ICurve other, double tolerance = 1e-6)
        {
            var a = Polyline(); var b = other is Curve cb ? cb.Polyline() : new[] { other.StartPoint, other.EndPoint };
            var res = new List<Point3D>();
            for (int i = 1; i < a.Length; i++)
                for (int j = 1; j < b.Length; j++)
                {
                    var p = SegmentIntersection(a[i - 1], a[i], b[j - 1], b[j], tolerance);
                    if (p != null && !res.Any(q => Point3D.Distance(q, p) < 1e-6)) res.Add(p);
                }
            return res.ToArray();
        }
        /// <summary>Points where two curves cross, within the tolerance.</summary>
        public static Point3D[] Intersection(ICurve a, ICurve b, double tolerance = 1e-6) => ((Curve)a).IntersectWith(b, tolerance);
        public Point3D[] IntersectionWith(ICurve other, double tolerance) => IntersectWith(other, tolerance);
        internal static Point3D SegmentIntersection(Point3D p1, Point3D p2, Point3D p3, Point3D p4, double tolerance)
        {
            var d1 = p2 - p1; var d2 = p4 - p3; var r = p1 - p3;
            double a = Vector3D.Dot(d1, d1), e = Vector3D.Dot(d2, d2), f = Vector3D.Dot(d2, r), c = Vector3D.Dot(d1, r), b = Vector3D.Dot(d1, d2);
            double den = a * e - b * b;
            if (a == 0 || e == 0 || Math.Abs(den) < 1e-12 * a * e) return null;
            double s = (b * f - c * e) / den, t = (a * f - b * c) / den;
            const double eps = 1e-9;
            if (s < -eps || s > 1 + eps || t < -eps || t > 1 + eps) return null;
            var q1 = p1 + d1 * s; var q2 = p3 + d2 * t;
            return Point3D.Distance(q1, q2) <= Math.Max(tolerance, 1e-6) ? q1 : null;
        }
        /// <summary>Extends nothing: the stand-in keeps curves as they are.</summary>
        public Region ToRegion() => new Region(this);
    }

    public class Line : Curve
    {
        public override Point3D StartPoint { get; set; }
        public override Point3D EndPoint { get; set; }
        public Line(Point3D start, Point3D end) { StartPoint = start; EndPoint = end; }
        public Line(double x1, double y1, double x2, double y2) : this(new Point3D(x1, y1), new Point3D(x2, y2)) { }
        public Line(double x1, double y1, double z1, double x2, double y2, double z2) : this(new Point3D(x1, y1, z1), new Point3D(x2, y2, z2)) { }
        public Line(Segment3D s) : this(P(s.P0), P(s.P1)) { }
        public override Point3D[] Polyline() => new[] { StartPoint, EndPoint };
        public override double Length() => Point3D.Distance(StartPoint, EndPoint);
        /// <summary>The point at distance t from the start (a line's domain runs from 0 to its length).</summary>
        public override Point3D PointAt(double t) { var d = EndPoint - StartPoint; double l = d.Length; return l == 0 ? P(StartPoint) : StartPoint + d * (t / l); }
        public override Interval Domain => new Interval(0, Length());
        public bool IsInPlane(Plane plane, double tolerance) => Math.Abs(plane.DistanceTo(StartPoint)) <= tolerance && Math.Abs(plane.DistanceTo(EndPoint)) <= tolerance;
        public Vector3D Direction { get { var v = EndPoint - StartPoint; v.Normalize(); return v; } }
        public Vector3D Tangent => Direction;
        public override void TransformBy(Transformation t) { StartPoint = t * StartPoint; EndPoint = t * EndPoint; }
        public override object Clone() { var l = new Line(P(StartPoint), P(EndPoint)); CopyTo(l); return l; }
        public void Reverse() { var s = StartPoint; StartPoint = EndPoint; EndPoint = s; }
    }

    public class LinearPath : Curve
    {
        private Point3D[] vertices;
        public Point3D[] Vertices { get => vertices; set => vertices = value; }
        public LinearPath(params Point3D[] points) { vertices = points; }
        public LinearPath(IList<Point3D> points) { vertices = points.ToArray(); }
        public LinearPath(double width, double height) { vertices = new[] { new Point3D(0, 0), new Point3D(width, 0), new Point3D(width, height), new Point3D(0, height), new Point3D(0, 0) }; }
        public override Point3D StartPoint { get => vertices[0]; set => vertices[0] = value; }
        public override Point3D EndPoint { get => vertices[vertices.Length - 1]; set => vertices[vertices.Length - 1] = value; }
        public override Point3D[] Polyline() => vertices;
        public override void TransformBy(Transformation t) { for (int i = 0; i < vertices.Length; i++) vertices[i] = t * vertices[i]; }
        public void Reverse() => Array.Reverse(vertices);
        /// <summary>The path's segments as lines.</summary>
        public ICurve[] Explode() => Enumerable.Range(1, vertices.Length - 1).Select(i => (ICurve)new Line(P(vertices[i - 1]), P(vertices[i]))).ToArray();
        public override object Clone() { var l = new LinearPath(vertices.Select(P).ToArray()); CopyTo(l); return l; }
    }

    /// <summary>An arc in a plane, counter-clockwise around the plane's normal from its start angle to its end angle.</summary>
    public class Arc : Curve
    {
        public Plane Plane { get; set; }
        public Point3D Center { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public Arc(Plane plane, Point3D center, double radius, double startAngle, double endAngle)
        {
            Plane = (Plane)plane.Clone(); Plane.Origin = P(center); Center = P(center); Radius = radius; StartAngle = startAngle; EndAngle = endAngle;
            while (EndAngle <= StartAngle) EndAngle += 2 * Math.PI;
        }
        public Arc(Point3D center, double radius, double startAngle, double endAngle) : this(Plane.XY, center, radius, startAngle, endAngle) { }
        public Arc(Plane plane, Point3D center, Point3D start, Point3D end) : this(plane, center, Point3D.Distance(center, start), 0, 0)
        {
            StartAngle = AngleOf(start); EndAngle = AngleOf(end);
            while (EndAngle <= StartAngle) EndAngle += 2 * Math.PI;
        }
        /// <summary>The arc through three points (the flag of the caller asks for the full circle when set).</summary>
        public Arc(Point3D first, Point3D second, Point3D third, bool fullCircle)
        {
            var plane = new Plane(first, second, third);
            var a = plane.Project(first); var b = plane.Project(second); var c = plane.Project(third);
            double d = 2 * (a.X * (b.Y - c.Y) + b.X * (c.Y - a.Y) + c.X * (a.Y - b.Y));
            if (Math.Abs(d) < 1e-12) throw new ArgumentException("The three points are on one line.");
            double a2 = a.X * a.X + a.Y * a.Y, b2 = b.X * b.X + b.Y * b.Y, c2 = c.X * c.X + c.Y * c.Y;
            double ux = (a2 * (b.Y - c.Y) + b2 * (c.Y - a.Y) + c2 * (a.Y - b.Y)) / d;
            double uy = (a2 * (c.X - b.X) + b2 * (a.X - c.X) + c2 * (b.X - a.X)) / d;
            Center = plane.PointAt(ux, uy);
            plane.Origin = P(Center);
            Plane = plane; Radius = Point3D.Distance(Center, first);
            StartAngle = AngleOf(first); double mid = AngleOf(second), end = AngleOf(third);
            while (mid < StartAngle) mid += 2 * Math.PI;
            while (end < StartAngle) end += 2 * Math.PI;
            if (end < mid)
            {   // the points run clockwise: turn the plane over
                Plane.Flip(); StartAngle = AngleOf(first); end = AngleOf(third);
                while (end < StartAngle) end += 2 * Math.PI;
            }
            EndAngle = fullCircle ? StartAngle + 2 * Math.PI : end;
        }
        private double AngleOf(Point3D p) { var q = Plane.Project(p); var o = Plane.Project(Center); return Math.Atan2(q.Y - o.Y, q.X - o.X); }
        public double AngleInRadians => EndAngle - StartAngle;
        public double AngleInDegrees => AngleInRadians * 180 / Math.PI;
        public Point3D PointAtAngle(double a)
        {
            var o = Plane.Project(Center);
            return Plane.PointAt(o.X + Radius * Math.Cos(a), o.Y + Radius * Math.Sin(a));
        }
        public override Point3D StartPoint { get => PointAtAngle(StartAngle); set { } }
        public override Point3D EndPoint { get => PointAtAngle(EndAngle); set { } }
        public override Point3D[] Polyline()
        {
            int n = Math.Max(8, (int)(AngleInRadians / (Math.PI / 180)));
            return Enumerable.Range(0, n + 1).Select(i => PointAtAngle(StartAngle + AngleInRadians * i / n)).ToArray();
        }
        public override double Length() => Radius * AngleInRadians;
        /// <summary>An arc's domain is its angle range: t is the angle of the point.</summary>
        public override Point3D PointAt(double t) => PointAtAngle(t);
        public override Interval Domain => new Interval(StartAngle, EndAngle);
        public double Diameter => 2 * Radius;
        public override void TransformBy(Transformation t)
        {
            var s = t * StartPoint; Center = t * Center; Plane.TransformBy(t); Plane.Origin = P(Center);
            Radius = Point3D.Distance(Center, s);
            double a = AngleInRadians; StartAngle = AngleOf(s); EndAngle = StartAngle + a;
        }
        public override object Clone() { var a = new Arc(Plane, P(Center), Radius, StartAngle, EndAngle); CopyTo(a); return a; }
    }

    public class Circle : Arc
    {
        public Circle(Plane plane, Point3D center, double radius) : base(plane, center, radius, 0, 2 * Math.PI) { }
        public Circle(Point3D center, double radius) : this(Plane.XY, center, radius) { }
        public override object Clone() { var c = new Circle(Plane, P(Center), Radius); CopyTo(c); return c; }
    }

    public class EllipticalArc : Curve
    {
        public Plane Plane { get; set; }
        public Point3D Center { get; set; }
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public EllipticalArc(Plane plane, Point3D center, double radiusX, double radiusY, double startAngle, double endAngle)
        {
            Plane = (Plane)plane.Clone(); Plane.Origin = P(center); Center = P(center); RadiusX = radiusX; RadiusY = radiusY; StartAngle = startAngle; EndAngle = endAngle;
        }
        private Point3D At(double a) => Plane.PointAt(RadiusX * Math.Cos(a), RadiusY * Math.Sin(a));
        public override Point3D StartPoint { get => At(StartAngle); set { } }
        public override Point3D EndPoint { get => At(EndAngle); set { } }
        public override Point3D[] Polyline() => Enumerable.Range(0, 65).Select(i => At(StartAngle + (EndAngle - StartAngle) * i / 64)).ToArray();
        public override void TransformBy(Transformation t) { Center = t * Center; Plane.TransformBy(t); Plane.Origin = P(Center); }
        public override object Clone() { var e = new EllipticalArc(Plane, P(Center), RadiusX, RadiusY, StartAngle, EndAngle); CopyTo(e); return e; }
    }

    public class Ellipse : EllipticalArc
    {
        public Ellipse(Plane plane, Point3D center, double radiusX, double radiusY) : base(plane, center, radiusX, radiusY, 0, 2 * Math.PI) { }
        public override object Clone() { var e = new Ellipse(Plane, P(Center), RadiusX, RadiusY); CopyTo(e); return e; }
    }

    /// <summary>Curves joined end to end.</summary>
    public class CompositeCurve : Curve
    {
        public List<ICurve> CurveList { get; set; }
        public CompositeCurve(IEnumerable<ICurve> curves) { CurveList = curves.ToList(); }
        public CompositeCurve(IEnumerable<Entity> curves) { CurveList = curves.Cast<ICurve>().ToList(); }
        public CompositeCurve(params ICurve[] curves) { CurveList = curves.ToList(); }
        public override Point3D StartPoint { get => CurveList[0].StartPoint; set { } }
        public override Point3D EndPoint { get => CurveList[CurveList.Count - 1].EndPoint; set { } }
        public override Point3D[] Polyline()
        {
            var res = new List<Point3D>();
            foreach (Curve c in CurveList)
            {
                var p = c.Polyline();
                res.AddRange(res.Count > 0 && Point3D.Distance(res[res.Count - 1], p[0]) < 1e-9 ? p.Skip(1) : p);
            }
            return res.ToArray();
        }
        public override void TransformBy(Transformation t) { foreach (Entity c in CurveList) c.TransformBy(t); }
        public override object Clone() { var c = new CompositeCurve(CurveList.Select(x => (ICurve)((Entity)x).Clone())); CopyTo(c); return c; }
        public Entity[] Explode() => CurveList.Cast<Entity>().ToArray();
        /// <summary>The solid swept by this closed profile along a vector (no draft).</summary>
        public Solid Extrude(Vector3D vector, double tolerance, double draftAngle, bool cap) => Solid.Extrude(Polyline(), vector);
        public Solid Extrude(double dx, double dy, double dz, double tolerance, double draftAngle, bool cap) => Solid.Extrude(Polyline(), new Vector3D(dx, dy, dz));
        /// <summary>The stand-in sweeps no surfaces: none are given.</summary>
        public Surface[] Sweep(ICurve rail, double tolerance) => new Surface[0];
    }

    public class Point : Entity
    {
        public Point3D Position { get; set; }
        public Point(Point3D p) { Position = p; }
        public Point(double x, double y, double z = 0) { Position = new Point3D(x, y, z); }
        public Point3D StartPoint { get => Position; set => Position = value; }
        protected internal override IEnumerable<Point3D> Corners() => new[] { Position };
        public override void TransformBy(Transformation t) => Position = t * Position;
        public override object Clone() { var p = new Point(P(Position)); CopyTo(p); return p; }
    }

    public class Text : Entity
    {
        public enum alignmentType { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BaselineLeft, BaselineCenter, BaselineRight, BottomLeft, BottomCenter, BottomRight }
        public Point3D InsertionPoint { get; set; }
        public string TextString { get; set; }
        public double Height { get; set; }
        public alignmentType Alignment { get; set; }
        public Text(Point3D insertion, string text, double height) { InsertionPoint = insertion; TextString = text; Height = height; }
        public Text(Point3D insertion, string text, double height, alignmentType alignment) : this(insertion, text, height) { Alignment = alignment; }
        protected internal override IEnumerable<Point3D> Corners() => new[] { InsertionPoint };
        public override void TransformBy(Transformation t) => InsertionPoint = t * InsertionPoint;
        public override object Clone() { var x = new Text(P(InsertionPoint), TextString, Height, Alignment); CopyTo(x); return x; }
    }
}
