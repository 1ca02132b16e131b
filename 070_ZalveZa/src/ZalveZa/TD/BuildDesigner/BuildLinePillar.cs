/*
 * Models a pillar at a corner where floor base lines meet, and works out the outline of its floor
 * footprint. The two face widths, a hidden flag and a length setting are stored on the object and
 * written and read through FRWriter and FRReader. VectLeft, VectRight and CornerAngle each look up
 * the floor base lines that meet at StartBasePoint on the current page. Each splits them the same
 * way into the line that ends at the corner and the other line. GetFloorFacePoints combines the
 * three into a list of outline points, which is empty when fewer than two lines meet there.
 */
using System;
using System.Collections.Generic;
using ZalveZa.TD.BuildDesigner.Utils;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace ZalveZa.TD.BuildDesigner
{
    /// <summary>
    /// 立柱
    /// </summary>
    public class BuildLinePillar : BuildLine
    {
        public BuildLinePillar()
        {
        }

        /// <summary>
        /// pStart, pEnd and baseLine go straight to BuildLine; both face widths start at 0 until
        /// set through the properties.
        /// </summary>
        public BuildLinePillar(devDept.Eyeshot.Entities.Point pStart, devDept.Eyeshot.Entities.Point pEnd, devDept.Eyeshot.Entities.Line baseLine)
            : base(pStart, pEnd, baseLine)
        {
        }


        /// <summary>
        /// 立柱为矩形。左面宽
        /// </summary>
        private float leftFaceWidth = 0;

        /// <summary>
        /// 立柱为矩形。右面宽
        /// </summary>
        private float rightFaceWidth = 0;

        /// <summary>
        /// 立柱为矩形。左面宽
        /// </summary>
        public float LeftFaceWidth
        {
            get { return leftFaceWidth; }
            set { leftFaceWidth = value; }
        }

        /// <summary>
        /// 立柱为矩形。右面宽
        /// </summary>
        public float RightFaceWidth
        {
            get { return rightFaceWidth; }
            set { rightFaceWidth = value; }
        }




        /// <summary>
        /// 立柱为矩形。体高度（左面宽）
        /// </summary>
        public override double DxfBodyHeight
        {
            // The DXF body height is the left face width and the DXF body width is the right face
            // width, so setting a face width also changes those exported sizes.
            get { return leftFaceWidth; }
        }

        /// <summary>
        /// 立柱为矩形。体宽度（右面宽）
        /// </summary>
        public override double DxfBodyWidth
        {
            get { return rightFaceWidth; }
        }

        /// <summary>
        /// HiddenPillar, UsePillarLength and PillarLength are only kept and serialized in this
        /// class; none of the geometry below reads them.
        /// </summary>
        private bool _HiddenPillar = false;
        public bool HiddenPillar
        {
            get { return _HiddenPillar; }
            set { _HiddenPillar = value; }
        }

        private bool _UsePillarLength = false;
        public bool UsePillarLength
        {
            get { return _UsePillarLength; }
            set { _UsePillarLength = value; }
        }

        private double _PillarLength = 0;
        public double PillarLength
        {
            get { return _PillarLength; }
            set { _PillarLength = value; }
        }

        /// <summary>
        /// Gives null unless at least two floor base lines meet at the corner.
        /// </summary>
        public Vector3D VectLeft
        {
            get
            {
                Vector3D rs = null;

                BuildPoint firstPoint = this.StartBasePoint;
                // This page lookup repeats on every read, and GetFloorFacePoints triggers it three
                // times, once each through VectLeft, VectRight and CornerAngle.
                List<BuildLine> lines = BuildHelper.GetLinesByPoint(FindPage(), firstPoint, enLineMode.FloorBase);
                BuildLine line = null;
                BuildLine line1 = null;
                Point3D point = null;


                if (lines.Count >= 2)
                {

                    // If lines[0] ends at the corner, it is taken as the incoming line; otherwise
                    // lines[1] takes that role without its end being checked. Any lines past the
                    // first two are ignored.
                    if (lines[0].EndBasePoint == firstPoint)
                    {
                        line = lines[0];
                        line1 = lines[1];
                    }
                    else
                    {
                        line = lines[1];
                        line1 = lines[0];
                    }

                }

                if (line != null && line1 != null)
                {
                    // Points from the corner toward the start of the incoming line, cut to
                    // leftFaceWidth. For example, with the corner at (0,0), an incoming line
                    // starting at (500,0) and a width of 100, the result is (100,0).
                    point = line.StartBasePoint.BasePoint3D.Clone() as Point3D;
                    rs = new Vector3D(firstPoint.BasePoint3D, point);
                    rs.Length = leftFaceWidth;
                }

                return rs;
            }
        }

        /// <summary>
        /// Uses the same line split as VectLeft, but points toward the end of the other line and is
        /// scaled to rightFaceWidth.
        /// </summary>
        public Vector3D VectRight
        {
            get
            {
                Vector3D rs = null;

                BuildPoint firstPoint = this.StartBasePoint;
                List<BuildLine> lines = BuildHelper.GetLinesByPoint(FindPage(), firstPoint, enLineMode.FloorBase);
                BuildLine line = null;
                BuildLine line1 = null;
                Point3D point = null;


                if (lines.Count >= 2)
                {

                    if (lines[0].EndBasePoint == firstPoint)
                    {
                        line = lines[0];
                        line1 = lines[1];
                    }
                    else
                    {
                        line = lines[1];
                        line1 = lines[0];
                    }
                }

                if (line != null && line1 != null)
                {
                    point = line1.EndBasePoint.BasePoint3D.Clone() as Point3D;
                    rs = new Vector3D(firstPoint.BasePoint3D, point);
                    rs.Length = rightFaceWidth;
                }

                return rs;
            }
        }

        /// <summary>
        /// Falls back to 90 when fewer than two lines meet at the corner; otherwise it takes the
        /// helper's angle between the incoming and outgoing lines, narrowed to float.
        /// </summary>
        public float CornerAngle
        {
            get
            {
                double rs = 90;

                BuildPoint firstPoint = this.StartBasePoint;
                List<BuildLine> lines = BuildHelper.GetLinesByPoint(FindPage(), firstPoint, enLineMode.FloorBase);
                BuildLine line = null;
                BuildLine line1 = null;

                if (lines.Count >= 2)
                {
                    if (lines[0].EndBasePoint == firstPoint)
                    {
                        line = lines[0];
                        line1 = lines[1];
                    }
                    else
                    {
                        line = lines[1];
                        line1 = lines[0];
                    }
                }

                if (line != null && line1 != null)
                    rs = BuildHelper.GetFloorBuildLinesAngle(line, line1);

                return (float)rs;
            }
        }

        /// <summary>
        /// The list starts at the corner and ends at the right face end; points for the inner edge
        /// sit between the two face ends.
        /// </summary>
        public List<Point3D> GetFloorFacePoints
        {
            get
            {
                List<Point3D> rs = new List<Point3D>();

                rs.Add(this.StartBasePoint.BasePoint3D);

                Vector3D vectLeft = VectLeft;
                Vector3D vectRight = VectRight;

                // If either face vector is missing, the result is empty and does not even hold the
                // corner.
                if ((Point3D)vectLeft == null || (Point3D)vectRight == null)
                {
                    return new List<Point3D>();
                }

                float angle = this.CornerAngle;
                // Angles below 180 build the outline on the inner side of the corner; 180 and
                // above take the reflex branch.
                if (angle < 180)
                {

                    Point3D point = this.StartBasePoint.BasePoint3D.Clone() as Point3D;
                    Point eyeshotPoint = new Point(point);

                    // point is read back after its wrapper is translated, so the added entry
                    // depends on Translate acting on the wrapped Point3D.
                    eyeshotPoint.Translate(vectLeft);

                    rs.Add(point);

                    Point3D point1 = this.StartBasePoint.BasePoint3D.Clone() as Point3D;
                    Point eyeshotPoint1 = new Point(point1);

                    eyeshotPoint1.Translate(vectRight);

                    // This is an exact comparison, so 89.9 takes the general branch. For example,
                    // a corner at (0,0) with vectLeft (100,0) and vectRight (0,80) gives (0,0),
                    // (100,0), (100,80), (0,80).
                    if (angle == 90)
                    {
                        Point3D point2 = point.Clone() as Point3D;
                        Point eyeshotPoint2 = new Point(point2);

                        eyeshotPoint2.Translate(vectRight);

                        rs.Add(point2);
                    }
                    else
                    {
                        Point3D point2 = point.Clone() as Point3D;
                        Point3D point3 = point1.Clone() as Point3D;

                        // Both unit steps are set to the same length of 10, so the midpoint of the
                        // chord between them lies on the bisector of the corner.
                        Vector3D vect1 = new Vector3D(this.StartBasePoint.BasePoint3D, point2);
                        Vector3D vect2 = new Vector3D(this.StartBasePoint.BasePoint3D, point3);
                        vect1.Length = 10;
                        vect2.Length = 10;

                        point2 = this.StartBasePoint.BasePoint3D.Clone() as Point3D;
                        point3 = this.StartBasePoint.BasePoint3D.Clone() as Point3D;

                        Point eyeshotPoint2 = new Point(point2);
                        Point eyeshotPoint3 = new Point(point3);
                        eyeshotPoint2.Translate(vect1);
                        eyeshotPoint3.Translate(vect2);

                        Line line = new Line(point2, point3);
                        Point3D middlePoint = line.MidPoint;

                        Vector3D middleVect = new Vector3D(this.StartBasePoint.BasePoint3D, middlePoint);
                        // The bisector length is divided by the sine of half the corner angle.
                        // This puts the inner corner at a perpendicular distance of leftFaceWidth
                        // from each floor line. For example, a 60 degree corner with a width of
                        // 100 gives 100 / sin(30°), or 200.
                        middleVect.Length = leftFaceWidth / Math.Sin((angle / 2) * Math.PI / 180);

                        middlePoint = this.StartBasePoint.BasePoint3D.Clone() as Point3D;
                        Point eyeshotMiddlePoint = new Point(middlePoint);
                        eyeshotMiddlePoint.Translate(middleVect);




                        // From each face end, the code steps a fixed 120 toward the inner corner,
                        // whatever the real distance. If the inner corner is 200 from the left
                        // end, point4 stops 120 along that segment.
                        Point3D point4 = middlePoint.Clone() as Point3D;
                        Point3D point5 = middlePoint.Clone() as Point3D;

                        Vector3D vect3 = new Vector3D(point, point4);
                        vect3.Length = 120;

                        Vector3D vect4 = new Vector3D(point1, point5);
                        vect4.Length = 120;

                        point4 = point.Clone() as Point3D;
                        point5 = point1.Clone() as Point3D;

                        Point eyeshotPoint4 = new Point(point4);
                        Point eyeshotPoint5 = new Point(point5);


                        eyeshotPoint4.Translate(vect3);
                        eyeshotPoint5.Translate(vect4);



                        rs.Add(point4);
                        rs.Add(point5);
                    }

                    // The right face end closes the list in both of the angle cases below 180.
                    rs.Add(point1);
                }
                else
                {
                    // For reflex corners, the points go backwards: point moves against the right
                    // line and point1 moves against the left line.
                    Point3D point = this.StartBasePoint.BasePoint3D.Clone() as Point3D;
                    Point eyeshotPoint = new Point(point);

                    // Negate changes the vectors in place, so the 270 case below translates by the
                    // already negated vectLeft.
                    vectRight.Negate();
                    eyeshotPoint.Translate(vectRight);

                    rs.Add(point);

                    Point3D point1 = this.StartBasePoint.BasePoint3D.Clone() as Point3D;
                    Point eyeshotPoint1 = new Point(point1);

                    vectLeft.Negate();
                    eyeshotPoint1.Translate(vectLeft);

                    // At exactly 270, a fourth point completes a rectangle behind the corner;
                    // other reflex angles give just three points.
                    if (angle == 270)
                    {
                        Point3D point2 = point.Clone() as Point3D;
                        Point eyeshotPoint2 = new Point(point2);

                        eyeshotPoint2.Translate(vectLeft);

                        rs.Add(point2);
                    }

                    rs.Add(point1);
                }
                return rs;
            }
        }









        public override string DisplayClassName
        {
            get { return "立柱"; }
        }



        /// <summary>
        /// The base fields are written first, followed by the five pillar values under fixed keys.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);

            writer.WriteFloat("LeftFaceWidth", leftFaceWidth);
            writer.WriteFloat("RightFaceWidth", rightFaceWidth);
            writer.WriteBool("HiddenPillar", _HiddenPillar);
            writer.WriteBool("UsePillarLength", _UsePillarLength);
            writer.WriteDouble("PillarLength", _PillarLength);
        }

        /// <summary>
        /// The keys read here must match those in Serialize, or saved pillars lose their widths and
        /// flags.
        /// </summary>
        public override void Deserialize(FRReader reader)
        {



            base.Deserialize(reader);

            leftFaceWidth = reader.ReadFloat("LeftFaceWidth");
            rightFaceWidth = reader.ReadFloat("RightFaceWidth");

            _HiddenPillar = reader.ReadBool("HiddenPillar");
            _UsePillarLength = reader.ReadBool("UsePillarLength");
            _PillarLength = reader.ReadDouble("PillarLength");

        }
    }




}
