// A stand-in for devDept.Eyeshot.AreaProperties (part of the Eyeshot CAD library), with the members part 070
// calls: the area and centroid of the closed polygons added, in their plane (XY).
using System.Collections.Generic;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    public class AreaProperties
    {
        private double area, cx, cy, z;

        /// <summary>Adds a closed polygon (shoelace formula; its sign follows the winding).</summary>
        public void Add(IList<Point3D> points)
        {
            double a = 0, x = 0, y = 0;
            for (int i = 0; i < points.Count; i++)
            {
                Point3D p = points[i], q = points[(i + 1) % points.Count];
                double c = p.X * q.Y - q.X * p.Y;
                a += c;
                x += (p.X + q.X) * c;
                y += (p.Y + q.Y) * c;
            }
            area += a / 2;
            cx += x / 6;
            cy += y / 6;
            if (points.Count > 0) z = points[0].Z;
        }

        public double Area => area;

        /// <summary>The centroid; null while the area is zero (nothing, or a degenerate polygon, was added).</summary>
        public Point3D Centroid => area == 0 ? null : new Point3D(cx / area, cy / area, z);
    }
}
