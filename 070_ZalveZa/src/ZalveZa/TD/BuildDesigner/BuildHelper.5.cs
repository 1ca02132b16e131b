/*
 * Rebuilds the glazing-bead (stile) lines that divide one surface of a build page, given a
 * horizontal and a vertical boundary line that both belong to that surface. Each of the two lines
 * is cut into equal steps, taken from the surface's cell counts or else from its cell spans. Each
 * division point on the horizontal line gets a perpendicular line across the surface, inserted as
 * VerSplitLine entries, and the curves of those lines are kept. Each division point on the
 * vertical line gets a line parallel to the horizontal one, split into HorSplitLine pieces
 * wherever it crosses those kept curves, and the pieces are linked to the lines at their ends. The
 * horizontal pass therefore has to run first.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.DoorDesign;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildHelper
    {
        #region 重建分扇的上面玻璃压条 -- ReBuildTopSurfaceStile(BuildPage page, BuildLine HorLine, BuildLine VerLine, BuildSurface surface)
        /// <summary>
        /// 重建分扇的上面玻璃压条
        /// </summary>
        /// <param name="page">BuildPage对象</param>
        /// <param name="HorLine">上面横线</param>
        /// <param name="VerLine">下面竖线</param>
        /// <param name="surface">BuildSurface对象</param>
        public static void ReBuildTopSurfaceStile(BuildPage page, BuildLine HorLine, BuildLine VerLine, BuildSurface surface)
        {
            // Any exception during the rebuild is caught and ignored below, so points and lines
            // inserted on the page before a failure stay there and the caller gets no signal.
            try
            {
                // Distinct end points of every surface line, used later to tell whether a new
                // perpendicular line would only retrace an existing edge of the surface.
                List<BuildPoint> SurfacePoints = new List<BuildPoint>();

                #region 获取surface中的所有点
                foreach (BuildLine line in surface.BuildLines)
                {
                    if (!SurfacePoints.Contains(line.StartBasePoint))
                    {
                        SurfacePoints.Add(line.StartBasePoint);
                    }
                    if (!SurfacePoints.Contains(line.EndBasePoint))
                    {
                        SurfacePoints.Add(line.EndBasePoint);
                    }
                }
                #endregion
                // Both boundary lines must belong to this surface; otherwise nothing is rebuilt.
                if (surface.BuildLines.Contains(HorLine) && surface.BuildLines.Contains(VerLine))
                {
                    #region 重建fixSurface工艺线里的压条
                    // Lengths are rounded to 4 decimals before they are divided into cells.
                    double HorLen = Math.Round(HorLine.BaseLine.Length(), 4);
                    double VerLen = Math.Round(VerLine.BaseLine.Length(), 4);
                    // For an arc-shaped vertical edge the arc length replaces the chord length, so
                    // the step spacing follows the curve.
                    if (VerLine.IsArc && VerLine.BaseArc != null)
                    {
                        VerLen = Math.Round(VerLine.BaseArc.Length(), 4);
                    }

                    // An explicit cell count wins; otherwise the count is the whole number of
                    // spans that fit. Example: HorLen 1000 and CellHorizontalSpan 300 give
                    // (int)3.33 = 3 cells, so HorStileCountMax is 2 and two interior division
                    // points are used.
                    int HorStileCount = surface.HorizontalCellCount > 0 ? surface.HorizontalCellCount : (int)(HorLen / surface.CellHorizontalSpan);
                    int VerStileCount = surface.VerticalCellCount > 0 ? surface.VerticalCellCount : (int)(VerLen / surface.CellVerticalSpan);
                    int HorStileCountMax = HorStileCount - 1;
                    int VerStileCountMax = VerStileCount - 1;
                    //crvList
                    List<ICurve> crvList = new List<ICurve>();
                    //压条
                    List<BuildLine> stileLines = new List<BuildLine>();
                    //keyValueList
                    Dictionary<ICurve, BuildLine> keyValueList = new Dictionary<ICurve, BuildLine>();

                    #region 移动横向的折压线
                    // At least two cells are needed; with one cell there are no interior division
                    // points, so no perpendicular beads are made.
                    if (HorStileCountMax > 0)
                    {
                        // Equal step length along the horizontal line; in the 1000 / 3 example the
                        // points lie 333.3333 apart.
                        double moveHorLength = HorLen / HorStileCount;
                        Point3D[] HorStilePoints = (Point3D[])HorLine.BaseLine.GetPointsByLength(moveHorLength);
                        //起点
                        int HorStart = 1;

                        //判断当前surface是否含有进料折压线
                        foreach (BuildLine line in surface.BuildLines)
                        {
                            // An oblique VerSplitLine in the surface widens the loop to every
                            // returned point, index 0 through the last, instead of only indexes 1
                            // to HorStileCountMax.
                            if (line.LineMode == enLineMode.VerSplitLine)
                            {
                                if (line.IsOblique)
                                {
                                    HorStart = 0;
                                    //横向终点索引
                                    HorStileCountMax = HorStilePoints.Length - 1;
                                    break;
                                }
                            }
                        }
                        for (int i = HorStart; i <= HorStileCountMax; i++)
                        {
                            //带压条点，降序
                            Point3D tempPoint = HorStilePoints[i];
                            // EndPoint gives the direction along the horizontal line back toward
                            // its start; the segment from tempPoint to it is used to choose a
                            // reference point and to build the perpendicular direction.
                            Point3D EndPoint = (Point3D)HorLine.StartBasePoint.BasePoint3D.Clone();
                            //解决HorStilePoints里包含起点或终点
                            if (EndPoint == tempPoint)
                            {
                                // When the division point is the start point itself, which index 0
                                // can give, the segment would have zero length, so a point at
                                // parameter -500 on the base line is used instead.
                                EndPoint = HorLine.BaseLine.PointAt(-500);
                            }
                            //当前交点
                            Point3D IntersePoint = null;
                            //压条方向
                            Vector3D HorFixVector;
                            //压条方向加长后的向量
                            Vector3D HorFixVectorLong;
                            //做terecPoint向左垂直方向上的压条线
                            Point temrecPoint;
                            //建立横向压条
                            Line TempHorLine;

                            #region for循环 -- 寻找当前tempPoint向上最近的交点
                            // 寻找向上最近的交点 --IntersePoint
                            foreach (BuildLine testLine in surface.BuildLines)
                            {
                                //解决HorStilePoints里无交点
                                if (HorLine == testLine)
                                {
                                    continue;
                                }
                                // Once a reference point has been chosen, the remaining lines are
                                // skipped.
                                if (IntersePoint != null)
                                    continue;
                                // 建立当前tempPoint往上走Line
                                Segment3D segment = new Segment3D(tempPoint, EndPoint);
                                // The reference point is the first end point, in BuildLines order,
                                // that lies off the tempPoint–EndPoint segment; if both end points
                                // of the first other line lie on it, that line's end point is
                                // kept.
                                IntersePoint = testLine.StartBasePoint.BasePoint3D;
                                if (Math.Round(segment.DistanceTo(IntersePoint), 4) > 0)
                                {
                                    break;
                                }
                                IntersePoint = testLine.EndBasePoint.BasePoint3D;
                                if (Math.Round(segment.DistanceTo(IntersePoint), 4) > 0)
                                {
                                    break;
                                }
                            }
                            #endregion

                            HorFixVector = new Vector3D(tempPoint, EndPoint);
                            // The cross product of the direction to the reference point and the
                            // direction along the horizontal line is normal to the plane they
                            // span; it is scaled to 20000 so that the line built from it reaches
                            // past any surface edge.
                            HorFixVectorLong = Vector3D.Cross(new Vector3D(tempPoint, IntersePoint), HorFixVector);
                            HorFixVectorLong.Normalize();
                            HorFixVectorLong *= 20000;

                            //压条交点
                            temrecPoint = new Point((Point3D)tempPoint.Clone());
                            temrecPoint.Translate(HorFixVectorLong);
                            TempHorLine = new Line(tempPoint, temrecPoint.Position);
                            // Rotating that normal line by -90° about the horizontal line's
                            // direction through tempPoint turns it into a line in that plane,
                            // perpendicular to the horizontal line; the sign of the cross product
                            // decides which side it points to.
                            TempHorLine.Rotate(-Math.PI / 2.0, new Vector3D(HorLine.StartBasePoint.BasePoint3D, HorLine.EndBasePoint.BasePoint3D), tempPoint);
                            //找交点
                            foreach (BuildLine testLine in surface.BuildLines)
                            {
                                if (testLine != HorLine)
                                {
                                    // Every other line hit within tolerance 1.0 yields its own
                                    // bead segment from tempPoint to the first hit point, so a
                                    // perpendicular that crosses several edges produces several
                                    // segments.
                                    Point3D[] IntersStilePoint = (Point3D[])TempHorLine.IntersectionWith(testLine.BaseLine, 1.0);
                                    if (IntersStilePoint.Length != 0)
                                    {
                                        //玻璃压条交点集合
                                        Point3D stileIntersePoint = IntersStilePoint[0];
                                        //解决玻璃线与铝材线文本点重合的问题
                                        bool hasPoint = false;
                                        bool hasStilePoint = false;
                                        // Both points are compared with every surface corner at a
                                        // distance of 1.0.
                                        foreach (BuildPoint pt in SurfacePoints)
                                        {
                                            //判断是否是铝材线上的点
                                            if (tempPoint.DistanceTo(pt.BasePoint3D) < 1.0)
                                            {
                                                hasPoint = true;
                                            }
                                            //判断是否是玻璃线上的点
                                            if (stileIntersePoint.DistanceTo(pt.BasePoint3D) < 1.0)
                                            {
                                                hasStilePoint = true;
                                                continue;
                                            }
                                        }
                                        //解决玻璃线与铝材线文本点重合的问题
                                        if (hasPoint && hasStilePoint)
                                        {
                                            // When the division point and the hit point are both
                                            // existing corners, the new segment would lie on an
                                            // existing edge, so it is not created.
                                            continue;
                                        }
                                        //创建铝材画图点
                                        Point TempHorPoint = (Point)(InsertPointOnPage(page, surface, tempPoint, enPointMode.SplitPoint));
                                        // InsertPointOnPage and InsertLineOnPage add entities to
                                        // the page; the BuildLine behind each new line is read
                                        // back from its EntityData.
                                        Point TempStilePoint = (Point)(InsertPointOnPage(page, surface, stileIntersePoint, enPointMode.SplitPoint));
                                        //创建铝材文本点
                                        BuildPoint TempHorBPoint = new BuildPoint(TempHorPoint);
                                        BuildPoint TempStileBPoint = new BuildPoint(TempStilePoint);
                                        //创建横向压条
                                        Line TempStileHorLine = (Line)(InsertLineOnPage(page, surface, TempHorPoint, TempStilePoint, enLineMode.VerSplitLine));
                                        //创建横向压条线文本线
                                        BuildLine TempBStileHorLine = (BuildLine)(TempStileHorLine.EntityData);
                                        //判断是否是弧形
                                        if (surface.IsArc)
                                        {
                                            // On an arc surface the vertical pass intersects
                                            // against the bead's arc, so the arc rather than the
                                            // straight Line is stored in crvList and used as the
                                            // dictionary key.
                                            TempBStileHorLine.IsArc = true;
                                            TempBStileHorLine.ApplyBaseArc();
                                            crvList.Add(TempBStileHorLine.BaseArc);
                                            keyValueList.Add(TempBStileHorLine.BaseArc, TempBStileHorLine);
                                        }
                                        else
                                        {
                                            crvList.Add(TempStileHorLine);
                                            keyValueList.Add(TempStileHorLine, TempBStileHorLine);
                                        }
                                        // stileLines feeds the type and property calls after the
                                        // loop; crvList and keyValueList feed the vertical pass.
                                        stileLines.Add(TempBStileHorLine);
                                    }
                                }

                            }
                            //重建玻璃压条end

                        }
                        // Type and side and size properties are applied together to all
                        // perpendicular beads of this pass, using the horizontal edge's face
                        // sides.
                        surface.SetBuildLineType(stileLines);
                        SetBuildLineProperty(HorLine.LeftFaceSide, HorLine.RightFaceSide, 30.0f, 30.0f, 0.0f, 60.0f, stileLines.ToArray());
                    }
                    #endregion

                    #region 移动纵向的折压线
                    // Vertical pass, using the same cell rule as above applied to VerLen.
                    if (VerStileCountMax > 0)
                    {
                        // Step length for the vertical edge; for example, VerLen 1200 with 3 cells
                        // gives 400.
                        double movedistance = VerLen / VerStileCount;
                        //竖向的分段线集合
                        Dictionary<Point3D, BuildLine> PointBuildLine_Vertical = new Dictionary<Point3D, BuildLine>();

                        // Points are taken from the arc when the vertical edge is curved, matching
                        // the arc length used for VerLen.
                        Point3D[] VerStilePoints = null;
                        if (VerLine.IsArc && VerLine.BaseArc != null)
                        {
                            VerStilePoints = (Point3D[])VerLine.BaseArc.GetPointsByLength(movedistance);
                        }
                        else
                        {
                            // 移动StilePoints往下移distance
                            VerStilePoints = (Point3D[])VerLine.BaseLine.GetPointsByLength(movedistance);

                        }

                        if (VerStilePoints.Length < 1)
                        {
                            VerStileCountMax = 0;
                        }
                        //移动竖向的铝材线
                        if (VerStilePoints[0].DistanceTo(VerStilePoints[1]) + 10 < movedistance)
                        {
                            // When the first two returned points are more than 10 closer together
                            // than the requested step, the step is recomputed over one fewer cell.
                            // Example: a step of 400 and a first gap of 380 (380 + 10 < 400)
                            // change the step to 1200 / 2 = 600, and the points are regenerated.
                            movedistance = VerLen / VerStileCountMax;
                            if (VerLine.IsArc && VerLine.BaseArc != null)
                            {
                                VerStilePoints = (Point3D[])VerLine.BaseArc.GetPointsByLength(movedistance);
                            }
                            else
                            {
                                VerStilePoints = (Point3D[])VerLine.BaseLine.GetPointsByLength(movedistance);
                            }

                        }
                        for (int i = 1; i <= VerStileCountMax; ++i)
                        {
                            // Indexes past the end of the returned points are skipped, so a
                            // shorter point array just yields fewer beads.
                            if ((i) < VerStilePoints.Length)
                            {
                                Point3D movePoint = VerStilePoints[i];
                                Vector3D OriginVector = null;

                                //向量OriginVector
                                BuildPoint tempPoint = null;
                                // The direction runs from the point returned by GetPointByTwoLine
                                // to whichever end of the horizontal line that point is not, so
                                // each bead runs parallel to the horizontal edge.
                                if (GetPointByTwoLine(page, HorLine, VerLine, out tempPoint))
                                {
                                    BuildPoint bp = tempPoint == HorLine.StartBasePoint ? HorLine.EndBasePoint : HorLine.StartBasePoint;
                                    OriginVector = new Vector3D((Point3D)tempPoint.BasePoint3D.Clone(), (Point3D)bp.BasePoint3D.Clone());
                                }
                                //横向StileLine
                                Point3D segmentEnd = movePoint + OriginVector * 100000;
                                // The direction vector is not normalised, so the probe line is
                                // 100000 times the horizontal edge's length; it only has to reach
                                // past the far edge.
                                Line segHorLine = new Line(movePoint, segmentEnd);
                                //最近交点
                                Point3D rantPoint = null;
                                Point3D[] ranPoints;
                                //ranPoints中保存的最小的length
                                double minLength = 1;
                                // The first other surface line, in BuildLines order, that the
                                // probe meets gives rantPoint. The dictionary records which line
                                // each point lies on, with movePoint tied to the vertical edge.
                                foreach (BuildLine line in surface.BuildLines)
                                {
                                    if (VerLine == line)
                                    {
                                        continue;
                                    }
                                    ICurve tempCurve = null;
                                    // The tolerance is reset for each line, so an arc's 50 does
                                    // not carry over to a straight line's 1.
                                    minLength = 1;
                                    if (line.IsArc)
                                    {
                                        tempCurve = line.BaseArc;
                                        minLength = 50;
                                    }
                                    else
                                    {
                                        tempCurve = line.BaseLine;
                                    }

                                    ranPoints = (Point3D[])segHorLine.IntersectionWith(tempCurve, minLength);
                                    if (ranPoints.Length == 0)
                                    {
                                        continue;
                                    }
                                    rantPoint = ranPoints[0];
                                    if (!PointBuildLine_Vertical.ContainsKey(movePoint))
                                    {
                                        PointBuildLine_Vertical.Add(movePoint, VerLine);
                                    }
                                    // A point that is already recorded keeps its original line.
                                    if (PointBuildLine_Vertical.ContainsKey(rantPoint))
                                    {
                                        break;
                                    }
                                    PointBuildLine_Vertical.Add(rantPoint, line);
                                    break;
                                }
                                // No far edge was hit, so no bead is made at this step.
                                if (rantPoint == null)
                                {
                                    continue;
                                }
                                //解决移动竖直玻璃压条位置不对的问题 
                                List<Point3D> reFreshStilePoint = new List<Point3D>();
                                // The bead is cut wherever it crosses a perpendicular bead from
                                // the horizontal pass; each crossing is recorded and, if it is
                                // new, linked to that bead's BuildLine.
                                Line tempsegHorLine = new Line(movePoint, rantPoint);
                                foreach (ICurve curve in crvList)
                                {
                                    Point3D tempStilePoint = null;
                                    Point3D[] moveselectPoint = (Point3D[])(tempsegHorLine.IntersectionWith(curve, 1.0));
                                    if (moveselectPoint.Length == 0)
                                        continue;
                                    // Only the first intersection with each bead curve is used.
                                    tempStilePoint = moveselectPoint[0];
                                    reFreshStilePoint.Add(tempStilePoint);
                                    if (PointBuildLine_Vertical.ContainsKey(tempStilePoint))
                                        continue;
                                    if (keyValueList.ContainsKey(curve))
                                    {
                                        PointBuildLine_Vertical.Add(tempStilePoint, keyValueList[curve]);
                                    }
                                }
                                List<Point3D> sortedReFreshStilePoint = new List<Point3D>();
                                List<BuildLine> listAllStileBuildLines = new List<BuildLine>();
                                // Crossings are placed between movePoint and rantPoint. Only the
                                // first and last crossings are compared with movePoint, so the
                                // list is kept or reversed as a whole. Example: crossings at
                                // distances 300 and 700 stay in order, while crossings at 700 and
                                // 300 are reversed to 300, 700.
                                if (reFreshStilePoint.Count > 0)
                                {
                                    sortedReFreshStilePoint.Add(movePoint);
                                    if (reFreshStilePoint[0].DistanceTo(movePoint) < reFreshStilePoint[reFreshStilePoint.Count - 1].DistanceTo(movePoint))
                                    {
                                        for (int j = 0; j < reFreshStilePoint.Count(); j++)
                                        {
                                            sortedReFreshStilePoint.Add(reFreshStilePoint[j]);
                                        }
                                    }
                                    else
                                    {
                                        for (int j = reFreshStilePoint.Count(); j > 0; j--)
                                        {
                                            sortedReFreshStilePoint.Add(reFreshStilePoint[j - 1]);
                                        }
                                    }
                                    sortedReFreshStilePoint.Add(rantPoint);
                                }
                                else
                                {
                                    sortedReFreshStilePoint.Add(movePoint);
                                    sortedReFreshStilePoint.Add(rantPoint);
                                }
                                // Each consecutive pair of points becomes one HorSplitLine piece;
                                // two crossings give four points and three pieces.
                                for (int k = 0; k < (sortedReFreshStilePoint.Count() - 1); k++)
                                {
                                    //重建玻璃压条开始                                      
                                    Point3D splitStartPoint = sortedReFreshStilePoint[k];
                                    Point3D splitEndPoint = sortedReFreshStilePoint[k + 1];
                                    Point TempStartPoint = (Point)(InsertPointOnPage(page, surface, splitStartPoint, enPointMode.SplitPoint));
                                    Point TempEndPoint = (Point)(InsertPointOnPage(page, surface, splitEndPoint, enPointMode.SplitPoint));
                                    Line TempStileHorLine = (Line)(InsertLineOnPage(page, surface, TempStartPoint, TempEndPoint, enLineMode.HorSplitLine));
                                    //创建压条线文本线
                                    BuildLine TempBStileHorLine = TempStileHorLine.EntityData as BuildLine;
                                    // Each end of a piece is linked to the line recorded for that
                                    // point: the vertical edge, the far edge or a crossing bead.
                                    // Points with no entry leave that link unset.
                                    if (PointBuildLine_Vertical.ContainsKey(splitStartPoint))
                                    {
                                        TempBStileHorLine.StartLinkLine = PointBuildLine_Vertical[splitStartPoint];
                                    }
                                    if (PointBuildLine_Vertical.ContainsKey(splitEndPoint))
                                    {
                                        TempBStileHorLine.EndLinkLine = PointBuildLine_Vertical[splitEndPoint];
                                    }
                                    listAllStileBuildLines.Add((BuildLine)TempStileHorLine.EntityData);
                                }
                                // Properties are set once per division point, for the pieces just
                                // created, with the same face sides and values as the horizontal
                                // pass.
                                SetBuildLineProperty(HorLine.LeftFaceSide, HorLine.RightFaceSide, 30.0f, 30.0f, 0.0f, 60.0f, listAllStileBuildLines.ToArray());
                                //重建玻璃压条终止
                            }

                        }
                    }
                    #endregion
                    #endregion

                }
            }
            catch (Exception)
            {


            }
        }
        #endregion
    }
}
