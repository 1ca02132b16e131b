/*
 * Static geometry helpers that build 3D solids and compute points for planar layout and arched
 * threshold shapes. The two box builders use the same steps: pick a direction perpendicular to the
 * pFixed→pMoved axis, cross it with that axis to get a second axis, and place four rectangle
 * corners around pFixed before extruding. PlaneRangeExtend offsets every vertex of a closed
 * polygon using per-edge distances. GetCircleCenterPoint and GetArchHeightPoint share one mapping:
 * the vertical plane through two points is mapped onto XY, the math is done there, and the result
 * is mapped back. The remaining float helpers work on RectangleF bounds of a circle or ellipse
 * with rounded coordinates and angles in degrees.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

using ZalveZa.DoorDesign;

using Point = devDept.Eyeshot.Entities.Point;
using Region = devDept.Eyeshot.Entities.Region;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildHelper
    {
        /// <summary>
        /// 生成一个指定高、宽的包围盒
        /// </summary>
        public static Entity CreateEntityWithTwoPoints(Point3D pFixed, Point3D pMoved, double H, double W)
        {
            // The line is the path the finished profile is extruded along, and vh, its direction,
            // anchors the cross-section axes.
            Line line = new Line(pFixed, pMoved);
            Vector3D vh = new Vector3D(pFixed, pMoved);

            // The rectangle's diagonal: for W=6 and H=8 it is 10, so each corner lies 5 from
            // pFixed.
            double midLen = Math.Sqrt(Math.Pow(W, 2) + Math.Pow(H, 2));

            double midZ = 0;
            Point3D midPoint = new Point3D();

            // Each branch picks midPoint so that pFixed→midPoint is perpendicular to vh. For a
            // nearly level axis (Z differs by under 1) straight up is used.
            if (Math.Abs(pFixed.Z - pMoved.Z) < 1)
            {
                midZ = pFixed.Z + H / 2;
                midPoint = new Point3D(pFixed.X, pFixed.Y, midZ);
            }
            else if (Math.Abs(pFixed.X - pMoved.X) < 1 && Math.Abs(pFixed.Y - pMoved.Y) < 1)
            {
                // For a nearly vertical axis, an offset along X is perpendicular.
                midPoint = new Point3D(pFixed.X + W / 2, pFixed.Y, pFixed.Z);
            }
            else
            {
                // With d=(dx,dy,dz) the result is (dx,dy,-(dx²+dy²)/dz), whose dot product with d
                // is zero. Example: pFixed (0,0,0), pMoved (3,4,5) gives midPoint (3,4,-5), and
                // 9+16-25=0. Here |dz|≥1, so the division never divides by zero.
                midZ = (Math.Pow(pMoved.X - pFixed.X, 2) + Math.Pow(pMoved.Y - pFixed.Y, 2)) / (pFixed.Z - pMoved.Z) + pFixed.Z;
                midPoint = new Point3D(pMoved.X, pMoved.Y, midZ);

            }
            Vector3D vxy = new Vector3D(pFixed, midPoint);
            SetVector3DLength(vxy, H / 2);
            GetVectorLocation(pFixed, vxy, H / 2);

            // v2 is perpendicular to both the axis and vxy, so vxy serves as the height axis and
            // v2 as the width axis. v2+vxy points at a rectangle corner only when their lengths
            // are W/2 and H/2.
            Vector3D v2 = Vector3D.Cross(vh, vxy);
            GetVectorLocation(pFixed, v2, W / 2);

            Vector3D vDiag = v2 + vxy;

            // p1 and p3 are opposite corners, each half a diagonal from pFixed.
            Point3D p1 = (Point3D)GetVectorLocation(pFixed, vDiag, midLen / 2);

            Point3D p3 = (Point3D)GetVectorLocation(pFixed, ScaleVector(vDiag, -1), midLen / 2);

            Point3D p4 = (Point3D)GetVectorLocation(pFixed, ScaleVector(vxy, -1), H / 2);

            // v0 points opposite vxy, so v2+v0 gives the other diagonal, whose ends are p2 and
            // p23.
            Vector3D v0 = new Vector3D(pFixed, p4);

            Vector3D vDiag2 = v2 + v0;

            Point3D p2 = (Point3D)GetVectorLocation(pFixed, vDiag2, midLen / 2);

            Point3D p23 = (Point3D)GetVectorLocation(pFixed, ScaleVector(vDiag2, -1), midLen / 2);

            // Corners in ring order: p2 (+width,−height), p1 (+,+), p23 (−,+), p3 (−,−). Repeating
            // p2 closes the path.
            LinearPath disk1LinearPath = new LinearPath(p2, p1, p23, p3, p2);
            ReverseLinearPath(disk1LinearPath);

            var Base = new CompositeCurve(disk1LinearPath);

            // The reversed profile is swept along the pFixed→pMoved line, and the house material
            // is applied with cubic texture mapping.
            Entity entity = (Entity)ExtrudeCompositeCurveByLine(Base, line, 0.01, 0.01, false);
            ApplySolidMaterial(entity, enTDMaterial.HouseMaterial.ToString(), textureMappingType.Cubic, 0.4, 0.4);
            return entity;

        }


        /// <summary>
        /// 生成包围盒
        /// </summary>
        public static Entity CreateMeshEntityWithTwoPoints(Point3D pFixed, Point3D pMoved, double H, double W, double L)
        {
            // The cross-section is built exactly as in CreateEntityWithTwoPoints. Only the
            // extrusion differs.
            Vector3D vh = new Vector3D(pFixed, pMoved);

            double midLen = Math.Sqrt(Math.Pow(W, 2) + Math.Pow(H, 2));

            double midZ = 0;
            Point3D midPoint = new Point3D();
            if (Math.Abs(pFixed.Z - pMoved.Z) < 1)
            {
                midZ = pFixed.Z + H / 2;
                midPoint = new Point3D(pFixed.X, pFixed.Y, midZ);
            }
            else if (Math.Abs(pFixed.X - pMoved.X) < 1 && Math.Abs(pFixed.Y - pMoved.Y) < 1)
            {
                midPoint = new Point3D(pFixed.X + W / 2, pFixed.Y, pFixed.Z);
            }
            else
            {
                midZ = (Math.Pow(pMoved.X - pFixed.X, 2) + Math.Pow(pMoved.Y - pFixed.Y, 2)) / (pFixed.Z - pMoved.Z) + pFixed.Z;
                midPoint = new Point3D(pMoved.X, pMoved.Y, midZ);
            }
            Vector3D vxy = new Vector3D(pFixed, midPoint);
            SetVector3DLength(vxy, H / 2);
            GetVectorLocation(pFixed, vxy, H / 2);

            Vector3D v2 = Vector3D.Cross(vh, vxy);
            GetVectorLocation(pFixed, v2, W / 2);

            Vector3D vDiag = v2 + vxy;

            Point3D p1 = (Point3D)GetVectorLocation(pFixed, vDiag, midLen / 2);

            Point3D p3 = (Point3D)GetVectorLocation(pFixed, ScaleVector(vDiag, -1), midLen / 2);

            Point3D p4 = (Point3D)GetVectorLocation(pFixed, ScaleVector(vxy, -1), H / 2);

            Vector3D v0 = new Vector3D(pFixed, p4);

            Vector3D vDiag2 = v2 + v0;

            Point3D p2 = (Point3D)GetVectorLocation(pFixed, vDiag2, midLen / 2);

            Point3D p23 = (Point3D)GetVectorLocation(pFixed, ScaleVector(vDiag2, -1), midLen / 2);

            // The region is built from the corners in their ring order, without ReverseLinearPath.
            Region region = new Region(new LinearPath(p2, p1, p23, p3, p2));
            // vh is resized only after the cross product, so the axes keep their direction. The
            // solid's length is L, not the distance between the points: points 100 apart with L=30
            // give a 30-long box.
            SetVector3DLength(vh, L);
            
            return (Entity)ExtrudeRegion(region, vh, 0.1);
        }


        /// <summary>
        /// 获取向量上一点
        /// </summary>
        public static Point3D GetVecterLocation(Point3D pStart, Vector3D vect, double len)
        {
            Point point = new Point((Point3D)pStart.Clone());
            // The caller's vector goes straight into SetVector3DLength, whereas TransformPoint3D
            // works on a clone.
            SetVector3DLength(vect, len);
            point.Translate(vect);

            return (Point3D)GetPointPosition(point);
        }

        public static Point3D TransformPoint3D(Point3D pStart, Vector3D vect, double length)
        {
            Point point = new Point((Point3D)pStart.Clone());
            // Point and vector are both cloned, so this method's own steps never touch the inputs.
            // Example: (1,0,0), vector (0,2,0), length 5 gives (1,5,0).
            Vector3D _vect = (Vector3D)vect.Clone();

            SetVector3DLength(_vect, length);
            point.Translate(_vect);

            return point.StartPoint;
        }

        /// <summary>
        /// 延伸指定多边形区域
        /// </summary>
        public static void PlaneRangeExtend(List<Point3D> lstOrgPoints,
            List<double> lstExtendValue,
            out List<Point3D> lstReturnPoints)
        {
            // An empty point list yields an empty result. The result has one point per input
            // vertex, in the same order.
            lstReturnPoints = new List<Point3D>();
            int nLen = lstOrgPoints.Count;

            //计算每一个节点的内角分线单位向量
            for (int i = 0; i < nLen; i++)
            {

                int nIndex = i;
                // Neighbours wrap around, so the polygon is treated as closed. Value i belongs to
                // edge i→i+1 and is read at indices i and i−1, so there must be at least as many
                // values as points.
                int nNextIndex = (i == nLen - 1) ? 0 : i + 1;
                int nPreIndex = (i == 0) ? nLen - 1 : i - 1;
                Point3D foldPoint = lstOrgPoints[nIndex];
                Point3D fnewPoint = lstOrgPoints[nNextIndex];
                Point3D fprePoint = lstOrgPoints[nPreIndex];


                Vector3D foldLineByPre = new Vector3D((Point3D)foldPoint.Clone(), (Point3D)fprePoint.Clone());
                // Shifting edge i by its value moves the vertex along the edge toward the previous
                // point. The sign of the value is dropped by Math.Abs.
                foldLineByPre.Length = Math.Abs(lstExtendValue[nIndex]);

                Vector3D foldLineByNext = new Vector3D((Point3D)foldPoint.Clone(), (Point3D)fnewPoint.Clone());
                // Shifting the previous edge moves the vertex along the edge toward the next
                // point, by that edge's value.
                foldLineByNext.Length = Math.Abs(lstExtendValue[nPreIndex]);

                //需要先检测向量逆时针还是顺时针
                Vector3D fCross = Vector3D.Cross(new Vector3D(foldPoint, fprePoint), new Vector3D(foldPoint, fnewPoint));

                //当前夹角
                double dAngel = devDept.Geometry.Utility.VectorsAngle(foldLineByNext, foldLineByPre, fCross);
                if (dAngel > 0 && dAngel != 90)
                {
                    // Sliding along an edge at angle θ moves a line sideways by only d·sinθ, so
                    // each length becomes d/sinθ. Example: θ=30° doubles it. At 90° sin is 1, so
                    // skipping that case changes nothing.
                    double fMulValue = Math.Sin((dAngel * Math.PI / 180));
                    foldLineByPre.Length = Math.Abs(lstExtendValue[nIndex]) / fMulValue;
                    foldLineByNext.Length = Math.Abs(lstExtendValue[nPreIndex]) / fMulValue;
                }
                // The sum lands where the two shifted edges meet.
                Vector3D foldLineByLast = foldLineByPre + foldLineByNext;
                Point foldPointLast = new Point((Point3D)foldPoint.Clone());
                foldPointLast.Translate(foldLineByLast);
                lstReturnPoints.Add(foldPointLast.StartPoint);
            }
        }

        #region 以下为弧形宽过门石计算用的方法

        /// <summary>
        /// 获取指定线上的指定点
        /// </summary>
        public static List<BuildLine> GetPointInLines(BuildPoint buildpoint)
        {
            // Every line on the point's page is scanned.
            List<BuildLine> lstPointInLines = new List<BuildLine>();
            BuildPage page = buildpoint.FindPage();
            List<BuildLine> lstAllLines = new List<BuildLine>();
            page.CollectionAllBuildLine(page, ref lstAllLines);
            foreach (BuildLine fline in lstAllLines)
            {
                // Endpoints are matched by exact coordinate equality, with no tolerance.
                if ((fline.StartBasePoint.BasePoint3D.X == buildpoint.BasePoint3D.X && fline.StartBasePoint.BasePoint3D.Y == buildpoint.BasePoint3D.Y && fline.StartBasePoint.BasePoint3D.Z == buildpoint.BasePoint3D.Z)
                    || (fline.EndBasePoint.BasePoint3D.X == buildpoint.BasePoint3D.X && fline.EndBasePoint.BasePoint3D.Y == buildpoint.BasePoint3D.Y && fline.EndBasePoint.BasePoint3D.Z == buildpoint.BasePoint3D.Z))
                {
                    lstPointInLines.Add(fline);
                    continue;
                }
                else
                {
                    Vector3D v1 = new Vector3D(fline.StartBasePoint.BasePoint3D, buildpoint.BasePoint3D);
                    Vector3D v2 = new Vector3D(buildpoint.BasePoint3D, fline.EndBasePoint.BasePoint3D);
                    // start→point equals point→end component-wise only when the point is the
                    // line's midpoint.
                    if (v1.Equals(v2))
                    {
                        lstPointInLines.Add(fline);
                        continue;
                    }
                }
            }
            return lstPointInLines;
        }

        /// <summary>
        /// 获取宽过门石前2个弧心点（连个圆相交2个点）
        /// </summary>
        public static List<Point3D> GetCircleCenterPoint(Point3D p1, Point3D p2, double dRadius)
        {
            List<Point3D> lstPoints = new List<Point3D>();
            // fp1 and fp2 drop Z and fp12 keeps it, so the frame maps p1 to the origin, the
            // vertical to +Y and p1→p2 in plan to +X. p1 and p2 must differ in X or Y to define
            // that frame.
            Point3D fp1 = new Point3D(p1.X, p1.Y, 0);
            Point3D fp12 = new Point3D(p1.X, p1.Y, p1.Z);
            // At Z=0, fp12 would coincide with fp1, so it is lifted to keep the three reference
            // points distinct.
            if (fp12.Z == 0) fp12.Z = 10;
            Point3D fp2 = new Point3D(p2.X, p2.Y, 0);
            Point3D fp21 = new Point3D(0, 0, 0);
            Point3D fp22 = new Point3D(0, 1, 0);
            Point3D fp23 = new Point3D(1, 0, 0);
            Transformation trans = new Align3D(fp1, fp21, fp12, fp22, fp2, fp23);
            Transformation reverseTrans = new Align3D(fp21, fp1, fp22, fp12, fp23, fp2);

            Point frontPoint = new Point((Point3D)p1.Clone());
            Point frontNextPoint = new Point((Point3D)p2.Clone());
            frontPoint.TransformBy(trans);
            frontNextPoint.TransformBy(trans);

            // From here the computation runs in float in the mapped plane, so precision drops to
            // single.
            PointF fdotleft = ModelHelper.ToPointF(frontPoint.StartPoint);
            PointF fdotright = ModelHelper.ToPointF(frontNextPoint.StartPoint);
            float dradius = (float)dRadius;
            // The list holds the Out centre first and the In centre second, each mapped back by
            // reverseTrans.
            PointF firstCenterPoint = ZalveZa.DoorDesign.DoorHelper.GetCircleCenterPoint(fdotleft, fdotright, dradius, ZalveZa.DoorDesign.enExpandType.Out);
            PointF secondCenterPoint = ZalveZa.DoorDesign.DoorHelper.GetCircleCenterPoint(fdotleft, fdotright, dradius, ZalveZa.DoorDesign.enExpandType.In);

            Point p3d1 = new Point(ModelHelper.ToPoint3D(firstCenterPoint));
            Point p3d2 = new Point(ModelHelper.ToPoint3D(secondCenterPoint));
            p3d1.TransformBy(reverseTrans);
            p3d2.TransformBy(reverseTrans);
            lstPoints.Add(p3d1.StartPoint);
            lstPoints.Add(p3d2.StartPoint);
            return lstPoints;
        }

        /// <summary>
        /// 獲取宽过门石弓長高底的弧心点
        /// </summary>
        public static List<Point3D> GetArchHeightPoint(Point3D p1, Point3D p2, double dArchHeight)
        {
            List<Point3D> lstPoints = new List<Point3D>();
            Point3D fp1 = new Point3D(p1.X, p1.Y, 0);
            Point3D fp12 = new Point3D(p1.X, p1.Y, p1.Z);
            if (fp12.Z == 0) fp12.Z = 10;
            Point3D fp2 = new Point3D(p2.X, p2.Y, 0);
            Point3D fp21 = new Point3D(0, 0, 0);
            Point3D fp22 = new Point3D(0, 1, 0);
            Point3D fp23 = new Point3D(1, 0, 0);
            Transformation trans = new Align3D(fp1, fp21, fp12, fp22, fp2, fp23);
            Transformation reverseTrans = new Align3D(fp21, fp1, fp22, fp12, fp23, fp2);

            Point frontPoint = new Point((Point3D)p1.Clone());
            Point frontNextPoint = new Point((Point3D)p2.Clone());
            frontPoint.TransformBy(trans);
            frontNextPoint.TransformBy(trans);

            Line fLine12 = new Line(frontPoint.StartPoint, frontNextPoint.StartPoint);
            Line fLine1 = new Line((Point3D)fLine12.MidPoint.Clone(), (Point3D)frontPoint.StartPoint.Clone());
            Line fLine2 = new Line((Point3D)fLine12.MidPoint.Clone(), (Point3D)frontNextPoint.StartPoint.Clone());
            // Both half-chords turn 90° about the midpoint. They pointed opposite ways, so they
            // end on opposite sides of the chord, along its perpendicular bisector.
            fLine1.Rotate(Math.PI / 2, Vector3D.AxisZ, fLine12.MidPoint);
            fLine2.Rotate(Math.PI / 2, Vector3D.AxisZ, fLine12.MidPoint);

            // Both returned points are taken at parameter dArchHeight on these rotated lines.
            Point fp1Point = new Point(fLine1.PointAt(dArchHeight));
            Point fp2Point = new Point(fLine2.PointAt(dArchHeight));
            fp1Point.TransformBy(reverseTrans);
            fp2Point.TransformBy(reverseTrans);
            lstPoints.Add(fp1Point.StartPoint);
            lstPoints.Add(fp2Point.StartPoint);
            return lstPoints;
        }

        /// <summary>
        /// 获取圆弧的扫掠角度
        /// </summary>
        internal static float GetArcSweepAngle(PointF pStart, RectangleF rectF, float fRadius)
        {
            fRadius = RoundToFloat(fRadius);
            // dx = pStart.X − rectF.X. When dx exceeds the radius the sign flips, so the asin
            // argument stays non-negative.
            float fSign = fRadius < pStart.X - rectF.X ? -1f : 1f;
            // Returns asin(|r−dx|/r) in degrees with the sign above. Example: r=10, dx=5 gives 30,
            // and dx=15 gives −30. Math.Asin returns NaN when dx falls outside 0..2r.
            return RoundToFloat(Math.Asin(RoundToFloat((fRadius - pStart.X + rectF.X) * 2 * fSign) / (2 * fRadius)) * 180 / Math.PI) * fSign;
        }

        /// <summary>
        /// 获取指定横向的宽带过门石的弧形长度
        /// </summary>
        public static double GetArcAngle(PointF pCenter, PointF pArc)
        {
            // The angle is measured against a horizontal ray to the right of the centre.
            double fx = GetTwoLinesAngleF(pCenter, pArc, new PointF(pCenter.X + 100, pCenter.Y));
            // Points with Y less than or equal to the centre's get a negative angle, including
            // points level with the centre.
            if (pArc.Y <= pCenter.Y)
                fx *= -1;
            return RoundTo4Decimals(fx);
        }

        /// <summary>
        /// 将指定数字限制为小数点后4位数值
        /// </summary>
        /// <param name="value">进行舍入的双精度浮点数</param>
        public static double Round4d(double value)
        {
            // Midpoints round away from zero: 0.03125 becomes 0.0313, not 0.0312.
            return Math.Round(value, 4, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// 根据圆心点和半径创建一个矩形
        /// </summary>
        /// <param name="pCenter">弧心点/圆心点</param>
        /// <param name="fRadius">半径</param>
        public static RectangleF CreateRectangleF(PointF pCenter, float fRadius)
        {
            // The square bounds the circle. Example: centre (10,20), radius 5 gives x=5, y=15,
            // width and height 10.
            return CreateRectangleF2(pCenter.X - fRadius, pCenter.Y - fRadius, fRadius * 2, fRadius * 2);
        }

        /// <summary>
        /// 创建一个矩形
        /// </summary>
        /// <param name="x">x坐标</param>
        /// <param name="y">y坐标</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        public static RectangleF CreateRectangleF(float x, float y, float width, float height)
        {
            // Each coordinate and size is rounded separately.
            return new RectangleF(RoundToFloat(x),
                                 RoundToFloat(y),
                                 RoundToFloat(width),
                                 RoundToFloat(height));
        }

        /// <summary>
        /// 获得指定小数点后2位的值
        /// </summary>
        /// <param name="value">进行舍入的双精度浮点数</param>
        public static float Round2(double value)
        {
            // 0.125 becomes 0.13 rather than 0.12.
            return (float)Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }


        /// <summary>
        /// 根据指定角度获取某个点
        /// </summary>
        /// <param name="fAngle">指定角度</param>
        /// <param name="rectF">相应的矩形/椭圆</param>
        public static PointF GetArcPointByAngle(float fAngle, RectangleF rectF)
        {
            PointF pCenter;
            float fHalfWidth = RoundToFloat(rectF.Width / 2);
            // A zero-width rectangle has no arc, so its top-left corner is returned.
            if (fHalfWidth == 0)
                return new PointF(rectF.X, rectF.Y);
            // Angles are brought into [−180,180): 450 becomes 90, −200 becomes 160, and 180
            // becomes −180.
            while (fAngle >= 180)
                fAngle = fAngle - 360;
            while (fAngle < -180)
                fAngle = 360 + fAngle;
            // The four axis angles map straight to edge midpoints. 90 gives the bottom, so
            // positive angles run toward larger Y.
            if (fAngle == -180)
            {
                pCenter = new PointF(rectF.Left, rectF.Top + rectF.Height / 2);
            }
            else if (fAngle == -90)
            {
                pCenter = new PointF(rectF.Left + rectF.Width / 2, rectF.Top);
            }
            else if (fAngle == 0)
            {
                pCenter = new PointF(rectF.Right, rectF.Top + rectF.Height / 2);
            }
            else if (fAngle == 90)
            {
                pCenter = new PointF(rectF.Left + rectF.Width / 2, rectF.Bottom);
            }
            else
            {
                // X follows the cosine across the width. Example: left 0, width 20, angle 60 gives
                // fx = 10+10·0.5 = 15.
                float fx = rectF.Left + fHalfWidth + (float)(fHalfWidth * Math.Cos(fAngle * Math.PI / 180));
                // Positive angles lie on the larger-Y half, which this flag passes to
                // GetArcPointByX2.
                bool Leftwards = fAngle > 0 ? true : false;
                pCenter = GetArcPointByX2(fx, rectF, Leftwards);
            }
            return pCenter;
        }
        #endregion
    }
}
