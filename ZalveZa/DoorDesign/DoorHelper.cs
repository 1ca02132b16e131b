// Geometry and value helpers of the door designer (ZalveZa.DoorDesign.DoorHelper), written from their callers in
// parts 059, 068, 070 and 074: 2-D drawing coordinates (PointF, Y growing downwards as on screen), angles in
// degrees.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;

namespace ZalveZa.DoorDesign
{
    public static class DoorHelper
    {
        /// <summary>Drawing switch: when set, fans are modelled without their locks.</summary>
        public static bool MC_Sun { get; set; }

        /// <summary>The frames among the items, at any depth.</summary>
        public static void CollectAllFrame(DoorItemCollection items, List<DoorFrame> frames)
        {
            foreach (DoorItem item in items)
            {
                if (item is DoorFrame) frames.Add((DoorFrame)item);
                CollectAllFrame(item.ChildItems, frames);
            }
        }

        /// <summary>The fans among the items, at any depth.</summary>
        public static void CollectAllFan(DoorItemCollection items, List<DoorFan> fans)
        {
            foreach (DoorItem item in items)
            {
                if (item is DoorFan) fans.Add((DoorFan)item);
                CollectAllFan(item.ChildItems, fans);
            }
        }

        public static bool RegionIsEmpty(Region region)
        {
            using (var bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                return region.IsEmpty(g);
            }
        }

        public static float Round2(float value) => (float)Math.Round(value, 2);
        public static double Round2(double value) => Math.Round(value, 2);
        public static double Round4d(double value) => Math.Round(value, 4);

        public static int ToInt(object value)
        {
            if (value == null || value == DBNull.Value) return 0;
            decimal d;
            return decimal.TryParse(value.ToString(), out d) ? (int)d : 0;
        }

        public static double ToDouble(object value)
        {
            if (value == null || value == DBNull.Value) return 0;
            double d;
            return double.TryParse(value.ToString(), out d) ? d : 0;
        }

        /// <summary>The index after i in a ring of count items.</summary>
        public static int NextInt(int i, int count) => (i + 1) % count;

        public static float GetTwoPointsLength(PointF p1, PointF p2)
            => (float)Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));

        /// <summary>Angle, in degrees, of the arc whose chord has the given length on a circle of the given radius.</summary>
        public static float CalAngle(float chordLength, float radius)
        {
            if (radius <= 0) return 0;
            double s = Math.Max(-1, Math.Min(1, chordLength / (2 * radius)));
            return (float)(2 * Math.Asin(s) * 180 / Math.PI);
        }

        /// <summary>Angle in degrees, in [0, 360), turning from the ray vertex->p2 to the ray vertex->p1.</summary>
        public static double GetTwoLinesAngle(PointF vertex, PointF p1, PointF p2)
        {
            double a = Math.Atan2(p1.Y - vertex.Y, p1.X - vertex.X) - Math.Atan2(p2.Y - vertex.Y, p2.X - vertex.X);
            double deg = a * 180 / Math.PI;
            while (deg < 0) deg += 360;
            while (deg >= 360) deg -= 360;
            return deg;
        }

        /// <summary>The point of the circle inscribed in rect at the given X: the lower one when bLower, else the upper one.</summary>
        public static PointF GetArcPointByX(float x, RectangleF rect, bool bLower)
        {
            float r = rect.Width / 2, cx = rect.X + r, cy = rect.Y + rect.Height / 2;
            float dy = (float)Math.Sqrt(Math.Max(0, r * r - (x - cx) * (x - cx)));
            return new PointF(x, bLower ? cy + dy : cy - dy);
        }

        /// <summary>The point of the circle inscribed in rect at the given Y: the left one when bLeft, else the right one.</summary>
        public static PointF GetArcPointByY(float y, RectangleF rect, bool bLeft)
        {
            float r = rect.Width / 2, cx = rect.X + r, cy = rect.Y + rect.Height / 2;
            float dx = (float)Math.Sqrt(Math.Max(0, r * r - (y - cy) * (y - cy)));
            return new PointF(bLeft ? cx - dx : cx + dx, y);
        }

        /// <summary>Centre of the circle of the given radius through p1 and p2: Out on the left of p1->p2, In on its right.</summary>
        public static PointF GetCircleCenterPoint(PointF p1, PointF p2, float radius, enExpandType expandType)
        {
            float mx = (p1.X + p2.X) / 2, my = (p1.Y + p2.Y) / 2;
            float dx = p2.X - p1.X, dy = p2.Y - p1.Y;
            float half = GetTwoPointsLength(p1, p2) / 2;
            if (half == 0) return new PointF(mx, my);
            float h = (float)Math.Sqrt(Math.Max(0, radius * radius - half * half));
            float nx = -dy / (2 * half), ny = dx / (2 * half);
            float sign = expandType == enExpandType.Out ? 1 : -1;
            return new PointF(mx + sign * nx * h, my + sign * ny * h);
        }

        /// <summary>Distance from p to the line through a and b.</summary>
        public static float GetPointToLineDistance(PointF p, PointF a, PointF b)
        {
            float len = GetTwoPointsLength(a, b);
            if (len == 0) return GetTwoPointsLength(p, a);
            return Math.Abs((b.X - a.X) * (a.Y - p.Y) - (a.X - p.X) * (b.Y - a.Y)) / len;
        }

        /// <summary>Crossing of the lines p1-p2 and p3-p4 (not limited to the segments); NaN when they are parallel.</summary>
        public static PointF GetIntersection(PointF p1, PointF p2, PointF p3, PointF p4)
        {
            double d = (double)(p1.X - p2.X) * (p3.Y - p4.Y) - (double)(p1.Y - p2.Y) * (p3.X - p4.X);
            if (Math.Abs(d) < 1e-9) return new PointF(float.NaN, float.NaN);
            double a = (double)p1.X * p2.Y - (double)p1.Y * p2.X, b = (double)p3.X * p4.Y - (double)p3.Y * p4.X;
            return new PointF((float)((a * (p3.X - p4.X) - (p1.X - p2.X) * b) / d), (float)((a * (p3.Y - p4.Y) - (p1.Y - p2.Y) * b) / d));
        }

        /// <summary>
        /// Sets the ends of each side of a closed outline: side i runs from points[i] to points[i + 1] (the last back
        /// to the first). Each side is moved inwards by its width; an inner end is where a side's moved line meets
        /// its neighbour's.
        /// </summary>
        public static void GetDoorSidePoints(List<PointF> points, List<DoorSide> sides)
        {
            int n = Math.Min(points.Count, sides.Count);
            if (n < 3) return;
            double area = 0;
            for (int i = 0; i < n; i++) { PointF a = points[i], b = points[(i + 1) % n]; area += (double)a.X * b.Y - (double)b.X * a.Y; }
            double inward = area > 0 ? 1 : -1;
            var inner = new PointF[n][];
            for (int i = 0; i < n; i++)
            {
                PointF a = points[i], b = points[(i + 1) % n];
                sides[i].StartPoint = a;
                sides[i].EndPoint = b;
                double len = GetTwoPointsLength(a, b);
                double nx = len == 0 ? 0 : -(b.Y - a.Y) / len * inward, ny = len == 0 ? 0 : (b.X - a.X) / len * inward;
                float w = sides[i].Width;
                inner[i] = new[] { new PointF((float)(a.X + nx * w), (float)(a.Y + ny * w)), new PointF((float)(b.X + nx * w), (float)(b.Y + ny * w)) };
            }
            for (int i = 0; i < n; i++)
            {
                int next = (i + 1) % n;
                PointF p = GetIntersection(inner[i][0], inner[i][1], inner[next][0], inner[next][1]);
                PointF corner = float.IsNaN(p.X) ? inner[i][1] : p;
                sides[i].EndPointInner = corner;
                sides[next].StartPointInner = corner;
            }
        }

        /// <summary>The table as a JSON array of objects, one a row, keyed by column name.</summary>
        public static string DataTableToJson(DataTable dt)
        {
            var sb = new StringBuilder("[");
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                if (r > 0) sb.Append(',');
                sb.Append('{');
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    if (c > 0) sb.Append(',');
                    sb.Append('"').Append(Escape(dt.Columns[c].ColumnName)).Append("\":");
                    object v = dt.Rows[r][c];
                    if (v == null || v == DBNull.Value) sb.Append("null");
                    else if (v is bool) sb.Append((bool)v ? "true" : "false");
                    else if (v is IFormattable && !(v is DateTime)) sb.Append(((IFormattable)v).ToString(null, System.Globalization.CultureInfo.InvariantCulture));
                    else sb.Append('"').Append(Escape(v.ToString())).Append('"');
                }
                sb.Append('}');
            }
            return sb.Append(']').ToString();
        }

        private static string Escape(string s)
        {
            var sb = new StringBuilder();
            foreach (char ch in s)
            {
                if (ch == '"' || ch == '\\') sb.Append('\\').Append(ch);
                else if (ch < ' ') sb.Append("\\u").Append(((int)ch).ToString("x4"));
                else sb.Append(ch);
            }
            return sb.ToString();
        }
    }
}
