/*
 * Builds a protrusion on a base plate from a floor outline and a matching top outline. The
 * constructor moves both outlines into a local frame anchored at the leftmost floor point and
 * negates Y. InitHourse then inserts the points into the page, joins them with floor edges, pillar
 * lines and top edges, and builds one side face per floor edge plus a top face. The floor's signed
 * area decides whether both outlines are reordered before insertion. Floor and top lists are
 * paired by index, so they need equal counts, and the angle list needs at least one entry per
 * floor point.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner.Hourse
{
    /// <summary>
    /// 在底板生成突出物
    /// </summary>
    public class Hourse2102 : BuildHourse
    {
        public Hourse2102()
        {
        }

        /// <summary>
        /// Floor outline in the local frame, kept in input order; filled by the constructor.
        /// </summary>
        private List<Point3D> lstFloorInput;
        /// <summary>
        /// Top outline in the same local frame; entry i is paired with floor entry i when pillars
        /// and side faces are built.
        /// </summary>
        private List<Point3D> lstTopInput;
        private List<float> lstLinesLen;
        /// <summary>
        /// Start angle formulas, one per floor vertex, indexed like the input floor list.
        /// </summary>
        private List<string> lstAngleInput;
        private float H;

        #region InitHourse

        /// <summary>
        /// 构造函数
        /// </summary>
        public Hourse2102(BuildPage page, List<Point3D> lstFloorPoints, List<Point3D> lstTopPoints, List<float> lstLinesLen, List<string> lstAngle, float H)
            : base(page)
        {
            this.lstFloorInput = new List<Point3D>();
            this.lstTopInput = new List<Point3D>();
            this.lstLinesLen = new List<float>();
            this.lstAngleInput = new List<string>();

            this.lstLinesLen = lstLinesLen;
            this.lstAngleInput = lstAngle;
            this.H = H;//User Input
            #region 转为本地参照
            // The search starts from the first point's X and Y.
            Point3D originalPoint = new Point3D(lstFloorPoints[0].X, lstFloorPoints[0].Y, 0);
            //寻找最左边最前侧的点
            foreach (var item in lstFloorPoints)
            {
                // Takes the smallest X, and among equal X the largest Y.
                if (item.X < originalPoint.X || (item.X == originalPoint.X && item.Y > originalPoint.Y))
                {
                    originalPoint.Y = item.Y;
                    originalPoint.X = item.X;
                }
            }
            // Shifts every floor point so the chosen origin becomes (0,0) and negates Y, keeping
            // Z. Example: origin (2,7) and point (4,1) give (2,6).
            foreach (var item in lstFloorPoints)
            {
                Point3D movePoint = new Point3D(item.X - originalPoint.X, (item.Y - originalPoint.Y) * -1, item.Z);
                lstFloorInput.Add(movePoint);
            }

            // Top points use the floor's origin rather than their own, so both outlines keep their
            // relative placement.
            foreach (var item in lstTopPoints)
            {
                Point3D movePoint = new Point3D(item.X - originalPoint.X, (item.Y - originalPoint.Y) * -1, item.Z);
                lstTopInput.Add(movePoint);
            }
            #endregion
        }
        public override int HourseUnitID
        {
            get
            {
                return 2102;
            }
        }
        /// <summary>
        /// 产生突出物构件
        /// </summary>
        public override void InitHourse()
        {
            BuildPage buildpage = (BuildPage)this.FindPage();
            List<Point> pointList = new List<Point>();
            List<string> pointAngles = new List<string>();
            int floorCount = lstFloorInput.Count;
            // Twice the signed area of the floor outline; a counterclockwise outline gives a
            // value that is not negative, so no reversal.
            double cross = 0;
            for (int i = 0; i < floorCount; i++)
            {
                int j = (i + 1) % floorCount;
                cross += lstFloorInput[i].X * lstFloorInput[j].Y - lstFloorInput[j].X * lstFloorInput[i].Y;
            }
            // Example: the square (0,0),(1,0),(1,1),(0,1) sums to 2, so reverse is false; the same
            // square listed the other way sums to -2 and is reversed.
            bool reverse = cross < 0;

            #region 获取底面的点序列
            // Reversal keeps point 0 first and walks the rest backwards: position i takes input
            // floorCount - i, so four points come out as 0,3,2,1. Angles are remapped the same way
            // so each stays with its vertex.
            if (reverse)
            {
                foreach (var item in lstFloorInput)
                {
                    int index = lstFloorInput.IndexOf(item);
                    if (index != 0)
                    {
                        Point buildPoint = (Point)buildpage.InsertPoint(this, lstFloorInput[floorCount - index], enPointMode.FloorPoint);
                        pointList.Add(buildPoint);
                        pointAngles.Add(lstAngleInput[floorCount - index]);
                    }
                    else
                    {
                        Point point = (Point)buildpage.InsertPoint(this, item, enPointMode.FloorPoint);
                        pointList.Add(point);
                        pointAngles.Add(lstAngleInput[0]);
                    }
                }
            }
            else
            {
                foreach (var item in lstFloorInput)
                {
                    Point point = (Point)buildpage.InsertPoint(this, item, enPointMode.FloorPoint);
                    pointList.Add(point);
                }
                // Without reversal the input angle list is used as is, in input order.
                pointAngles = lstAngleInput;
            }
            #endregion

            #region 获取每条底部打印线
            List<Line> listOutputLine = new List<Line>();
            List<BuildLine> listBuildOutputLines = new List<BuildLine>();
            // Each point joins the next and the last wraps to the first, so n points give n edges;
            // the edge starting at vertex i takes that vertex's angle formula.
            foreach (var item in pointList)
            {
                int index = pointList.IndexOf(item);
                int next = index + 1 < pointList.Count ? index + 1 : 0;
                Line line = (Line)buildpage.InsertLine(this, item, pointList[next], enLineMode.FloorBase);
                listOutputLine.Add(line);
                BuildLine bouffant = line.EntityData as BuildLine;
                listBuildOutputLines.Add(bouffant);
                bouffant.InputStartAngleFormula = pointAngles[index];
                // Only the wrapping edge, back to point 0, is tagged as the closing line.
                if (next == 0)
                {
                    bouffant.BuildLineType = enBuildLineType.CloseLine;
                }
            }
            // All floor edges get the same face sides and numeric settings in one call, after the
            // loop has set their types and angles.
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 0, 0f, 0f, 0, lines: listBuildOutputLines.ToArray());
            #endregion

            #region 获取顶面的点序列
            List<Point> pointList1 = new List<Point>();
            int topCount = lstTopInput.Count;
            // The floor's orientation is reused here, so the top outline is reordered exactly like
            // the floor and index pairing survives.
            if (reverse)
            {
                foreach (var item in lstTopInput)
                {
                    int index = lstTopInput.IndexOf(item);
                    if (index != 0)
                    {
                        // Same index mapping as the floor outline; top points are inserted as
                        // main-side points.
                        Point buildPoint = (Point)buildpage.InsertPoint(this, lstTopInput[topCount - index], enPointMode.MainSidePoint);
                        pointList1.Add(buildPoint);
                    }
                    else
                    {
                        Point point = (Point)buildpage.InsertPoint(this, item, enPointMode.MainSidePoint);
                        pointList1.Add(point);
                    }
                }
            }
            else
            {
                foreach (var item in lstTopInput)
                {
                    Point point = (Point)buildpage.InsertPoint(this, item, enPointMode.MainSidePoint);
                    pointList1.Add(point);
                }
            }
            #endregion

            #region 获取角线
            List<Line> pillarLines = new List<Line>();
            List<BuildLine> pillarBuildLines = new List<BuildLine>();
            foreach (var item in pointList1)
            {
                int index = pointList1.IndexOf(item);
                // Pillar i joins floor point i to top point i, so the top list must not be longer
                // than the floor list.
                Line line = (Line)buildpage.InsertLine(this, pointList[index], item, enLineMode.PillarLine);
                pillarLines.Add(line);
                pillarBuildLines.Add(line.EntityData as BuildLine);
            }
            // Pillars take the opposite face sides from the floor edges and their own numeric
            // settings.
            BuildHelper.SetBuildLineProperty(enFaceSide.OutSide, enFaceSide.InSide, 125, 0f, 0f, 125, lines: pillarBuildLines.ToArray());
            #endregion

            #region 获取顶面打印线
            List<Line> bouffantLines = new List<Line>();
            List<BuildLine> bouffantBuildLines = new List<BuildLine>();
            foreach (var item in pointList1)
            {
                int index = pointList1.IndexOf(item);
                // Top edges close the same way as floor edges, giving one top edge per top point.
                int next = index + 1 < pointList1.Count ? index + 1 : 0;
                Line line = (Line)buildpage.InsertLine(this, item, pointList1[next], enLineMode.MainSideLine);
                bouffantLines.Add(line);
                BuildLine bouffantBuildLine = line.EntityData as BuildLine;
                bouffantBuildLines.Add(bouffantBuildLine);
                if (next == 0)
                {
                    bouffantBuildLine.BuildLineType = enBuildLineType.CloseLine;
                }
            }
            BuildHelper.SetBuildLineProperty(enFaceSide.InSide, enFaceSide.OutSide, 80, 0f, 0f, 80, lines: bouffantBuildLines.ToArray());
            #endregion

            #region 遍历由角线组成的线列表，生成面
            List<Line> sideLines = new List<Line>();
            foreach (var item in listOutputLine)
            {
                int index = listOutputLine.IndexOf(item);
                // The wrap uses the floor count, so pillarLines and bouffantLines need one entry
                // per floor point. For floor edge i the side face is bounded by that edge, the
                // pillars at both of its ends and top edge i.
                int next = index + 1 < pointList.Count ? index + 1 : 0;
                sideLines.Add(listOutputLine[index]);
                sideLines.Add(pillarLines[index]);
                sideLines.Add(pillarLines[next]);
                sideLines.Add(bouffantLines[index]);
                Solid buildPrint = (Solid)buildpage.InsertSurface(this, enSurfaceMode.SideFace, sideLines.ToArray());
                // The buffer is cleared so each side face receives only its own four lines.
                sideLines.Clear();
            }
            // The top face is built from the full closed loop of top edges.
            Solid buildObj = (Solid)buildpage.InsertSurface(this, enSurfaceMode.TopFace, bouffantLines.ToArray());
            #endregion
        }
        #endregion


    }
}
