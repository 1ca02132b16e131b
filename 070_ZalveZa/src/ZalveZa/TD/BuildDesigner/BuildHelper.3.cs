/*
 * Works on the lines and points of a building design page: it traces the boundary of a surface,
 * classifies a four-line surface as square-cornered from its edge vectors, and regenerates house
 * geometry from formulas. Two of the surface walkers start at the first CommonLine in
 * surface.BuildLines, and the third starts at a given line and point; each steps to a neighbouring
 * line of the same surface and moves to that line's far end. Geometry building evaluates each
 * line's length and angle formulas against the name-to-value dictionary through BuildParameters
 * and moves line points to match. Every house on the page then recalculates its points from the
 * same dictionary. BuildHouse runs these steps in one fixed order.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.TD.BuildDesigner;
using devDept.Geometry;
using devDept.Graphics;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildHelper
    {
        #region 内部方法

        #region 平面图方法

        #region 扩展平面之压条平面获得面内长度点

        /// <summary>
        /// 扩展平面之压条平面获得面内长度点
        /// </summary>
        /// <param name="surface"></param>
        /// <param name="pLeftBottom"></param>
        /// <param name="pLeftTop"></param>
        /// <param name="pRightBottom"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetSurfacePoints(BuildSurface surface, out Point3D pLeftBottom, out Point3D pLeftTop, out Point3D pRightBottom)
        {
            // Returns false with all three outputs null when the surface has no CommonLine, and
            // returns false with only the two bottom points set when no pillar line meets the
            // left-bottom point.
            bool boo = false;
            pLeftBottom = null;
            pLeftTop = null;
            pRightBottom = null;

            BuildPoint firstStiPoint = null;
            BuildLine sitLine = null;
            BuildLine pillarLine = null;
            BuildPage page = (BuildPage)surface.FindPage();
            // The first CommonLine in list order is taken as the bottom edge, and any others are
            // ignored.
            foreach (BuildLine pl in surface.BuildLines)
            {
                if (pl.LineMode == enLineMode.CommonLine)
                {
                    sitLine = pl;
                    break;
                }
            }
            if (sitLine == null)
            {
                return boo;
            }

            // FaceDraw decides which end is left: for InSide the line runs left to right as drawn,
            // otherwise the ends are swapped, and firstStiPoint always follows pLeftBottom.
            if (sitLine.FaceDraw == enFaceSide.InSide)
            {
                pLeftBottom = (Point3D)sitLine.StartBasePoint.BasePoint3D;
                pRightBottom = (Point3D)sitLine.EndBasePoint.BasePoint3D;
                firstStiPoint = (BuildPoint)sitLine.StartBasePoint;
            }
            else
            {
                pLeftBottom = (Point3D)sitLine.EndBasePoint.BasePoint3D;
                pRightBottom = (Point3D)sitLine.StartBasePoint.BasePoint3D;
                firstStiPoint = (BuildPoint)sitLine.EndBasePoint;
            }

            // Only the first pillar line found at the left-bottom point is used, and its far end,
            // whichever end that is, becomes pLeftTop.
            List<BuildLine> PillarLineList = GetLinesByPoint(page, firstStiPoint, enLineMode.PillarLine);

            if (PillarLineList.Count > 0)
            {
                pillarLine = PillarLineList[0];
                if (pillarLine.StartBasePoint != firstStiPoint)
                {
                    pLeftTop = (Point3D)pillarLine.StartBasePoint.BasePoint3D;
                }
                else
                {
                    pLeftTop = (Point3D)pillarLine.EndBasePoint.BasePoint3D;
                }
                // boo becomes true only here, so success means both the bottom line and a pillar
                // were found.
                boo = true;
            }
            return boo;
        }

        #endregion

        #region 扩展平面之压条平面获得面内长度点-更换算法
        /// <summary>
        /// 扩展平面之压条平面获得面内长度点-更换算法
        /// </summary>
        /// <param name="surface"></param>
        /// <param name="lstPoints"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetSurfacePoints(BuildSurface surface, out List<BuildPoint> lstPoints)
        {
            bool boo = false;

            BuildPoint endPoint = null;
            BuildPoint firstPoint = null;

            BuildLine beginLine = null;

            lstPoints = new List<BuildPoint>();

            BuildPage page = (BuildPage)surface.FindPage();

            foreach (BuildLine bl in surface.BuildLines)
            {
                if (bl.LineMode == enLineMode.CommonLine)
                {
                    beginLine = bl;
                    break;
                }
            }
            if (beginLine == null)
            {
                return boo;
            }

            // The ends are ordered so the list starts at the corner the three-point overload
            // returns as pLeftBottom and goes next to its pRightBottom; the walk then continues
            // from that right-bottom corner until it returns to endPoint.
            if (beginLine.FaceDraw != enFaceSide.InSide)
            {
                endPoint = (BuildPoint)beginLine.EndBasePoint;
                firstPoint = (BuildPoint)beginLine.StartBasePoint;
            }
            else
            {
                endPoint = (BuildPoint)beginLine.StartBasePoint;
                firstPoint = (BuildPoint)beginLine.EndBasePoint;
            }

            lstPoints.Add(endPoint);
            lstPoints.Add(firstPoint);

            BuildPoint nowPoint = firstPoint;
            BuildLine searchLine = beginLine;
            // Walks the loop one line at a time. For a rectangle A-B-C-D whose common line runs A
            // to B drawn InSide, the list grows A, B, then C, D, and the walk stops on stepping
            // from D back to A.
            while (nowPoint != endPoint)
            {
                BuildLine prevLine = searchLine;
                // Takes the first line at the current point that belongs to this surface and is
                // not the line just arrived on, so further candidates at a branching point are
                // ignored.
                foreach (BuildLine bl in GetLinesByPoint(page, nowPoint))
                {
                    if (surface.BuildLines.Contains(bl) && bl != searchLine)
                    {
                        searchLine = bl;
                        break;
                    }
                }

                // No such line means the boundary is open here; false is returned and lstPoints
                // keeps the points found so far.
                if (searchLine == prevLine)
                {
                    return boo;
                }
                nowPoint = (BuildPoint)GetOtherPointOfLine(searchLine, nowPoint);
                // The duplicate check keeps endPoint from being appended a second time when the
                // walk returns to it.
                if (!lstPoints.Contains(nowPoint))
                {
                    lstPoints.Add(nowPoint);
                }
            }
            boo = true;
            return boo;
        }
        #endregion

        #region 扩展平面之压条平面获得面内线列表
        /// <summary>
        /// 扩展平面之压条平面获得面内线列表
        /// </summary>
        /// <param name="surface"></param>
        /// <param name="startLine"></param>
        /// <param name="startPoint"></param>
        /// <param name="lstPoints"></param>
        /// <param name="lstLines"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GetSurfacePoints(BuildSurface surface, BuildLine startLine, BuildPoint startPoint, out List<BuildPoint> lstPoints, out List<BuildLine> lstLines)
        {
            bool isbool = false;
            BuildPoint continuePoint = null;
            lstPoints = new List<BuildPoint>();
            lstLines = new List<BuildLine>();
            // Both checks fail fast with empty lists: the start line must belong to the surface
            // and startPoint must be one of its ends.
            if (!surface.BuildLines.Contains(startLine))
            {
                return false;
            }
            if (!(startLine.StartBasePoint == startPoint || startLine.EndBasePoint == startPoint))
            {
                return false;
            }
            // lstPoints begins with startPoint followed by the far end of startLine, and that far
            // end becomes the point the search continues from.
            if (startLine.StartBasePoint == startPoint)
            {
                lstPoints.Add((BuildPoint)startLine.StartBasePoint);
                lstPoints.Add((BuildPoint)startLine.EndBasePoint);
            }
            else
            {
                lstPoints.Add((BuildPoint)startLine.EndBasePoint);
                lstPoints.Add((BuildPoint)startLine.StartBasePoint);
            }
            lstLines.Add(startLine);
            continuePoint = lstPoints[lstPoints.Count - 1];
            isbool = true;

            // Each pass adds at most one line. isbool stays false when a pass finds no unused line
            // that extends the chain, which ends the loop at an open end.
            while (continuePoint != startPoint && isbool)
            {
                isbool = false;
                // Lines already in lstLines are skipped, so no line is used twice and the walk
                // cannot double back along startLine.
                foreach (BuildLine searchLine in surface.BuildLines)
                {
                    if (lstLines.Contains(searchLine))
                    {
                        continue;
                    }

                    // The line is oriented by whichever of its ends touches continuePoint, and
                    // continuePoint moves to the other end before the checks below.
                    if (searchLine.StartBasePoint == continuePoint)
                    {
                        continuePoint = (BuildPoint)searchLine.EndBasePoint;
                    }
                    else if (searchLine.EndBasePoint == continuePoint)
                    {
                        continuePoint = (BuildPoint)searchLine.StartBasePoint;
                    }
                    else
                    {
                        continue;
                    }

                    // Reaching startPoint closes the loop: the closing line is recorded but
                    // startPoint is not appended again, and the while condition then ends the
                    // search.
                    if (continuePoint == startPoint)
                    {
                        lstLines.Add(searchLine);
                        break;
                    }
                    // A line leading to a point already collected, other than startPoint, is
                    // rejected; continuePoint is reset to the last collected point and the scan
                    // tries the next line.
                    if (lstPoints.Contains(continuePoint))
                    {
                        continuePoint = lstPoints[lstPoints.Count - 1];
                        continue;
                    }
                    lstPoints.Add(continuePoint);
                    lstLines.Add(searchLine);
                    isbool = true;
                    break;
                }
            }
            // true is returned for both a closed loop and an open chain once the start checks
            // pass, so the result alone does not tell the two apart.
            return true;
        }
        #endregion

        #endregion

        #region 平面线数据获取

        #region 判断当前柜体的组合框架面线的类型

        /// <summary>
        /// 判断当前柜体的组合框架面线的类型
        /// </summary>
        /// <param name="surface"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static enPlaneFrameMode GetPlaneFrameMode(BuildSurface surface)
        {
            // Only surfaces with exactly four lines are examined, and every other count yields
            // None.
            if (surface.BuildLines.Count == 4)
            {
                // The vectors run head to tail around the boundary, so each consecutive pair meets
                // at one corner.
                List<Vector3D> lstVectors = GetClosingPlaneVectors(surface.BuildLines);
                int index = 0;
                Vector3D vStart, vEnd;
                double angle = 90;
                double currentAngle;

                // Only corners between returned vectors are compared, so if the boundary walk
                // stopped early, fewer than four pairs are checked.
                while (index < lstVectors.Count)
                {
                    vStart = lstVectors[index];
                    // The last vector is paired with the first so the closing corner is also
                    // checked.
                    vEnd = lstVectors[index == lstVectors.Count - 1 ? 0 : index + 1];
                    // AngleBetween gives radians, converted here to degrees; a parallelogram
                    // corner of 60 degrees gives 60, which is kept only when that corner is not
                    // square.
                    currentAngle = Vector3D.AngleBetween(vStart, vEnd) * 180 / Math.PI;
                    // Orthogonality is checked within the geometry tolerance. Any corner that is
                    // not square leaves angle off 90, and the surface is reported as None.
                    if (!Vector3D.ArePerpendicular(vStart, vEnd))
                    { angle = currentAngle; }
                    index++;
                }

                // angle keeps its starting 90 only when every measured corner was square.
                if (angle == 90)
                {
                    return enPlaneFrameMode.Plane_Frame001;
                }
            }
            return enPlaneFrameMode.None;
        }

        #region 获取当前设计体面的平面向量列表

        /// <summary>
        /// 获取当前设计体面的平面向量列表
        /// </summary>
        /// <param name="lstBuildLines">当前设计体面线列表</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<Vector3D> GetClosingPlaneVectors(List<BuildLine> lstBuildLines)
        {
            List<Vector3D> lstVectors = new List<Vector3D>();
            // Two or fewer lines cannot enclose an area and give an empty list.
            if (lstBuildLines.Count > 2)
            {
                // The walk starts at the first line in the list, in its drawn direction from start
                // to end.
                BuildLine startLine = lstBuildLines[0];
                BuildPage startPage = (BuildPage)startLine.FindPage();
                BuildPoint startPoint = startLine.StartBasePoint;
                BuildPoint endPoint = startLine.EndBasePoint;
                BuildPoint firstPoint, continuePoint;
                firstPoint = startPoint;
                continuePoint = endPoint;

                BuildLine searchLine = startLine;

                lstVectors.Add(new Vector3D(startPoint.BasePoint3D, endPoint.BasePoint3D));

                // Stops when the current point lies exactly on the first point, so a closed
                // boundary of n lines yields n vectors; for a rectangle A-B-C-D starting with A to
                // B the vectors are AB, BC, CD and DA.
                while (continuePoint.BasePoint3D.DistanceTo(firstPoint.BasePoint3D) != 0)
                {
                    List<BuildLine> lines = GetLinesByPoint(startPage, continuePoint);
                    BuildLine nextLine = null;
                    // Of the page lines meeting the current point, the first one in the given list
                    // other than the line just followed is taken.
                    foreach (BuildLine bl in lines)
                    {
                        if (lstBuildLines.Contains(bl) && bl != searchLine)
                        {
                            nextLine = bl;
                            break;
                        }
                    }
                    // An open boundary ends the walk early and returns only the vectors found so
                    // far.
                    if (nextLine == null)
                    {
                        break;
                    }
                    // Each vector points away from the current point, whichever way the next line
                    // was drawn, so the chain stays head to tail.
                    if (nextLine.StartBasePoint.BasePoint3D == continuePoint.BasePoint3D)
                    {
                        lstVectors.Add(new Vector3D(continuePoint.BasePoint3D, nextLine.EndBasePoint.BasePoint3D));
                        continuePoint = (BuildPoint)nextLine.EndBasePoint;
                    }
                    else
                    {
                        lstVectors.Add(new Vector3D(continuePoint.BasePoint3D, nextLine.StartBasePoint.BasePoint3D));
                        continuePoint = (BuildPoint)nextLine.StartBasePoint;
                    }
                    searchLine = nextLine;
                }

            }
            return lstVectors;
        }
        #endregion

        #endregion
        #endregion

        #region 建筑物类型方法

        #region 创建建筑物图形
        /// <summary>
        /// 生成建筑物图形
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dictValue"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildHouse(BuildPage page, Dictionary<string, string> dictValue)
        {
            // The steps run in this fixed order, each on the page as the previous one left it; an
            // exception in any step skips all remaining steps and is not reported to the caller.
            try
            {
                BuildFloorBase(page, dictValue);
                BuildHousePillar(page, dictValue);
                BuildHouseTop(page, dictValue);
                BuildHouseArc(page, dictValue);
                ApplyLineFormulas(page, dictValue);
                BuildSurfaceSide(page);
                BuildHouseTopStile(page);
                BuildBaseLineFace(page);
                BuildHousePillar(page);
            }
            catch (Exception)
            { }
        }
        #endregion

        #region 重算建筑物柱子基点
        /// <summary>
        /// 重算建筑物基点
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dictValue"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildHouseCalPoint(BuildPage page, Dictionary<string, string> dictValue)
        {
            // The context carries the page and values so a single CalcPoint delegate can be handed
            // to ForEach for every house.
            HouseBuildContext context = new HouseBuildContext();
            context.Page = page;
            context.PointNames = dictValue;
            List<BuildHourse> lstHouse = new List<BuildHourse>();
            // CollectionAllBuildHouse fills lstHouse through the ref argument, and houses are then
            // recalculated in that collected order.
            context.Page.CollectionAllBuildHouse(context.Page, ref lstHouse);
            lstHouse.ForEach(new Action<BuildHourse>(context.CalcPoint));
        }
        #endregion

        #region 创建底楼体
        /// <summary>
        /// 创建底楼体
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dictValue"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildFloorBase(BuildPage page, Dictionary<string, string> dictValue)
        {
            // All lines of the page are collected and then filtered, so only CommonLine floor base
            // lines with a non-empty length formula are resized.
            List<BuildLine> lstLines = new List<BuildLine>();
            page.CollectionAllBuildLine(page, ref lstLines);
            foreach (BuildLine l in lstLines)
            {
                BuildPoint startPoint = l.StartBasePoint;
                BuildPoint endPoint = l.EndBasePoint;
                if (l.LineMode == enLineMode.CommonLine && l.BuildLineType == enBuildLineType.FloorBaseLine && l.InputLengthFormula != "")
                {
                    double nvalue;
                    // The formula is evaluated with the names and values in dictValue. A result of
                    // zero or less leaves the line's points unchanged, though InputLengthValue is
                    // still stored.
                    BuildParameters(l.InputLengthFormula, dictValue, out nvalue);
                    l.InputLengthValue = nvalue;
                    if (l.InputLengthValue > 0)
                    {
                        // A start point touching a CloseLine on either side takes the simple path:
                        // ExtendLine receives the start point's entity start as anchor, the end
                        // point's entity start, and the new length.
                        if (startPoint.OriginLine.BuildLineType == enBuildLineType.CloseLine || startPoint.DirectLine.BuildLineType == enBuildLineType.CloseLine)
                        {
                            Point3D startPoint3D = ((Line)endPoint.BaseEntity).StartPoint;
                            ExtendLine(((Line)startPoint.BaseEntity).StartPoint, ref startPoint3D, l.InputLengthValue);
                        }
                        else
                        {
                            // Otherwise the new end is placed relative to the start point's
                            // DirectLine, turned by the start angle.
                            BuildLine pline = startPoint.DirectLine;
                            double angle = 90;

                            // When no angle formula is set, the stored InterStartAngle is used
                            // rather than the local default of 90.
                            if (l.InputStartAngleFormula != "")
                            {
                                BuildParameters(l.InputStartAngleFormula, dictValue, out angle);
                                l.InterStartAngle = angle;
                            }

                            double preAngle = l.InterStartAngle;
                            // New points are built from the coordinates so that rotating and
                            // extending do not move the reference line's own points.
                            Point3D pEndPoint = new Point3D(pline.EndBasePoint.BasePoint3D.X, pline.EndBasePoint.BasePoint3D.Y, pline.EndBasePoint.BasePoint3D.Z);
                            Point3D pStartPoint = new Point3D(pline.StartBasePoint.BasePoint3D.X, pline.StartBasePoint.BasePoint3D.Y, pline.StartBasePoint.BasePoint3D.Z);
                            // pStartPoint is rotated about pEndPoint around the Z axis and then
                            // placed the formula length from pEndPoint.
                            GetRotateEndPoint(pEndPoint, ref pStartPoint, preAngle, Vector3D.AxisZ);
                            ExtendLine(pEndPoint, ref pStartPoint, l.InputLengthValue);

                            // The result is assigned coordinate by coordinate onto the existing
                            // end point object rather than replacing it.
                            l.EndBasePoint.BasePoint3D.X = pStartPoint.X;
                            l.EndBasePoint.BasePoint3D.Y = pStartPoint.Y;
                            l.EndBasePoint.BasePoint3D.Z = pStartPoint.Z;
                        }
                    }
                }
            }
        }
        #endregion

        #region 创建建筑物柱子
        /// <summary>
        /// 创建建筑物柱子
        /// </summary>
        /// <param name="page"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildHousePillar(BuildPage page, Dictionary<string, string> dictValue)
        {
            // Pillar lines of the page are processed one by one, and the LineMode test below
            // repeats this filter.
            foreach (BuildLine l in page.GetAllBuildLine(enLineMode.PillarLine))
            {
                BuildPoint startPoint = l.StartBasePoint;
                BuildPoint endPoint = l.EndBasePoint;
                if (l.LineMode == enLineMode.PillarLine && l.InputLengthFormula != "")
                {
                    double nvalue;
                    BuildParameters(l.InputLengthFormula, dictValue, out nvalue);
                    l.InputLengthValue = nvalue;
                    // A non-positive result leaves the pillar unchanged apart from the stored
                    // InputLengthValue.
                    if (l.InputLengthValue > 0)
                    {
                        // X and Y of the end point's entity start are set from the start point's
                        // entity start, leaving Z as it was, before ExtendLine sets the length
                        // from that start.
                        Point3D startPoint3D = ((Line)endPoint.BaseEntity).StartPoint;
                        startPoint3D.X = ((Line)startPoint.BaseEntity).StartPoint.X;
                        startPoint3D.Y = ((Line)startPoint.BaseEntity).StartPoint.Y;
                        ExtendLine(((Line)startPoint.BaseEntity).StartPoint, ref startPoint3D, l.InputLengthValue);
                    }
                }
            }
            // Runs once after all pillars, so every house recalculates its points from the updated
            // pillar geometry.
            BuildHouseCalPoint(page, dictValue);
        }
        #endregion
        #endregion
        #endregion
    
        /// <summary>
        /// The page and point values each house recalculates its points against (lost piece, written from its use).
        /// </summary>
        internal sealed class HouseBuildContext
        {
            /// <summary>
            /// Both fields must be set before CalcPoint is used, and BuildHouseCalPoint assigns
            /// them right after construction.
            /// </summary>
            internal BuildPage Page;
            internal Dictionary<string, string> PointNames;

            /// <summary>
            /// Every house is given the same page and dictionary, so one instance serves a whole
            /// ForEach pass.
            /// </summary>
            internal void CalcPoint(BuildHourse house) => house.CalPoint(Page, PointNames);
        }
    }
}
