/*
 * Static geometry helpers for a floor-plan designer built on Eyeshot types. They scale, rotate and
 * move 3D points, measure the angle at a corner where two BuildLine objects meet, and look up
 * lines and points on a BuildPage. The corner methods rest on GetPointByTwoLine, which finds the
 * shared endpoint by exact coordinate equality through VerifyPointsIsSame; the angle methods then
 * build vectors from that point to each line's far end. The lookups walk every line or point that
 * the page collects and compare endpoints with ==, either against the 3D points or against the
 * BuildPoint objects. GetLinkMainLine picks, for each end of a line, a touching neighbour of the
 * same mode and prefers one that is not oblique; the class also keeps grid spacings and display
 * colours as mutable static fields.
 */
using System;
using System.Collections.Generic;
using ZalveZa.DoorDesign;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildHelper
    {
        /// <summary>
        /// 横向格线间距
        /// </summary>
        public static int HorStileLineSpan = 100;

        /// <summary>
        /// 竖向格线间距
        /// </summary>
        public static int VerStileLineSpan = 100;

        /// <summary>
        /// 玻璃默认的配色
        /// </summary>
        public static System.Drawing.Color TD_HouseGlassDefaultColor = System.Drawing.Color.FromArgb(195, 219, 245);
        /// <summary>
        /// 玻璃在选中状态下的配色
        /// </summary>
        public static System.Drawing.Color TD_HouseGlassSelectedColor = System.Drawing.Color.DarkGoldenrod;
        /// <summary>
        /// 玻璃在顶部视图下的配色
        /// </summary>
        public static System.Drawing.Color TD_HouseTopGlassColor = System.Drawing.Color.Wheat;
        /// <summary>
        /// 原线在选中状态下呈此颜色
        /// </summary>
        public static System.Drawing.Color TD_HouseBaseLineColor = System.Drawing.Color.LightBlue;

        /// <summary>
        /// 子线在选中状态下呈此颜色
        /// </summary>
        public static System.Drawing.Color TD_HouseLineModelColor = System.Drawing.Color.YellowGreen;

        /// <summary>
        /// 延伸直线至一定长度
        /// </summary>
        /// <param name="pStart3D"></param>
        /// <param name="pEnd3D"></param>
        /// <param name="lenght"></param>
        public static void ExtendLine(devDept.Geometry.Point3D pStart3D, ref devDept.Geometry.Point3D pEnd3D, double lenght)
        {
            // The current distance is taken before any coordinate changes, because the three
            // scaling lines below need the original length.
            double length = 0;
            length = devDept.Geometry.Point3D.Distance(pEnd3D, pStart3D);
            // Each axis offset from the start is scaled by lenght/length, so the end moves along
            // the same direction and the passed point is changed in place. Example: start (0,0,0),
            // end (3,4,0) and lenght 10 give length 5 and a new end of (6,8,0). If the two points
            // coincide, length is 0 and the division yields NaN coordinates.
            pEnd3D.X = (pEnd3D.X - pStart3D.X) * lenght / length + pStart3D.X;
            pEnd3D.Y = (pEnd3D.Y - pStart3D.Y) * lenght / length + pStart3D.Y;
            pEnd3D.Z = (pEnd3D.Z - pStart3D.Z) * lenght / length + pStart3D.Z;
        }
        /// <summary>
        /// 按某个三维矢量旋转直线得到的新的终点位置
        /// </summary>
        /// <param name="pStart3D"></param>
        /// <param name="pEnd3D"></param>
        /// <param name="dRotateAngle"></param>
        /// <param name="vector"></param>
        public static void GetRotateEndPoint(devDept.Geometry.Point3D pStart3D, ref devDept.Geometry.Point3D pEnd3D, double dRotateAngle, devDept.Geometry.Vector3D vector)
        {
            // Degrees are turned into radians and the sign is flipped, so 90 becomes -π/2 and the
            // turn runs opposite to the right-hand direction about the vector.
            double dRorate = -dRotateAngle * Math.PI / 180;
            // The rotation is applied to a temporary Line entity built on the two points, with the
            // axis passing through pStart3D.
            new devDept.Eyeshot.Entities.Line(pStart3D, pEnd3D).Rotate(dRorate, vector, pStart3D);
        }

        /// <summary>
        /// 获取平移后的点
        /// </summary>
        /// <param name="pStart3D"></param>
        /// <param name="vector"></param>
        public static devDept.Geometry.Point3D GetTranslatePoint3D(devDept.Geometry.Point3D pStart3D, devDept.Geometry.Vector3D vector, float len)
        {
            // The start is cloned, so the translation below works on a copy and not on the
            // caller's object.
            devDept.Geometry.Point3D pReturn = (devDept.Geometry.Point3D)pStart3D.Clone();
            devDept.Eyeshot.Entities.Point p = new devDept.Eyeshot.Entities.Point(pReturn);
            // The direction vector is rescaled to len, so the move distance is len whatever length
            // the vector had.
            vector.Length = len;
            p.Translate(vector);

            // The clone that the Point entity was built on is returned.
            return pReturn;
        }

        /// <summary>
        /// 两线重合时，计算两线在同一界面上的夹角
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public static double GetBuildLinesAngle(BuildLine line1, BuildLine line2)
        {
            BuildPage page = line1.GetBuildPage();
            BuildPoint point;
            // The corner is only measured when some endpoint of line1 matches some endpoint of
            // line2 exactly; any other pair of lines gives 0.
            if (VerifyPointsIsSame(line1.StartBasePoint.BasePoint3D, line2.StartBasePoint.BasePoint3D)
                || VerifyPointsIsSame(line1.StartBasePoint.BasePoint3D, line2.EndBasePoint.BasePoint3D)
                || VerifyPointsIsSame(line1.EndBasePoint.BasePoint3D, line2.StartBasePoint.BasePoint3D)
                || VerifyPointsIsSame(line1.EndBasePoint.BasePoint3D, line2.EndBasePoint.BasePoint3D))
            {
                if (GetPointByTwoLine(page, line1, line2, out point))
                {
                    // The far end of each line is found relative to the shared point, and both
                    // vectors start at that point.
                    BuildPoint pointStart = line1.OtherPoint(point);
                    BuildPoint pointEnd = line2.OtherPoint(point);
                    devDept.Geometry.Vector3D vectorStart = new devDept.Geometry.Vector3D(point.BasePoint3D, pointStart.BasePoint3D);
                    devDept.Geometry.Vector3D vectorEnd = new devDept.Geometry.Vector3D(point.BasePoint3D, pointEnd.BasePoint3D);
                    // Using the cross product as the reference normal measures the angle in the
                    // plane of the two lines.
                    devDept.Geometry.Vector3D vectorDirect = devDept.Geometry.Vector3D.Cross(vectorStart, vectorEnd);

                    // The value is left in the unit that AnglesBetween returns;
                    // GetFloorBuildLinesAngle converts it to degrees with 180/π.
                    return Math.Abs(devDept.Geometry.Vector3D.AnglesBetween(vectorStart, vectorEnd, vectorDirect));
                }
            }
            return 0;
        }
        public static double GetFloorBuildLinesAngle(BuildLine line1, BuildLine line2)
        {
            double dRetValue = 0;
            BuildPoint beC = null;
            // Lines that share no endpoint fall through and give 0.
            if (GetPointByTwoLine(line1.GetBuildPage(), line1, line2, out beC))
            {
                BuildLine beLK = line2, beK = line1;

                // Of the two lines, the one whose EndBasePoint object is the shared point becomes
                // beK and the other beLK; if both end there, line2 wins. If neither does, line1
                // stays beK and line2 beLK.
                if (line1.EndBasePoint == beC)
                {
                    beK = line1;
                    beLK = line2;
                }
                if (line2.EndBasePoint == beC)
                {
                    beK = line2;
                    beLK = line1;
                }

                // The far-end and corner points are cloned before the vectors are built, so the
                // stored line geometry is not referenced by these vectors.
                devDept.Geometry.Point3D point3DOut = (devDept.Geometry.Point3D)beLK.OtherPoint(beC).BasePoint3D.Clone();
                devDept.Geometry.Point3D point3DIn = (devDept.Geometry.Point3D)beK.OtherPoint(beC).BasePoint3D.Clone();

                devDept.Geometry.Vector3D vectorOut = new devDept.Geometry.Vector3D((devDept.Geometry.Point3D)beC.BasePoint3D.Clone(), point3DOut);
                devDept.Geometry.Vector3D vectorIn = new devDept.Geometry.Vector3D((devDept.Geometry.Point3D)beC.BasePoint3D.Clone(), point3DIn);
                devDept.Geometry.Vector3D vectorDirectOut = devDept.Geometry.Vector3D.Cross(vectorOut, vectorIn);
                // Worked case: if vectorOut is (1,0,0) and vectorIn is (0,1,0), the normal is
                // (0,0,1) and the angle comes out as 90; the branch below keeps 90 when both lines
                // are InSide and returns 270 otherwise.
                double angle = devDept.Geometry.Vector3D.AnglesBetween(vectorOut, vectorIn, vectorDirectOut) * 180 / Math.PI;

                // The sign of the normal's Z tells which way the corner turns in the floor plane.
                // The angle is turned into degrees. Taking 360 less it for a reflex turn, for
                // both-InSide lines when Z is negative and otherwise when Z is positive, lets the
                // result go past 180 to describe the inside angle of the floor outline.
                if (line1.InSide == enFaceSide.InSide && line2.InSide == enFaceSide.InSide)
                {
                    if (vectorDirectOut.Z < 0)
                    {
                        angle = 360 - angle;
                    }
                }
                else
                {
                    if (vectorDirectOut.Z > 0)
                    {
                        angle = 360 - angle;
                    }
                }
                // The absolute value keeps the result non-negative.
                dRetValue = Math.Abs(angle);
            }
            return dRetValue;
        }

        /// <summary>
        /// 验证两点坐标是否相同
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public static bool VerifyPointsIsSame(params devDept.Geometry.Point3D[] points)
        {
            // Coordinates are compared exactly, with no tolerance, so 1.0 and 1.0000001 count as
            // different. With zero or one point the result is true.
            bool bReturn = true;
            devDept.Geometry.Point3D pControl = null;

            foreach (devDept.Geometry.Point3D p in points)
            {
                // The first element becomes the reference point and each later one is checked
                // against it; the loop stops at the first mismatch.
                if (pControl == null)
                {
                    pControl = p;
                    continue;
                }

                if (pControl.X != p.X || pControl.Y != p.Y || pControl.Z != p.Z)
                {
                    bReturn = false;
                    break;
                }
            }

            return bReturn;
        }

        /// <summary>
        /// 获取建设户型原始点
        /// </summary>
        public static devDept.Geometry.Point3D GetFloorOriginalPoint(BuildPage page)
        {
            devDept.Geometry.Point3D originalPoint = null;
            List<BuildPoint> allPoint = new List<BuildPoint>();
            // Every point of the page is gathered into allPoint, and the first one whose mode is
            // BasePoint supplies the origin.
            page.CollectionAllBuildPoint(page, ref allPoint);
            foreach (BuildPoint point in allPoint)
            {
                if (point.PointMode == enPointMode.BasePoint)
                {
                    originalPoint = point.BasePoint3D;
                    break;
                }
            }
            // This is null when the page has no point in BasePoint mode.
            return originalPoint;
        }

        /// <summary>
        /// 获取户型与某点链接的线段
        /// </summary>
        /// <param name="page"></param>
        /// <param name="point"></param>
        /// <param name="lineMode"></param>
        /// <returns></returns>
        public static List<BuildLine> GetLinesByPoint(BuildPage page, BuildPoint point, enLineMode lineMode)
        {
            List<BuildLine> returnLines = new List<BuildLine>();
            List<BuildLine> allLines = new List<BuildLine>();

            // All lines of the page are gathered first and then filtered by mode and by endpoint.
            page.CollectionAllBuildLine(page, ref allLines);

            foreach (BuildLine buildLine in allLines)
            {
                if (buildLine.LineMode == lineMode)
                {
                    // Endpoints are matched with == against the 3D point, not through
                    // VerifyPointsIsSame, and a line is added once even if both of its ends match.
                    if (buildLine.BaseLine.StartPoint == point.BasePoint3D || buildLine.BaseLine.EndPoint == point.BasePoint3D)
                    {
                        returnLines.Add(buildLine);
                    }
                }
            }
            // An empty list means no line of that mode touches the point.
            return returnLines;
        }

        /// <summary>
        /// 获取户型与某点链接的线段
        /// </summary>
        /// <param name="page"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static List<BuildLine> GetLinesByPoint(BuildPage page, BuildPoint point)
        {
            List<BuildLine> returnLines = new List<BuildLine>();
            List<BuildLine> allLines = new List<BuildLine>();

            page.CollectionAllBuildLine(page, ref allLines);

            foreach (BuildLine buildLine in allLines)
            {
                // Same as the overload above, but lines of every mode are included.
                if (buildLine.BaseLine.StartPoint == point.BasePoint3D || buildLine.BaseLine.EndPoint == point.BasePoint3D)
                {
                    returnLines.Add(buildLine);
                }
            }
            return returnLines;
        }

        /// <summary>
        /// 获取户型两点构成的线段
        /// </summary>
        public static BuildLine GetLineByTwoPoint(BuildPage page, devDept.Geometry.Point3D point1, devDept.Geometry.Point3D point2)
        {
            BuildLine buildLine = null;
            List<BuildLine> allBuildLine = new List<BuildLine>();

            page.CollectionAllBuildLine(page, ref allBuildLine);
            foreach (BuildLine item in allBuildLine)
            {
                // The first line whose two ends match the pair, in either order, is returned; null
                // means none matched.
                if (item.BaseLine.StartPoint == point1 && item.BaseLine.EndPoint == point2)
                {
                    buildLine = item;
                    break;
                }
                //解决选线时从上往下或者从右往左所造成的误差问题
                else if (item.BaseLine.StartPoint == point2 && item.BaseLine.EndPoint == point1)
                {
                    buildLine = item;
                    break;
                }
            }
            return buildLine;
        }

        public static BuildLine GetLineByTwoPoint(BuildPage page, BuildPoint point1, BuildPoint point2)
        {
            BuildLine buildLine = null;
            List<BuildLine> allBuildLine = new List<BuildLine>();

            page.CollectionAllBuildLine(page, ref allBuildLine);

            foreach (BuildLine item in allBuildLine)
            {
                // Matching here uses the BuildPoint objects rather than their 3D coordinates.
                if (item.StartBasePoint == point1 && item.EndBasePoint == point2)
                {
                    buildLine = item;
                    break;
                }
                else if (item.StartBasePoint == point2 && item.EndBasePoint == point1)
                {
                    buildLine = item;
                    break;
                }
            }
            return buildLine;
        }

        public static bool GetPointByTwoLine(BuildPage page, BuildLine line1, BuildLine line2, out BuildPoint intectPoint)
        {
            // The four endpoint pairings are tried in a fixed order: start-start, start-end,
            // end-start, end-end. The point returned always belongs to line1, so a reversed copy
            // of the same line yields line1's start.
            if (VerifyPointsIsSame(line1.StartBasePoint.BasePoint3D, line2.StartBasePoint.BasePoint3D))//重合
            {
                intectPoint = line1.StartBasePoint;
            }
            else if (VerifyPointsIsSame(line1.StartBasePoint.BasePoint3D, line2.EndBasePoint.BasePoint3D))
            {
                intectPoint = line1.StartBasePoint;
            }
            else if (VerifyPointsIsSame(line1.EndBasePoint.BasePoint3D, line2.StartBasePoint.BasePoint3D))//重合
            {
                intectPoint = line1.EndBasePoint;
            }
            else if (VerifyPointsIsSame(line1.EndBasePoint.BasePoint3D, line2.EndBasePoint.BasePoint3D))
            {
                intectPoint = line1.EndBasePoint;
            }
            else
            {
                intectPoint = null;
                // The out value is set to null on every path that returns false, so callers must
                // check the result before they use the point.
                return false;
            }
            return true;
        }

        #region 关联主线
        /// <summary>
        /// 设定主线
        /// </summary>
        /// <param name="buildLine"></param>
        /// <param name="lstBuildLines"></param>
        /// <param name="startLine"></param>
        /// <param name="endLine"></param>
        public static void GetLinkMainLine(BuildLine buildLine, List<BuildLine> lstBuildLines, out BuildLine startLine, out BuildLine endLine)
        {
            startLine = null;
            endLine = null;

            // Each other line that touches buildLine's start or end BuildPoint is a candidate for
            // that end; buildLine itself is skipped by reference.
            foreach (BuildLine item in lstBuildLines)
            {
                if (buildLine == item)
                {
                    continue;
                }

                if (buildLine.StartBasePoint == item.StartBasePoint || buildLine.StartBasePoint == item.EndBasePoint)
                {
                    // The first touching line is kept, unless it is oblique and a later one is
                    // not. Example: candidates A (oblique), B (straight) and C (straight) give B,
                    // because a straight line never gives way to a later one.
                    if (startLine == null)
                    {
                        startLine = item;
                    }
                    else if (startLine.IsOblique && !item.IsOblique)
                    {
                        startLine = item;
                    }
                }

                // A single neighbour that touches both ends can become both startLine and endLine;
                // an end with no neighbour stays null.
                if (buildLine.EndBasePoint == item.StartBasePoint || buildLine.EndBasePoint == item.EndBasePoint)
                {
                    if (endLine == null)
                    {
                        endLine = item;
                    }
                    else if (endLine.IsOblique && !item.IsOblique)
                    {
                        endLine = item;
                    }
                }
            }
        }

        public static void GetLinkMainLine(BuildPage page, enLineMode eLineMode, BuildLine buildLine, out BuildLine startLine, out BuildLine endLine)
        {
            // The candidates are limited to the page's lines of the given mode.
            List<BuildLine> lstLines = page.GetAllBuildLine(eLineMode);
            GetLinkMainLine(buildLine, lstLines, out startLine, out endLine);
        }

        public static void GetLinkMainLine(BuildPage page, BuildLine buildLine, out BuildLine startLine, out BuildLine endLine)
        {
            // Here the candidates share buildLine's own mode.
            List<BuildLine> lstLines = page.GetAllBuildLine(buildLine.LineMode);
            GetLinkMainLine(buildLine, lstLines, out startLine, out endLine);
        }
        #endregion
    }
}
