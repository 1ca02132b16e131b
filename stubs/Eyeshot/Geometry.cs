// A stand-in for devDept.Geometry (part of the Eyeshot CAD library): points, vectors, planes and
// transformations that parts 070 and 074 use, computing for real.
using System;
using System.Collections.Generic;

namespace devDept.Geometry
{
    public class Point3D : Point2D
    {
        public double Z { get; set; }
        public Point3D() { }
        public Point3D(double x, double y) : base(x, y) { }
        public Point3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static Point3D Origin => new Point3D(0, 0, 0);
        /// <summary>Whether the point lies in the box from min to max.</summary>
        public bool IsInside(Point3D min, Point3D max) => X >= min.X && X <= max.X && Y >= min.Y && Y <= max.Y && Z >= min.Z && Z <= max.Z;
        public static Point3D MinValue => new Point3D(double.MinValue, double.MinValue, double.MinValue);
        public double this[int i]
        {
            get => i == 0 ? X : i == 1 ? Y : Z;
            set { if (i == 0) X = value; else if (i == 1) Y = value; else Z = value; }
        }
        public double DistanceTo(Point3D p) => Distance(this, p);
        /// <summary>Distance to the nearest point of the segment.</summary>
        public double DistanceTo(Segment3D s)
        {
            var d = s.P1 - s.P0; double l2 = Vector3D.Dot(d, d);
            double t = l2 == 0 ? 0 : Math.Max(0, Math.Min(1, Vector3D.Dot(this - s.P0, d) / l2));
            return Distance(this, s.P0 + d * t);
        }
        public static double Distance(Point3D a, Point3D b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
        public static Point3D MidPoint(Point3D a, Point3D b) => new Point3D((a.X + b.X) / 2, (a.Y + b.Y) / 2, (a.Z + b.Z) / 2);
        public override object Clone() => new Point3D(X, Y, Z);
        public void TransformBy(Transformation t) { var p = t * this; X = p.X; Y = p.Y; Z = p.Z; }
        public Vector3D AsVector => new Vector3D(X, Y, Z);
        public static Point3D operator +(Point3D a, Point3D b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Point3D operator +(Point3D a, Vector3D v) => new Point3D(a.X + v.X, a.Y + v.Y, a.Z + v.Z);
        public static Vector3D operator -(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3D operator -(Point3D a, Vector3D v) => new Point3D(a.X - v.X, a.Y - v.Y, a.Z - v.Z);
        public static Point3D operator -(Point3D a) => new Point3D(-a.X, -a.Y, -a.Z);
        public static Point3D operator *(Point3D a, double d) => new Point3D(a.X * d, a.Y * d, a.Z * d);
        public static Point3D operator *(double d, Point3D a) => a * d;
        public static Point3D operator /(Point3D a, double d) => new Point3D(a.X / d, a.Y / d, a.Z / d);
        public override bool Equals(object obj) => obj is Point3D p && p.X == X && p.Y == Y && p.Z == Z;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17);
        public override string ToString() => $"{X}, {Y}, {Z}";
    }

    public class Vector3D : ICloneable
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public Vector3D() { }
        public Vector3D(double x, double y) { X = x; Y = y; }
        public Vector3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Vector3D(Point3D from, Point3D to) : this(to.X - from.X, to.Y - from.Y, to.Z - from.Z) { }
        /// <summary>The unit normal of the plane through three points (right-hand order).</summary>
        public Vector3D(Point3D p1, Point3D p2, Point3D p3)
        {
            var n = Cross(p2 - p1, p3 - p1); n.Normalize(); X = n.X; Y = n.Y; Z = n.Z;
        }
        public static Vector3D AxisX => new Vector3D(1, 0, 0);
        public static Vector3D AxisY => new Vector3D(0, 1, 0);
        public static Vector3D AxisZ => new Vector3D(0, 0, 1);
        public static Vector3D AxisMinusX => new Vector3D(-1, 0, 0);
        public static Vector3D AxisMinusY => new Vector3D(0, -1, 0);
        public static Vector3D AxisMinusZ => new Vector3D(0, 0, -1);
        /// <summary>The vector's length; setting it scales the vector to that length.</summary>
        public double Length
        {
            get => Math.Sqrt(X * X + Y * Y + Z * Z);
            set { double l = Length; if (l > 0) { X *= value / l; Y *= value / l; Z *= value / l; } }
        }
        public bool IsZero => X == 0 && Y == 0 && Z == 0;
        public void Normalize() { double l = Length; if (l > 0) { X /= l; Y /= l; Z /= l; } }
        public void Negate() { X = -X; Y = -Y; Z = -Z; }
        public Point3D AsPoint => new Point3D(X, Y, Z);
        public object Clone() => new Vector3D(X, Y, Z);
        public void TransformBy(Transformation t) { var v = t * this; X = v.X; Y = v.Y; Z = v.Z; }
        public static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        public static Vector3D Cross(Vector3D a, Vector3D b) =>
            new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        public static Vector3D Subtract(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3D Subtract(Point3D a, Point3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static double AngleBetween(Vector3D a, Vector3D b)
        {
            double l = a.Length * b.Length;
            if (l == 0) return 0;
            double c = Dot(a, b) / l;
            return Math.Acos(Math.Max(-1, Math.Min(1, c)));
        }
        /// <summary>Angle turning from a to b about the normal, in [0, 2 pi).</summary>
        public static double AnglesBetween(Vector3D a, Vector3D b, Vector3D normal) => Utility.VectorsAngle(a, b, normal);
        /// <summary>Angle of the vector's projection on the XY plane, from the X axis.</summary>
        public double AngleFromXY => Math.Atan2(Y, X);
        /// <summary>Angle of the vector's projection on the XY plane, in [0, 2 pi).</summary>
        public double AngleInXY { get { double a = Math.Atan2(Y, X); return a < 0 ? a + 2 * Math.PI : a; } }
        public static bool AreParallel(Vector3D a, Vector3D b) => Cross(a, b).Length <= 1e-9 * Math.Max(1, a.Length * b.Length);
        public static bool ArePerpendicular(Vector3D a, Vector3D b) => Math.Abs(Dot(a, b)) <= 1e-9 * Math.Max(1, a.Length * b.Length);
        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3D a, Vector3D b) => Subtract(a, b);
        public static Vector3D operator -(Vector3D a) => new Vector3D(-a.X, -a.Y, -a.Z);
        public static Vector3D operator *(Vector3D a, double d) => new Vector3D(a.X * d, a.Y * d, a.Z * d);
        public static Vector3D operator *(double d, Vector3D a) => a * d;
        public static double operator *(Vector3D a, Vector3D b) => Dot(a, b);
        public static Vector3D operator /(Vector3D a, double d) => new Vector3D(a.X / d, a.Y / d, a.Z / d);
        public static implicit operator Point3D(Vector3D v) => new Point3D(v.X, v.Y, v.Z);
        public override bool Equals(object obj) => obj is Vector3D p && p.X == X && p.Y == Y && p.Z == Z;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17);
        public override string ToString() => $"{X}, {Y}, {Z}";
    }

    public class Point2D : ICloneable
    {
        public double X { get; set; }
        public double Y { get; set; }
        public Point2D() { }
        public Point2D(double x, double y) { X = x; Y = y; }
        public static double Distance(Point2D a, Point2D b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        public double DistanceTo(Point2D p) => Distance(this, p);
        public virtual object Clone() => new Point2D(X, Y);
        public static Vector2D operator -(Point2D a, Point2D b) => new Vector2D(a.X - b.X, a.Y - b.Y);
        public static Point2D operator +(Point2D a, Vector2D v) => new Point2D(a.X + v.X, a.Y + v.Y);
        public static Point2D operator -(Point2D a, Vector2D v) => new Point2D(a.X - v.X, a.Y - v.Y);
        public override bool Equals(object obj) => obj is Point2D p && !(p is Point3D) && !(this is Point3D) && p.X == X && p.Y == Y;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 31);
        public override string ToString() => $"{X}, {Y}";
    }

    public class Vector2D : ICloneable
    {
        public double X { get; set; }
        public double Y { get; set; }
        public Vector2D() { }
        public Vector2D(double x, double y) { X = x; Y = y; }
        public Vector2D(Point2D from, Point2D to) : this(to.X - from.X, to.Y - from.Y) { }
        public double Length => Math.Sqrt(X * X + Y * Y);
        public void Normalize() { double l = Length; if (l > 0) { X /= l; Y /= l; } }
        public static Vector2D Subtract(Vector2D a, Vector2D b) => new Vector2D(a.X - b.X, a.Y - b.Y);
        public static Vector2D Subtract(Point2D a, Point2D b) => new Vector2D(a.X - b.X, a.Y - b.Y);
        public static Vector2D operator *(Vector2D a, double d) => new Vector2D(a.X * d, a.Y * d);
        public object Clone() => new Vector2D(X, Y);
        public override string ToString() => $"{X}, {Y}";
    }

    public class Segment3D
    {
        public Point3D P0 { get; set; }
        public Point3D P1 { get; set; }
        public Segment3D(Point3D p0, Point3D p1) { P0 = p0; P1 = p1; }
        public double Length => Point3D.Distance(P0, P1);
        public Point3D MidPoint => Point3D.MidPoint(P0, P1);
        public double DistanceTo(Point3D p) => p.DistanceTo(this);
    }

    public class Interval
    {
        public double t0, t1;
        public Interval(double t0, double t1) { this.t0 = t0; this.t1 = t1; }
        public double Length => t1 - t0;
        public bool Contains(double t) => t >= t0 && t <= t1;
        public double Mid => (t0 + t1) / 2;
    }

    public class Quaternion
    {
        public double X, Y, Z, W;
        public Quaternion(double x, double y, double z, double w) { X = x; Y = y; Z = z; W = w; }
    }

    /// <summary>A plane: an origin and three orthonormal axes, AxisZ being the normal.</summary>
    public class Plane : ICloneable
    {
        public Point3D Origin { get; set; }
        public Vector3D AxisX { get; set; }
        public Vector3D AxisY { get; set; }
        public Vector3D AxisZ { get; set; }
        public Vector3D Normal => AxisZ;
        public Plane() : this(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisY) { }
        public Plane(Vector3D normal) : this(Point3D.Origin, normal) { }
        public Plane(Point3D origin, Vector3D normal)
        {
            Origin = (Point3D)origin.Clone();
            var n = (Vector3D)normal.Clone(); n.Normalize();
            var x = Math.Abs(n.Z) < 0.9 ? Vector3D.Cross(Vector3D.AxisZ, n) : Vector3D.Cross(n, Vector3D.AxisY);
            if (Math.Abs(n.Z) >= 0.9) x = Vector3D.Cross(Vector3D.AxisY, n);
            x.Normalize();
            AxisX = x; AxisZ = n; AxisY = Vector3D.Cross(n, x);
        }
        public Plane(Point3D origin, Vector3D xAxis, Vector3D yAxis)
        {
            Origin = (Point3D)origin.Clone();
            var x = (Vector3D)xAxis.Clone(); x.Normalize();
            var z = Vector3D.Cross(xAxis, yAxis); z.Normalize();
            AxisX = x; AxisZ = z; AxisY = Vector3D.Cross(z, x);
        }
        public Plane(Point3D p0, Point3D p1, Point3D p2) : this(p0, p1 - p0, p2 - p0) { }
        public static Plane XY => new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisY);
        public static Plane ZX => new Plane(Point3D.Origin, Vector3D.AxisZ, Vector3D.AxisX);
        public static Plane YZ => new Plane(Point3D.Origin, Vector3D.AxisY, Vector3D.AxisZ);
        public double DistanceTo(Point3D p) => Vector3D.Dot(p - Origin, AxisZ);
        public Point3D PointAt(double u, double v) => Origin + AxisX * u + AxisY * v;
        public Point2D Project(Point3D p) { var d = p - Origin; return new Point2D(Vector3D.Dot(d, AxisX), Vector3D.Dot(d, AxisY)); }
        public Point3D ProjectAt(Point3D p) => p - AxisZ * DistanceTo(p);
        public void Translate(double dx, double dy, double dz) => Origin = Origin + new Vector3D(dx, dy, dz);
        public void Translate(Vector3D v) => Origin = Origin + v;
        public void Rotate(double angleInRadians, Vector3D axis, Point3D center) => TransformBy(new Rotation(angleInRadians, axis, center));
        public void Rotate(double angleInRadians, Vector3D axis) => TransformBy(new Rotation(angleInRadians, axis, Origin));
        public void Flip() { AxisY = -AxisY; AxisZ = -AxisZ; }
        public void TransformBy(Transformation t)
        {
            var o = t * Origin; var x = t * AxisX; var y = t * AxisY;
            Origin = o; AxisX = x; AxisY = y; AxisX.Normalize(); AxisY.Normalize(); AxisZ = Vector3D.Cross(AxisX, AxisY); AxisZ.Normalize();
        }
        public object Clone() => new Plane(Origin, AxisX, AxisY);
    }

    /// <summary>A 4x4 affine transformation, applied to column vectors.</summary>
    public class Transformation : ICloneable
    {
        public double[,] Matrix = new double[4, 4];
        public Transformation() { Identity(); }
        public void Identity()
        {
            Matrix = new double[4, 4];
            for (int i = 0; i < 4; i++) Matrix[i, i] = 1;
        }
        public double this[int r, int c] { get => Matrix[r, c]; set => Matrix[r, c] = value; }
        protected void SetRotation(double angle, Vector3D axis, Point3D center)
        {
            var a = (Vector3D)axis.Clone(); a.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c, x = a.X, y = a.Y, z = a.Z;
            double[,] r = {
                { t * x * x + c, t * x * y - s * z, t * x * z + s * y },
                { t * x * y + s * z, t * y * y + c, t * y * z - s * x },
                { t * x * z - s * y, t * y * z + s * x, t * z * z + c } };
            Identity();
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++) Matrix[i, j] = r[i, j];
                Matrix[i, 3] = (i == 0 ? center.X : i == 1 ? center.Y : center.Z)
                    - (r[i, 0] * center.X + r[i, 1] * center.Y + r[i, 2] * center.Z);
            }
        }
        public void Translation(double dx, double dy, double dz) { Identity(); Matrix[0, 3] = dx; Matrix[1, 3] = dy; Matrix[2, 3] = dz; }
        public void Translation(Vector3D v) => Translation(v.X, v.Y, v.Z);
        public void Mirror(Plane plane) => Matrix = new Mirror(plane).Matrix;
        public Point3D TransformPoint(double x, double y, double z) => this * new Point3D(x, y, z);
        public void Rotation(double angleInRadians, Vector3D axis) => SetRotation(angleInRadians, axis, Point3D.Origin);
        public void Rotation(double angleInRadians, Vector3D axis, Point3D center) => SetRotation(angleInRadians, axis, center);
        public static Transformation operator *(Transformation a, Transformation b)
        {
            var m = new Transformation();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++) s += a.Matrix[i, k] * b.Matrix[k, j];
                    m.Matrix[i, j] = s;
                }
            return m;
        }
        public static Point3D operator *(Transformation t, Point3D p)
        {
            var m = t.Matrix;
            return new Point3D(m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3],
                               m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3],
                               m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3]);
        }
        public static Vector3D operator *(Transformation t, Vector3D p)
        {
            var m = t.Matrix;
            return new Vector3D(m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z,
                                m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z,
                                m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z);
        }
        public Point3D Apply(Point3D p) => this * p;
        public object Clone() { var t = new Transformation(); t.Matrix = (double[,])Matrix.Clone(); return t; }
    }

    public class Translation : Transformation
    {
        public Translation(double dx, double dy, double dz) { Matrix[0, 3] = dx; Matrix[1, 3] = dy; Matrix[2, 3] = dz; }
        public Translation(Vector3D v) : this(v.X, v.Y, v.Z) { }
    }

    public class Rotation : Transformation
    {
        public Rotation(double angleInRadians, Vector3D axis) => SetRotation(angleInRadians, axis, Point3D.Origin);
        public Rotation(double angleInRadians, Vector3D axis, Point3D center) => SetRotation(angleInRadians, axis, center);
    }

    public class Scaling : Transformation
    {
        public Scaling(Point3D center, double sx, double sy, double sz)
        {
            Matrix[0, 0] = sx; Matrix[1, 1] = sy; Matrix[2, 2] = sz;
            Matrix[0, 3] = center.X * (1 - sx); Matrix[1, 3] = center.Y * (1 - sy); Matrix[2, 3] = center.Z * (1 - sz);
        }
        public Scaling(Point3D center, double s) : this(center, s, s, s) { }
    }

    /// <summary>Reflection through a plane.</summary>
    public class Mirror : Transformation
    {
        public Mirror(Plane plane)
        {
            var n = plane.AxisZ; double d = Vector3D.Dot(plane.Origin.AsVector, n);
            double[] v = { n.X, n.Y, n.Z };
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++) Matrix[i, j] = (i == j ? 1 : 0) - 2 * v[i] * v[j];
                Matrix[i, 3] = 2 * d * v[i];
            }
        }
    }

    /// <summary>Moves one frame onto another: the frame given by three points (origin, a point along X, a point in
    /// the XY plane) of the first set onto that of the second, or one plane onto another.</summary>
    public class Align3D : Transformation
    {
        public Align3D(Plane from, Plane to) => Set(from, to);
        public Align3D(Point3D fromOrigin, Point3D toOrigin, Point3D fromX, Point3D toX, Point3D fromXY, Point3D toXY)
            => Set(new Plane(fromOrigin, fromX, fromXY), new Plane(toOrigin, toX, toXY));
        private void Set(Plane from, Plane to)
        {
            // world -> from-frame coordinates, then from-frame coordinates -> to-frame in world
            var inv = new Transformation();
            Vector3D[] fa = { from.AxisX, from.AxisY, from.AxisZ };
            for (int i = 0; i < 3; i++)
            {
                inv.Matrix[i, 0] = fa[i].X; inv.Matrix[i, 1] = fa[i].Y; inv.Matrix[i, 2] = fa[i].Z;
                inv.Matrix[i, 3] = -Vector3D.Dot(fa[i], from.Origin.AsVector);
            }
            var fwd = new Transformation();
            Vector3D[] ta = { to.AxisX, to.AxisY, to.AxisZ };
            for (int j = 0; j < 3; j++)
            {
                fwd.Matrix[0, j] = ta[j].X; fwd.Matrix[1, j] = ta[j].Y; fwd.Matrix[2, j] = ta[j].Z;
            }
            fwd.Matrix[0, 3] = to.Origin.X; fwd.Matrix[1, 3] = to.Origin.Y; fwd.Matrix[2, 3] = to.Origin.Z;
            Matrix = (fwd * inv).Matrix;
        }
    }

    public static class Utility
    {
        public static double DegToRad(double deg) => deg * Math.PI / 180;
        public static double RadToDeg(double rad) => rad * 180 / Math.PI;
        /// <summary>0 when a and b differ by less than the tolerance, else -1 or 1.</summary>
        public static int Compare(double tolerance, double a, double b) => Math.Abs(a - b) < tolerance ? 0 : (a < b ? -1 : 1);
        /// <summary>Angle from v1 to v2 measured around the normal, in [0, 2 pi).</summary>
        public static double VectorsAngle(Vector3D v1, Vector3D v2, Vector3D normal)
        {
            double a = Vector3D.AngleBetween(v1, v2);
            if (a > 0 && Vector3D.Dot(Vector3D.Cross(v1, v2), normal) < 0) a = 2 * Math.PI - a;
            return a;
        }
    }

    public enum lineWeightUnitsType { Millimeters, Pixels }
    public enum linearUnitsType { Unitless, Inches, Feet, Miles, Millimeters, Centimeters, Meters }
}
