/*
 * Models one face of a building layout as a list of BuildLine edges, and turns it into an Eyeshot
 * solid and a cleaner-face size. BuildSurfaceSolid builds BaseEntity in one of two ways: a flat
 * planar solid from the edge curves, or, for arched faces, a solid made from a raised copy of the
 * first arc and trimmed by a vertical plane. It then tags the entity with this face and calls
 * CalculateCleanerSize, which either reads the house's default frame or insets the face outline by
 * each edge's thickness and measures it. GetSurfaceCleanearPoints gives a similar inset outline as
 * points. Serialize writes the edges as references; on load they come back one at a time through
 * DeserializeReference, and neither load method rebuilds the solid.
 */
namespace ZalveZa.TD.BuildDesigner
{
    #region 相关命名空间引用

    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using devDept.Eyeshot.Entities;
    using devDept.Geometry;

    using System.Drawing.Imaging;
    using ZalveZa.DoorDesign;
    using ZalveZa.TD.BuildDesigner.Hourse;

    using ZalveZa.TD.BuildDesigner.Utils;

    #endregion 相关命名空间引用

    /// <summary>
    /// 设计面类
    /// </summary>
    public class BuildSurface : BuildItem
    {
        /// <summary>
        /// Leaves the face with an empty edge list and no solid; DeserializeReference appends edges
        /// into this list, so it must exist before references are resolved.
        /// </summary>
        public BuildSurface()
        {
            this.buildLines = new List<BuildLine>();
        }

        /// <summary>
        /// A face bounded by the given lines; its solid is built at once.
        /// </summary>
        public BuildSurface(BuildLine[] lines)
        {
            // Copies the array into a new list, so later changes to the caller's array do not
            // reach this face; the solid and cleaner size are then computed straight away from
            // these edges.
            this.buildLines = new List<BuildLine>(lines);
            this.BuildSurfaceSolid();
        }


        #region 字段

            /// <summary>
            /// 门装配信息串
            /// </summary>
            private string doorSerialize;

            /// <summary>
            /// 门图片路径
            /// </summary>
            private string doorImage;

            /// <summary>
            /// 保洁面宽度
            /// </summary>
            private float cleanerWidth;

            /// <summary>
            /// 保洁面高度
            /// </summary>
            private float cleanerHeight;

        /// <summary>
        /// 面模式
        /// </summary>
        private enSurfaceMode surfaceMode;

        /// <summary>
        /// 面的线集合
        /// </summary>
        private List<BuildLine> buildLines;

        /// <summary>
        /// 读取时的面线数量
        /// </summary>
        private int buildLinesCount;

        /// <summary>
        /// 是不是弧形面
        /// </summary>
        private bool isArc;

        /// <summary>
        /// 单元格横向长度
        /// </summary>
        private double cellHorizontalSpan = 0;

        /// <summary>
        /// 单元格竖向长度
        /// </summary>
        private double cellVerticalSpan = 0;

        /// <summary>
        /// 横向在一个面内能有几个单元格
        /// </summary>
        private int horizontalCellCount;

        /// <summary>
        /// 竖向在一个面内能有几个单元格
        /// </summary>
        private int verticalCellCount;

        /// <summary>
        /// 是否改变切割方向
        /// </summary>
        public bool IsChangeCutDirect;

        /// <summary>
        /// 所属天框
        /// </summary>
        private BuildLine extentLine;

        #endregion 字段

        /// <summary>
        /// 获取单元格横向长度
        /// </summary>
        public double CellHorizontalSpan
        {
            get
            {
                // Zero or a negative value means unset. The getter then reports the shared
                // default, so callers never read 0 here, while the field keeps 0 and Serialize
                // skips it.
                if (this.cellHorizontalSpan > 0)
                {
                    return this.cellHorizontalSpan;
                }

                // The horizontal span falls back to the helper's VerStileLineSpan value, while the
                // vertical span falls back to HorStileLineSpan.
                return BuildHelper.VerStileLineSpan;
            }

            // Storing 0 or a negative value puts the getter back on the shared default.
            set
            {
                this.cellHorizontalSpan = value;
            }
        }

        /// <summary>
        /// 获取单元格竖向长度
        /// </summary>
        public double CellVerticalSpan
        {
            get
            {
                if (this.cellVerticalSpan > 0)
                {
                    return this.cellVerticalSpan;
                }

                // Same fallback rule as CellHorizontalSpan: an unset or non-positive span reads as
                // the helper default.
                return BuildHelper.HorStileLineSpan;
            }

            set
            {
                this.cellVerticalSpan = value;
            }
        }

        /// <summary>
        /// 获取横向在一个面内能有几个单元格
        /// </summary>
        public int HorizontalCellCount
        {
            get
            {
                return this.horizontalCellCount;
            }

            // Serialize writes this count only when it is above zero.
            set
            {
                this.horizontalCellCount = value;
            }
        }

        /// <summary>
        /// 获取竖向在一个面内能有几个单元格
        /// </summary>
        public int VerticalCellCount
        {
            get
            {
                return this.verticalCellCount;
            }

            set
            {
                this.verticalCellCount = value;
            }
        }

        /// <summary>
        /// 显示用的类名称
        /// </summary>
        public override string DisplayClassName
        {
            get { return "面"; }
        }

        /// <summary>
        /// 门装配信息串
        /// </summary>
        public string DoorSerialize
        {
            get
            {
                return this.doorSerialize;
            }

            set
            {
                this.doorSerialize = value;
            }
        }

        /// <summary>
        /// 门图片路径
        /// </summary>
        public string DoorImage
        {
            get
            {
                return this.doorImage;
            }

            set
            {
                this.doorImage = value;
            }
        }

        /// <summary>
        /// 保洁面宽度
        /// </summary>
        public float CleanerWidth
        {
            get
            {
                return this.cleanerWidth;
            }

            set
            {
                this.cleanerWidth = value;
            }
        }

        /// <summary>
        /// 保洁面高度
        /// </summary>
        public float CleanerHeight
        {
            get
            {
                return this.cleanerHeight;
            }

            set
            {
                this.cleanerHeight = value;
            }
        }

        /// <summary>
        /// 面线集合
        /// </summary>
        public List<BuildLine> BuildLines
        {
            get
            {
                return this.buildLines;
            }

            // BuildSurfaceSolid, Serialize and DeserializeReference all use this list directly, so
            // it should not be set to null.
            set
            {
                this.buildLines = value;
            }
        }

        /// <summary>
        /// 获取或设置面模式
        /// </summary>
        public enSurfaceMode SurfaceMode
        {
            get
            {
                return this.surfaceMode;
            }

            set
            {
                this.surfaceMode = value;
            }
        }

        /// <summary>
        /// 是不是弧形面
        /// </summary>
        public bool IsArc
        {
            get
            {
                return this.isArc;
            }

            set
            {
                this.isArc = value;
            }
        }

        /// <summary>
        /// 所属天框
        /// </summary>
        public BuildLine ExtentLine
        {
            get
            {
                return this.extentLine;
            }

            set
            {
                this.extentLine = value;
            }
        }

        /// <summary>
        /// Bars made inside this face close no floor outline: they are marked CloseLine, so the floor-length
        /// formulas (which follow FloorBaseLine lines) pass them by.
        /// </summary>
        public void SetBuildLineType(List<BuildLine> lines)
        {
            // Works on the lines passed in, not on this face's own BuildLines, and overwrites
            // whatever type each line had.
            foreach (BuildLine line in lines)
            {
                line.BuildLineType = enBuildLineType.CloseLine;
            }
        }

        /// <summary>
        /// 构建面实体
        /// </summary>
        public void BuildSurfaceSolid()
        {
            // The flat branch needs the edges in BuildLines to run in order around the outline,
            // since the curves are joined in list order into one CompositeCurve.
            if (!this.IsArc)
            {
                // 普通面，由面线直接生成平面实体
                List<ICurve> rcCurve = new List<ICurve>();
                foreach (BuildLine surfaceLine in this.buildLines)
                {
                    // An edge flagged IsArc that has no BaseArc is treated as its straight
                    // BaseLine.
                    if (surfaceLine.IsArc && surfaceLine.BaseArc != null)
                    {
                        rcCurve.Add((ICurve)surfaceLine.BaseArc);
                    }
                    else
                    {
                        rcCurve.Add((ICurve)surfaceLine.BaseLine);
                    }
                }

                // The planar solid is made with a tolerance of 0.1 from the closed composite
                // curve.
                this.BaseEntity = this.CreateSolidByCurves(rcCurve.ToArray());
            }
            else
            {
                // 查找弧线
                BuildLine old = null;
                // The arched branch needs at least one arc edge plus straight edges touching both
                // of its end points; otherwise BaseEntity keeps its previous value, which is null
                // on a new face.
                foreach (BuildLine surfaceLine in this.buildLines)
                {
                    if (surfaceLine.IsArc && surfaceLine.BaseArc != null)
                    {
                        // Only the first arched line is used. If IsArc is set but no line carries
                        // a BaseArc, old stays null and no arched solid is built.
                        old = surfaceLine;
                        break;
                    }
                }

                // 查找与弧线两端相连的直线的另一端点
                Point3D edgeStartPoint = null;
                Point3D edgeEndPoint = null;
                // For each straight edge touching an end of the arc, the edge's far end is kept;
                // if several edges touch the same arc end, the last one in the list wins.
                foreach (BuildLine secSurfaceLine in this.buildLines)
                {
                    if (old == null || secSurfaceLine.IsArc)
                    {
                        continue;
                    }

                    // Ends are matched by BuildPoint, not by coordinates, so edges must share the
                    // same point objects as the arc.
                    if (secSurfaceLine.StartBasePoint == old.StartBasePoint)
                    {
                        edgeStartPoint = secSurfaceLine.EndBasePoint.BasePoint3D;
                    }
                    else if (secSurfaceLine.EndBasePoint == old.StartBasePoint)
                    {
                        edgeStartPoint = secSurfaceLine.StartBasePoint.BasePoint3D;
                    }

                    if (secSurfaceLine.StartBasePoint == old.EndBasePoint)
                    {
                        edgeEndPoint = secSurfaceLine.EndBasePoint.BasePoint3D;
                    }
                    else if (secSurfaceLine.EndBasePoint == old.EndBasePoint)
                    {
                        edgeEndPoint = secSurfaceLine.StartBasePoint.BasePoint3D;
                    }
                }

                // Without both far ends there is no direction to extrude along or to cut with, so
                // the solid is left unchanged.
                if (edgeStartPoint != null && edgeEndPoint != null)
                {
                    // The path length is the sum of the two side edges minus 100. Example: sides
                    // of 1000 and 1200 give 2100.
                    double nHeight = old.StartBasePoint.BasePoint3D.DistanceTo(edgeStartPoint)
                        + old.EndBasePoint.BasePoint3D.DistanceTo(edgeEndPoint) - 100;
                    Line nLine = new Line(old.EndBasePoint.BasePoint3D, edgeEndPoint);
                    // dupLine starts at the arc's end point and runs toward the far end of the
                    // side edge there; it gives both the extrusion direction and its extent.
                    Line dupLine = new Line(old.EndBasePoint.BasePoint3D, nLine.PointAt(nHeight));

                    // 构建半圆面
                    Arc baseArc = (Arc)old.BaseArc;
                    // The ends are cloned so that moving the new arc later does not move the
                    // stored arc's points.
                    Point3D arcStartPoint = (Point3D)baseArc.StartPoint.Clone();
                    Point3D arcEndPoint = (Point3D)baseArc.EndPoint.Clone();
                    Point3D arcMidPoint = baseArc.MidPoint;

                    Vector3D xvr = new Vector3D(dupLine.StartPoint, dupLine.EndPoint);
                    xvr.Length = 50.0;

                    // The arc's midpoint is pushed along the extrusion direction to make the third
                    // point of a new three-point arc through the same two ends.
                    Point3D pTopCenter = BuildHelper.GetTranslatePoint3D(arcMidPoint, xvr, 50f);
                    Arc arc = new Arc(arcStartPoint, pTopCenter, arcEndPoint, false);

                    // The new arc is then shifted 20 units toward its own centre.
                    Vector3D offc = new Vector3D(pTopCenter, arc.Center);
                    offc.Length = 20.0;
                    arc.Translate(offc);

                    // The solid is built from the raised arc and the straight path, and is then
                    // trimmed below.
                    Solid extrudeSmaple = (Solid)ModelHelper.CreateSolidFromSurfaces(arc, dupLine);

                    // 用平面切割实体
                    Vector3D cutVector = new Vector3D(edgeEndPoint, old.EndBasePoint.BasePoint3D);
                    Point3D cutStartPoint = BuildHelper.GetTranslatePoint3D(edgeEndPoint, cutVector, 30f);
                    Point3D cutEndPoint = BuildHelper.GetTranslatePoint3D(
                        edgeStartPoint,
                        new Vector3D(edgeEndPoint, old.EndBasePoint.BasePoint3D),
                        30f);

                    Plane plane = new Plane(
                        cutStartPoint,
                        cutEndPoint,
                        (Point3D)new Vector3D(cutStartPoint.X, cutStartPoint.Y, cutStartPoint.Z - 10));
                    // IsChangeCutDirect puts the third point 10 above instead of below. This
                    // reverses the plane's normal, so CutBy trims the solid from the opposite
                    // side.
                    if (this.IsChangeCutDirect)
                    {
                        plane = new Plane(
                            cutStartPoint,
                            cutEndPoint,
                            (Point3D)new Vector3D(cutStartPoint.X, cutStartPoint.Y, cutStartPoint.Z + 10));
                    }

                    extrudeSmaple.CutBy(plane);

                    BuildSurface buildSurface = this;
                    buildSurface.BaseEntity = extrudeSmaple;
                }
            }

            // Tagging the entity with this face lets code that holds only the Eyeshot entity get
            // back to its BuildSurface.
            if (this.BaseEntity != null)
            {
                this.BaseEntity.EntityData = this;
            }

            // The cleaner size is recomputed on every call, even when the arched branch left the
            // solid unchanged.
            this.CalculateCleanerSize();
        }

        /// <summary>
        /// 由直线生成平面实体
        /// </summary>
        private Solid CreateSolidByLines(params Line[] lines)
        {
            // Same as CreateSolidByCurves, but for straight lines only; the lines must close an
            // outline for the planar solid to form.
            List<ICurve> curves = new List<ICurve>();
            curves.AddRange(lines);
            return (Solid)Solid.CreatePlanar(new CompositeCurve(curves), 0.1);
        }

        /// <summary>
        /// 由曲线生成平面实体
        /// </summary>
        private Solid CreateSolidByCurves(params ICurve[] curves)
        {
            List<ICurve> curveList = new List<ICurve>();
            curveList.AddRange(curves);
            return (Solid)Solid.CreatePlanar(new CompositeCurve(curveList), 0.1);
        }

        /// <summary>
        /// 由首尾相连的曲线生成拉伸网格
        /// </summary>
        private Mesh CreateExtrudeMesh(params ICurve[] curves)
        {
            // Builds an ordered point chain from curves given in any order, then extrudes that
            // chain into a mesh.
            List<ICurve> remainCurves = new List<ICurve>();
            remainCurves.AddRange(curves);

            List<Point3D> points = new List<Point3D>();
            points.Add(remainCurves[0].StartPoint);
            points.Add(remainCurves[0].EndPoint);
            remainCurves.RemoveAt(0);

            // 按首尾相连排序取点
            while (remainCurves.Count > 0)
            {
                for (int i = 0; i < remainCurves.Count; i++)
                {
                    ICurve curve = remainCurves[i];
                    if (curve.StartPoint.DistanceTo(points[points.Count - 1]) == 0)
                    {
                        points.Add(curve.EndPoint);
                        remainCurves.Remove(curve);
                        break;
                    }

                    if (curve.EndPoint.DistanceTo(points[points.Count - 1]) == 0)
                    {
                        points.Add(curve.StartPoint);
                        remainCurves.Remove(curve);
                        break;
                    }
                }
            }

            // The extrusion direction is the cross product of the first two input curves' chords,
            // taken in input order rather than chain order. It needs at least two curves that are
            // not parallel, and its length is then set to 20.
            Vector3D firstVector = new Vector3D(curves[0].StartPoint, curves[0].EndPoint);
            Vector3D secondVector = new Vector3D(curves[1].StartPoint, curves[1].EndPoint);
            Vector3D extrudeVector = Vector3D.Cross(firstVector, secondVector);
            extrudeVector.Length = 20.0;

            LinearPath path = new LinearPath(points.ToArray());
            // The point order is reversed before extruding, which flips the winding of the chain.
            path.Reverse();

            Mesh mesh = Mesh.Extrude(path.Vertices, extrudeVector, true, Mesh.natureType.Smooth);
            mesh.Color = Color.Red;
            mesh.ColorMethod = colorMethodType.byLayer;
            return mesh;
        }

        /// <summary>
        /// 获取保洁面的点集
        /// </summary>
        /// <param name="lstPoints">保洁面点集</param>
        public void GetSurfaceCleanearPoints(out List<Point3D> lstPoints)
        {
            // Gives one inset point per corner of this face, starting from its first WallLine edge
            // and walking around the outline.
            BuildPage page = (BuildPage)this.FindPage();

            // 查找墙线
            BuildLine mainLine = null;
            foreach (BuildLine surfaceLine in this.BuildLines)
            {
                if (surfaceLine.LineMode == enLineMode.WallLine)
                {
                    mainLine = surfaceLine;
                    break;
                }
            }

            List<BuildPoint> surfacePoints = new List<BuildPoint>();
            // With no WallLine edge, surfacePoints stays empty and the output list is empty.
            if (mainLine != null)
            {
                Point3D firstPoint;
                Point3D currPoint;
                // The walk direction depends on which side of the wall line is inside. This keeps
                // the corner order consistent around the face whichever way the wall line was
                // drawn.
                if (mainLine.LeftFaceSide == enFaceSide.InSide)
                {
                    firstPoint = mainLine.StartBasePoint.BasePoint3D;
                    currPoint = mainLine.EndBasePoint.BasePoint3D;
                    surfacePoints.Add(mainLine.StartBasePoint);
                    surfacePoints.Add(mainLine.EndBasePoint);
                }
                else
                {
                    firstPoint = mainLine.EndBasePoint.BasePoint3D;
                    currPoint = mainLine.StartBasePoint.BasePoint3D;
                    surfacePoints.Add(mainLine.EndBasePoint);
                    surfacePoints.Add(mainLine.StartBasePoint);
                }

                // 沿面线依次取点直到闭合
                BuildLine prevLine = mainLine;
                // From the current point, the next edge is any edge other than the one just used
                // that touches that point; its far end is added unless it closes back on
                // firstPoint. The loop only ends when the walk returns to firstPoint, so the edges
                // must form one closed ring.
                while (currPoint.DistanceTo(firstPoint) != 0)
                {
                    foreach (BuildLine surfaceLine in this.BuildLines)
                    {
                        if (surfaceLine == prevLine)
                        {
                            continue;
                        }

                        if (surfaceLine.StartBasePoint.BasePoint3D == currPoint)
                        {
                            if (firstPoint != surfaceLine.EndBasePoint.BasePoint3D)
                            {
                                surfacePoints.Add(surfaceLine.EndBasePoint);
                            }

                            currPoint = surfaceLine.EndBasePoint.BasePoint3D;
                            prevLine = surfaceLine;
                            break;
                        }

                        if (surfaceLine.EndBasePoint.BasePoint3D == currPoint)
                        {
                            if (firstPoint != surfaceLine.StartBasePoint.BasePoint3D)
                            {
                                surfacePoints.Add(surfaceLine.StartBasePoint);
                            }

                            currPoint = surfaceLine.StartBasePoint.BasePoint3D;
                            prevLine = surfaceLine;
                            break;
                        }
                    }
                }
            }

            lstPoints = new List<Point3D>();
            foreach (BuildPoint surfacePoint in surfacePoints)
            {
                List<BuildLine> surfaceLines = this.BuildLines;
                // The lines meeting at this corner on the page are filtered to this face's edges;
                // the first one found is called horizontal and the second vertical, in lookup
                // order rather than by direction.
                List<BuildLine> pointLines = BuildHelper.GetLinesByPoint(page, surfacePoint);

                // 获取横竖墙线
                Line horWallLine = null;
                Line verWallLine = null;
                foreach (BuildLine wallLine in pointLines)
                {
                    if (!surfaceLines.Contains(wallLine))
                    {
                        continue;
                    }

                    if (null == horWallLine)
                    {
                        horWallLine = (Line)wallLine.BaseLine;
                    }
                    else if (null == verWallLine)
                    {
                        verWallLine = (Line)wallLine.BaseLine;
                    }
                }

                // Corners that touch fewer than two of this face's edges add no point, so
                // lstPoints can be shorter than the corner list.
                if (horWallLine != null && verWallLine != null)
                {
                    BuildLine horBuildLine = horWallLine.EntityData as BuildLine;
                    BuildLine verBuildLine = verWallLine.EntityData as BuildLine;

                    Point3D basePoint = surfacePoint.BasePoint3D;
                    // The other end of each edge gives a direction pointing away from the corner
                    // along that edge.
                    Point3D horOtherPoint = horWallLine.StartPoint != basePoint ? horWallLine.StartPoint : horWallLine.EndPoint;
                    Point3D verOtherPoint = verWallLine.StartPoint != basePoint ? verWallLine.StartPoint : verWallLine.EndPoint;
                    Vector3D xssV = new Vector3D(basePoint, horOtherPoint);
                    Vector3D ocssV = new Vector3D(basePoint, verOtherPoint);

                    double xeWidth = 0.0;
                    double yeWwidth = 0.0;

                    // An edge's thickness is ActuallyBottomHeight for a MainSideLine. For a
                    // visible pillar at 180 degrees or less, it is the right or left face width
                    // depending on whether the pillar starts at the wall line's start or end. Any
                    // other edge counts as 0.
                    if (horBuildLine.LineMode == enLineMode.MainSideLine)
                    {
                        // 计算横线要偏移的长度
                        xeWidth = horBuildLine.ActuallyBottomHeight;
                    }
                    else if (horBuildLine.LineMode == enLineMode.PillarLine)
                    {
                        double nca = 0.0;
                        if (horBuildLine.LineMode == enLineMode.PillarLine)
                        {
                            nca = BuildHelper.GetPillarLineAngle(horBuildLine);
                        }

                        if (nca <= 180)
                        {
                            BuildLinePillar lpillar = horBuildLine as BuildLinePillar;
                            if (!lpillar.HiddenPillar && mainLine != null)
                            {
                                if (lpillar.StartBasePoint == mainLine.StartBasePoint)
                                {
                                    xeWidth = lpillar.RightFaceWidth;
                                }
                                else if (lpillar.StartBasePoint == mainLine.EndBasePoint)
                                {
                                    xeWidth = lpillar.LeftFaceWidth;
                                }
                            }
                        }
                    }

                    if (verBuildLine.LineMode == enLineMode.MainSideLine)
                    {
                        // 计算竖线要偏移的长度
                        yeWwidth = verBuildLine.ActuallyBottomHeight;
                    }
                    else if (verBuildLine.LineMode == enLineMode.PillarLine)
                    {
                        double sca = 0.0;
                        if (verBuildLine.LineMode == enLineMode.PillarLine)
                        {
                            sca = BuildHelper.GetPillarLineAngle(verBuildLine);
                        }

                        if (sca <= 180)
                        {
                            BuildLinePillar vpillar = verBuildLine as BuildLinePillar;
                            if (!vpillar.HiddenPillar && mainLine != null)
                            {
                                if (vpillar.StartBasePoint == mainLine.StartBasePoint)
                                {
                                    yeWwidth = vpillar.RightFaceWidth;
                                }
                                else if (vpillar.StartBasePoint == mainLine.EndBasePoint)
                                {
                                    yeWwidth = vpillar.LeftFaceWidth;
                                }
                            }
                        }
                    }

                    // The offsets are crossed: the corner moves along the horizontal edge by the
                    // vertical edge's thickness and along the vertical edge by the horizontal
                    // edge's thickness. Example: thicknesses 50 horizontal and 30 vertical move it
                    // 30 along the horizontal edge and 50 along the vertical one.
                    xssV.Length = yeWwidth;
                    ocssV.Length = xeWidth;
                    Vector3D oos = xssV + ocssV;

                    // The corner is cloned before translating, so the BuildPoint itself stays
                    // where it is.
                    devDept.Eyeshot.Entities.Point edPoint = new devDept.Eyeshot.Entities.Point(
                        (Point3D)surfacePoint.BasePoint3D.Clone());
                    edPoint.Translate(oos);
                    lstPoints.Add(edPoint.StartPoint);
                }
            }
        }

        /// <summary>
        /// 计算保洁面的宽度和高度
        /// </summary>
        private void CalculateCleanerSize()
        {
            // If the house's default frame for this face holds more than two door sides, its W and
            // H sizes are used directly; otherwise the outline is measured.
            int frameType = 0;
            Dictionary<string, float> frameSizes;
            List<DoorSide> dooDss;
            ((BuildHourse)this.FindHouse()).GetBuildSurfaceDefaultFrame(this, out frameType, out frameSizes, out dooDss);

            // This path needs frameSizes to contain both "W" and "H" keys.
            if (dooDss != null && dooDss.Count > 2)
            {
                // 存在嵌门的情况
                this.CleanerWidth = frameSizes["W"];
                this.CleanerHeight = frameSizes["H"];
                return;
            }

            List<BuildPoint> cedepoint;
            // cedepoint is the face's corner ring in order; isSurface decides whether the ring is
            // rotated flat before measuring.
            bool isSurface = BuildHelper.GetSurfacePoints(this, out cedepoint);
            BuildPage page = (BuildPage)this.FindPage();

            // 查找墙线
            BuildLine mainLine = null;
            int pointCount = cedepoint.Count;
            // Finds the first edge between consecutive corners, wrapping from last to first, that
            // is a WallLine. Pillar widths are chosen relative to that edge.
            for (int i = 0; i < pointCount; i++)
            {
                // Index wrap example: with 4 corners, i = 3 pairs corner 3 with corner 0.
                BuildPoint swartpoint = cedepoint[i == pointCount - 1 ? 0 : i + 1];
                BuildLine cwallLine = (BuildLine)BuildHelper.GetLineByTwoPoint(page, cedepoint[i], swartpoint);
                // GetLineByTwoPoint returns null for a gap in the ring, which is skipped here as in
                // the loop below.
                if (cwallLine != null && cwallLine.LineMode == enLineMode.WallLine)
                {
                    mainLine = cwallLine;
                    break;
                }
            }

            // 获取面点集及各边偏移量
            List<Point3D> allEdPos = new List<Point3D>();
            List<double> offsets = new List<double>();
            // Builds one corner point and one offset per edge, where the offset belongs to the
            // edge from that corner to the next one.
            for (int elvs = 0; elvs < cedepoint.Count; elvs++)
            {
                BuildPoint currPoint = cedepoint[elvs];
                BuildPoint nextPoint = cedepoint[elvs == cedepoint.Count - 1 ? 0 : elvs + 1];
                allEdPos.Add((Point3D)currPoint.BasePoint3D.Clone());

                BuildLine wallLine = (BuildLine)BuildHelper.GetLineByTwoPoint(page, currPoint, nextPoint);
                // An edge with no line adds a point with a zero offset, so the two lists keep the
                // same length for PlaneRangeExtend.
                if (wallLine != null)
                {
                    double nca = 0.0;
                    if (wallLine.LineMode == enLineMode.PillarLine)
                    {
                        nca = BuildHelper.GetPillarLineAngle(wallLine);
                    }

                    double offset = 0.0;
                    // Pillar edges wider than 180 degrees, hidden pillars and edges of other modes
                    // keep an offset of 0.
                    if (nca <= 180)
                    {
                        if (wallLine.LineMode == enLineMode.MainSideLine)
                        {
                            // Offsets are passed as negative thicknesses to PlaneRangeExtend.
                            offset = -wallLine.ActuallyBottomHeight;
                        }
                        else if (wallLine.LineMode == enLineMode.PillarLine)
                        {
                            BuildLinePillar lpillar = wallLine as BuildLinePillar;
                            if (!lpillar.HiddenPillar && mainLine != null)
                            {
                                if (lpillar.StartBasePoint == mainLine.StartBasePoint)
                                {
                                    offset = -lpillar.RightFaceWidth;
                                }
                                else if (lpillar.StartBasePoint == mainLine.EndBasePoint)
                                {
                                    offset = -lpillar.LeftFaceWidth;
                                }
                            }
                        }
                    }

                    offsets.Add(offset);
                }
                else
                {
                    offsets.Add(0.0);
                }
            }

            List<Point3D> offsetedPos;
            // PlaneRangeExtend moves the outline edges by the per-edge offsets and returns the
            // moved corner points.
            BuildHelper.PlaneRangeExtend(allEdPos, offsets, out offsetedPos);

            List<devDept.Eyeshot.Entities.Point> kedPoints = new List<devDept.Eyeshot.Entities.Point>();
            foreach (Point3D offsetedPoint in offsetedPos)
            {
                kedPoints.Add(new devDept.Eyeshot.Entities.Point(offsetedPoint));
            }

            // Rotates the points so that the first corner sits at the origin, the second lies on
            // the X axis at its original distance, and the third lies in the XZ plane. The face
            // then lies flat in XZ, and its X and Z spans become width and height. This needs at
            // least three corners.
            if (isSurface)
            {
                // 摆正处理
                devDept.Eyeshot.Entities.Point firstPoint = kedPoints[0];
                devDept.Eyeshot.Entities.Point secondPoint = kedPoints[1];
                devDept.Eyeshot.Entities.Point thirdPoint = kedPoints[2];
                double initHeight = secondPoint.StartPoint.DistanceTo(firstPoint.StartPoint);

                Plane plane = new Plane(
                    secondPoint.StartPoint,
                    firstPoint.StartPoint,
                    thirdPoint.StartPoint);
                Plane targetPlane
                    = new Plane(
                    new Point3D(initHeight, 0.0, 0.0),
                    new Point3D(.0, .0, .0),
                    new Point3D(.0, .0, 100));

                Align3D align3D = new Align3D(plane, targetPlane);

                foreach (devDept.Eyeshot.Entities.Point kedPoint in kedPoints)
                {
                    kedPoint.TransformBy(align3D);
                }
            }

            // The box is measured in X and Z only, with Z carried in PointF.Y. Example: points
            // spanning X 0 to 1200 and Z 0 to 2000 give 1200 by 2000.
            float minX = 100000f;
            float minY = 100000f;
            float maxY = 0f;
            float maxX = 0f;
            for (int i = 0; i < kedPoints.Count; i++)
            {
                devDept.Eyeshot.Entities.Point kedPoint = kedPoints[i];
                PointF outrPointd = new PointF((float)kedPoint.StartPoint.X, (float)kedPoint.StartPoint.Z);
                if (outrPointd.X < minX)
                {
                    minX = outrPointd.X;
                }

                if (outrPointd.X > maxX)
                {
                    maxX = outrPointd.X;
                }

                if (outrPointd.Y < minY)
                {
                    minY = outrPointd.Y;
                }

                if (outrPointd.Y > maxY)
                {
                    maxY = outrPointd.Y;
                }
            }

            this.CleanerWidth = maxX - minX;
            this.CleanerHeight = maxY - minY;
        }

        /// <summary>
        /// 序列化
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            // The base item's data is written first, and then this face's values are written by
            // name.
            base.Serialize(writer);
            // Edges are written as references, not inline, so the same BuildLine objects can be
            // shared with other items and found again on load.
            writer.WriteRefList<BuildLine>("BuildLines", this.BuildLines);
            writer.WriteInt("SurfaceMode", (int)this.SurfaceMode);
            // The edge count is written so it can be read back as a separate value alongside the
            // references.
            writer.WriteInt("BuildLinesCount", this.BuildLines.Count);
            writer.WriteStr("DoorSerialize", this.DoorSerialize);
            writer.WriteStr("DoorImage", this.DoorImage);
            writer.WriteBool("IsArc", this.isArc);
            writer.WriteBool("IsChangeCutDirect", this.IsChangeCutDirect);
            writer.WriteRef("ExtentLine", this.ExtentLine);

            // Cell spans and counts are written only when positive, keeping unset values at their
            // defaults.
            if (this.cellHorizontalSpan > 0)
            {
                writer.WriteDouble("CellHorizontalSpan", this.cellHorizontalSpan);
            }

            if (this.cellVerticalSpan > 0)
            {
                writer.WriteDouble("CellVerticalSpan", this.cellVerticalSpan);
            }

            if (this.horizontalCellCount > 0)
            {
                writer.WriteInt("HorizontalCellCount", this.horizontalCellCount);
            }

            if (this.verticalCellCount > 0)
            {
                writer.WriteInt("VerticalCellCount", this.verticalCellCount);
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        public override void Deserialize(FRReader reader)
        {
            // Values are read by name, so their order here does not have to match the order in
            // Serialize.
            base.Deserialize(reader);
            this.buildLinesCount = reader.ReadInt("BuildLinesCount");
            this.SurfaceMode = (enSurfaceMode)reader.ReadInt("SurfaceMode");
            // The edge references are registered under the name "BuildLines", which
            // DeserializeReference matches when it adds each resolved line.
            this.AddRefInfo("BuildLines", reader.ReadStr("BuildLines"));
            this.DoorSerialize = reader.ReadStr("DoorSerialize");
            this.DoorImage = reader.ReadStr("DoorImage");
            this.isArc = reader.ReadBool("IsArc");
            this.IsChangeCutDirect = reader.ReadBool("IsChangeCutDirect");
            // These four values are read even though Serialize may have omitted them.
            this.cellHorizontalSpan = reader.ReadDouble("CellHorizontalSpan");
            this.cellVerticalSpan = reader.ReadDouble("CellVerticalSpan");
            this.horizontalCellCount = reader.ReadInt("HorizontalCellCount");
            this.verticalCellCount = reader.ReadInt("VerticalCellCount");
            this.AddRefInfo("ExtentLine", reader.ReadStr("ExtentLine"));
        }

        /// <summary>
        /// 反序列化引用对象
        /// </summary>
        public override void DeserializeReference(string name, object refObject)
        {
            base.DeserializeReference(name, refObject);
            // References that resolved to null are ignored, so a missing edge just leaves the face
            // with fewer edges.
            if (refObject == null)
            {
                return;
            }

            if (name == "BuildLines")
            {
                // Each resolved edge is appended in turn, so the edges keep the order in which
                // references are resolved, and any edges already in the list stay there. The solid
                // is not rebuilt here.
                this.BuildLines.Add((BuildLine)refObject);
            }
            else if (name == "ExtentLine")
            {
                // The extent line is replaced outright, unlike the edges, which are appended.
                this.ExtentLine = (BuildLine)refObject;
            }
        }
    }
}
