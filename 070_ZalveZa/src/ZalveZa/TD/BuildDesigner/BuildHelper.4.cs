/*
 * Recomputes house geometry from formula values in a name-to-value dictionary, then rebuilds the
 * 3D entities that show it. ApplyLineFormulas places extent lines and mid-point support lines. It
 * sets Z from formulas, copies X/Y by index from the main-side lines, offsets X/Y by formulas,
 * then stretches each support line between main-side and extent line midpoints. BuildHouseTop
 * offsets ridge and main-side points from the top of the pillar line at the floor origin, and the
 * arc methods redraw curved lines through their endpoints. The surface, face and stile builders
 * clear their viewport layers or child items before adding solids again. DelegateCache holds the
 * filters and actions the queries use, each created on first use and then reused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using ZalveZa.TD.BuildDesigner.Hourse;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    /// <summary>
    /// 房屋制作帮助类
    /// </summary>
    public partial class BuildHelper
    {
        /// <summary>
        /// 解析线新的公式
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dictValue"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void ApplyLineFormulas(object page, Dictionary<string, string> dictValue) 
        {
            List<BuildLine> lstBuildLine = new List<BuildLine>();
            ((BuildPage)page).CollectionAllBuildLine((BuildItem)page, ref lstBuildLine);
            // Main-side lines are kept in collection order, because later steps pair them with
            // extent and mid-point lines by index.
            var lstMainSideLine = lstBuildLine.Where(BuildHelper.DelegateCache.LineMainSideFilter ?? (BuildHelper.DelegateCache.LineMainSideFilter = new Func<BuildLine, bool>(BuildHelper.DelegateCache.Instance.IsMainSideLine))).ToList();
            var lstMidPointLine = lstBuildLine.Where(BuildHelper.DelegateCache.LineMidPointFilter ?? (BuildHelper.DelegateCache.LineMidPointFilter = new Func<BuildLine, bool>(BuildHelper.DelegateCache.Instance.IsMidPointLine))).ToList();
            // From here on lstBuildLine holds only extent lines, so every loop below that uses it
            // changes extent lines only.
            lstBuildLine = lstBuildLine.Where(BuildHelper.DelegateCache.LineExtentFilter ?? (BuildHelper.DelegateCache.LineExtentFilter = new Func<BuildLine, bool>(BuildHelper.DelegateCache.Instance.IsExtentLine))).ToList();
            //搜集房屋的底座面线集合
            List<BuildHourse> lstBuildHouse = new List<BuildHourse>();
            ((BuildPage)page).CollectionAllBuildHouse((BuildItem)page, ref lstBuildHouse);
            // Each house sets its extend point location before any line formula is applied.
            lstBuildHouse.ForEach(BuildHelper.DelegateCache.ExtendPointAction ?? (BuildHelper.DelegateCache.ExtendPointAction = new Action<BuildHourse>(BuildHelper.DelegateCache.Instance.SetExtendPoint)));

            //解析线起始点和结束点的Z坐标
            foreach (BuildLine buildlineX in lstBuildLine)
            {
                // Z is set absolutely from its formula, unlike X and Y below, which are offsets.
                // Only points with a non-empty Z formula are changed; the others keep their Z.
                BuildPoint startBasePoint = buildlineX.StartBasePoint;
                BuildPoint endBasePoint = buildlineX.EndBasePoint;
                if (startBasePoint.PointZLocationFormula != "")
                {
                    double xValue;
                    BuildHelper.BuildParameters(startBasePoint.PointZLocationFormula, dictValue, out xValue);
                    startBasePoint.BasePoint3D.Z = xValue;
                }
                if (endBasePoint.PointZLocationFormula != "")
                {
                    double yValaue;
                    BuildHelper.BuildParameters(endBasePoint.PointZLocationFormula, dictValue, out yValaue);
                    endBasePoint.BasePoint3D.Z = yValaue;
                }
            }
            // Pairs the i-th extent line with the i-th main-side line. With 3 extent lines and 2
            // main-side lines, the third extent line keeps its own X/Y.
            int i = 0;
            foreach (BuildLine buildlineX in lstBuildLine)
            {
                // Only X and Y are copied, so the Z values set above stay as they are.
                if (i < lstMainSideLine.Count)
                {
                    BuildLine buildlineY = lstMainSideLine[i];
                    buildlineX.StartBasePoint.BasePoint3D.X = buildlineY.StartBasePoint.BasePoint3D.X;
                    buildlineX.StartBasePoint.BasePoint3D.Y = buildlineY.StartBasePoint.BasePoint3D.Y;
                    buildlineX.EndBasePoint.BasePoint3D.X = buildlineY.EndBasePoint.BasePoint3D.X;
                    buildlineX.EndBasePoint.BasePoint3D.Y = buildlineY.EndBasePoint.BasePoint3D.Y;
                }
                i++;
            }

            //解析线起始点和结束点的X，Y
            foreach (BuildLine buildlineX in lstBuildLine)
            {
                BuildPoint startBasePoint = buildlineX.StartBasePoint;
                BuildPoint endBasePoint = buildlineX.EndBasePoint;
                // X and Y are offsets from the position copied in the previous loop. If the copied
                // start X is 1000 and the X formula gives 200, the new X is 1200. The step runs
                // when either formula is non-empty, so both are evaluated even if only one is set.
                if (startBasePoint.PointXLocationFormula != "" || startBasePoint.PointYLocationFormula != "")
                {
                    double xValue;
                    BuildHelper.BuildParameters(startBasePoint.PointXLocationFormula, dictValue, out xValue);
                    xValue = startBasePoint.BasePoint3D.X + xValue;

                    double yValue;
                    BuildHelper.BuildParameters(startBasePoint.PointYLocationFormula, dictValue, out yValue);
                    yValue = startBasePoint.BasePoint3D.Y + yValue;

                    double zValue;
                    BuildHelper.BuildParameters(startBasePoint.PointZLocationFormula, dictValue, out zValue);

                    // Only X and Y are written here, so Z is left as the first loop set it.
                    startBasePoint.BasePoint3D.X = xValue;
                    startBasePoint.BasePoint3D.Y = yValue;
                }
                if (endBasePoint.PointXLocationFormula != "" || endBasePoint.PointYLocationFormula != "")
                {
                    double xValue;
                    BuildHelper.BuildParameters(endBasePoint.PointXLocationFormula, dictValue, out xValue);
                    xValue = endBasePoint.BasePoint3D.X + xValue;

                    double yValue;
                    BuildHelper.BuildParameters(endBasePoint.PointYLocationFormula, dictValue, out yValue);
                    yValue = endBasePoint.BasePoint3D.Y + yValue;

                    double zValue;
                    BuildHelper.BuildParameters(endBasePoint.PointZLocationFormula, dictValue, out zValue);

                    endBasePoint.BasePoint3D.X = xValue;
                    endBasePoint.BasePoint3D.Y = yValue;
                }
            }



            //解析支撑中柱线
            i = 0;
            // Each mid-point line uses the main-side and extent line with the same index. It is
            // handled only while both lists reach that index.
            foreach (BuildLine buildlineX in lstMidPointLine)
            {
                if (i < lstMainSideLine.Count && i < lstBuildLine.Count)
                {
                    // Contains is case-sensitive, and "L" is checked first, so a formula holding
                    // both letters takes this branch. The line starts at the main-side midpoint
                    // and ends at the extent midpoint's Y and Z, keeping the main-side X.
                    if (buildlineX.InputLengthFormula.Contains("L"))
                    {
                        buildlineX.StartBasePoint.BasePoint3D.X = lstMainSideLine[i].BaseLine.MidPoint.X;
                        buildlineX.StartBasePoint.BasePoint3D.Y = lstMainSideLine[i].BaseLine.MidPoint.Y;
                        buildlineX.StartBasePoint.BasePoint3D.Z = lstMainSideLine[i].BaseLine.MidPoint.Z;

                        buildlineX.EndBasePoint.BasePoint3D.X = lstMainSideLine[i].BaseLine.MidPoint.X;
                        buildlineX.EndBasePoint.BasePoint3D.Y = lstBuildLine[i].BaseLine.MidPoint.Y;
                        buildlineX.EndBasePoint.BasePoint3D.Z = lstBuildLine[i].BaseLine.MidPoint.Z;
                    }
                    else if (buildlineX.InputLengthFormula.Contains("W"))
                    {
                        // In the "W" case the end takes X and Z from the extent line midpoint and
                        // Y from the main-side midpoint, so the support runs along X rather than
                        // Y.
                        buildlineX.StartBasePoint.BasePoint3D.X = lstMainSideLine[i].BaseLine.MidPoint.X;
                        buildlineX.StartBasePoint.BasePoint3D.Y = lstMainSideLine[i].BaseLine.MidPoint.Y;
                        buildlineX.StartBasePoint.BasePoint3D.Z = lstMainSideLine[i].BaseLine.MidPoint.Z;

                        buildlineX.EndBasePoint.BasePoint3D.X = lstBuildLine[i].BaseLine.MidPoint.X;
                        buildlineX.EndBasePoint.BasePoint3D.Y = lstMainSideLine[i].BaseLine.MidPoint.Y;
                        buildlineX.EndBasePoint.BasePoint3D.Z = lstBuildLine[i].BaseLine.MidPoint.Z;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// 建房屋的顶面板
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dictValue"></param> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildHouseTop(BuildPage page, Dictionary<string, string> dictValue)
        {
            //找到起始于原点的主面（边柱）的终点
            Point3D startPoint = BuildHelper.GetFloorOriginalPoint(page);
            // Stays null when no pillar line starts at the floor origin, and then no top point is
            // moved.
            BuildPoint endPoint = null;
            List<BuildLine> lstBuildLine = new List<BuildLine>();
            page.CollectionAllBuildLine(page, ref lstBuildLine);
            foreach (BuildLine buildLineX in lstBuildLine)
            {
                // When several pillar lines start at the origin, the last one in collection order
                // supplies the end point.
                if (buildLineX.LineMode == enLineMode.PillarLine && buildLineX.BaseLine.StartPoint == startPoint)
                {
                    endPoint = buildLineX.EndBasePoint;
                }
            }

            //解析顶线的点
            if (endPoint != null)
            {
                // Ridge and main-side points are offset on all three axes from the pillar top. For
                // a pillar end at (0,0,3000) and a Z formula giving 500, the point's Z becomes
                // 3500.
                List<BuildPoint> lstBuildPoint = new List<BuildPoint>();
                page.CollectionAllBuildPoint(page, ref lstBuildPoint);
                foreach (BuildPoint buildPointX in lstBuildPoint)
                {
                    if (buildPointX.PointMode == enPointMode.RidgePoint || buildPointX.PointMode == enPointMode.MainSidePoint)
                    {
                        // Points whose three formulas are all empty keep their current position.
                        if (buildPointX.PointXLocationFormula != "" || buildPointX.PointYLocationFormula != "" || buildPointX.PointZLocationFormula != "")
                        {
                            double xValue;
                            BuildHelper.BuildParameters(buildPointX.PointXLocationFormula, dictValue, out xValue);
                            xValue = endPoint.BasePoint3D.X + xValue;

                            double yValue;
                            BuildHelper.BuildParameters(buildPointX.PointYLocationFormula, dictValue, out yValue);
                            yValue = endPoint.BasePoint3D.Y + yValue;

                            double zValue;
                            BuildHelper.BuildParameters(buildPointX.PointZLocationFormula, dictValue, out zValue);
                            zValue = endPoint.BasePoint3D.Z + zValue;

                            buildPointX.BasePoint3D.X = xValue;
                            buildPointX.BasePoint3D.Y = yValue;
                            buildPointX.BasePoint3D.Z = zValue;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 建房屋的顶面板弧
        /// </summary>
        /// <param name="page"></param>
        /// <param name="dictValue"></param> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildHouseArc(BuildPage page, Dictionary<string, string> dictValue)
        {
            //重新计算弧线的路径
            List<BuildLine> lstArcBuildLine = new List<BuildLine>();
            // Each arc line builds its curve again from its current data, so this should follow
            // any change to line endpoints.
            page.CollectionAllArcBuildLine(page, ref lstArcBuildLine);
            foreach (BuildLine buildLine in lstArcBuildLine)
            {
                buildLine.ApplyBaseArc();
            }
        }

        /// <summary>
        /// 根据房屋线的基线，重新设置其弧线
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ResetBuildLineArc(BuildLine buildLine)
        {
            #region 弧形

            // The straight base line is the chord of the arc; its endpoints become the arc's
            // endpoints.
            Line direction = buildLine.BaseLine;
            Point3D startPoint = direction.StartPoint;
            Point3D endPoint = direction.EndPoint;

            //单元体的中心线长度
            double buildLineLength = direction.Length();

            //弧形的原点，取低于起点和终点的圆心
            List<Point3D> lstPoint = GetCircleCenterPoint(startPoint, endPoint, buildLineLength);
            // GetCircleCenterPoint receives the chord length along with the endpoints. The first
            // candidate centre below both endpoints is kept, so the arc bows upward.
            Point3D originalPoint = null;
            foreach (Point3D pointX in lstPoint)
            {
                if (pointX.Z < startPoint.Z && pointX.Z < endPoint.Z)
                {
                    originalPoint = pointX;
                    break;
                }
            }

            // With no centre below both endpoints, the line keeps its current arc.
            if (originalPoint == null)
            {
                return;
            }

            //弧的中点
            Point3D middlePoint = new Line(originalPoint, direction.MidPoint).PointAt(buildLineLength);

            //变换后的弧形
            Arc newArc = new Arc(startPoint, middlePoint, endPoint, false);
            // The arc passes through the start, the point found along the line from the centre
            // through the chord midpoint, and the end.
            SetBaseArc(buildLine, newArc);
            #endregion
        }

        #region 创建房屋的路面及墙面

        /// <summary>
        /// 创建房屋的路面及墙面
        /// </summary>
        /// <param name="page"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildSurfaceSide(BuildPage page)
        {
            #region 创建房屋的底座独特面，主梓面，梢侧面
            // Every surface on the page is drawn, whatever its mode; only the layer depends on the
            // mode.
            List<BuildSurface> lstBaseSurface = new List<BuildSurface>();
            page.CollectionAllBuildSurface(page, ref lstBaseSurface);
            // Clears the side-face layer before adding entities again, so a repeated call does not
            // leave earlier side faces in the viewport.
            RemoveLayerIndexFromViewport(GetViewLayout(page), enTDLayerIndex.HouseSideFace);
            foreach (BuildSurface buildSurfaceX in lstBaseSurface)
            {
                // Top faces go to the top-face layer and every other mode to the side-face layer,
                // all in the same glass default color.
                enTDLayerIndex layerIndex = enTDLayerIndex.HouseSideFace;
                if (buildSurfaceX.SurfaceMode == enSurfaceMode.TopFace)
                {
                    layerIndex = enTDLayerIndex.HouseTopFace;
                }
                // The solid is built from the surface before its base entity is fetched and added
                // to the viewport.
                BuildSolidFromSurface(buildSurfaceX);
                AddEntityToList(GetViewportEntities(GetViewLayout(page)), GetBaseEntity(buildSurfaceX), (int)layerIndex, TD_HouseGlassDefaultColor);
            }
            #endregion

        }
        #endregion

        /// <summary>
        /// 在房屋的基线上创建单层板
        /// </summary>
        /// <param name="page"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildBaseLineFace(BuildPage page)
        {
            List<BuildLine> lstBuildLine = new List<BuildLine>();
            page.CollectionAllBuildLine(page, ref lstBuildLine);
            foreach (BuildLine buildLine in lstBuildLine)
            {
                #region 在各线上创建单层材质
                // Main-side, ridge, tip-side and extent lines each get a single-layer material
                // plane; the returned solid is not kept here.
                if (buildLine.LineMode == enLineMode.MainSideLine || buildLine.LineMode == enLineMode.RidgeLine || buildLine.LineMode == enLineMode.TipSideLine || buildLine.LineMode == enLineMode.ExtentLine)
                {
                    // An exception from one line is caught and ignored, so the remaining lines
                    // still get their planes.
                    try
                    {
                        Solid face = null;
                        BuildHelper.CreateMaterialPlane(buildLine, out face);
                    }
                    catch (Exception err)
                    { }
                }

                #region 创建房子的格子墙线
                else if (buildLine.LineMode == enLineMode.HorSplitLine || buildLine.LineMode == enLineMode.VerSplitLine)
                {
                    // Horizontal and vertical split lines, the grid lines of the wall, get the
                    // same plane, with the same catch and continue.
                    try
                    {
                        Solid face = null;
                        BuildHelper.CreateMaterialPlane(buildLine, out face);
                    }
                    catch (Exception err)
                    { }
                }
                #endregion
                #endregion

            }
        }


        /// <summary>
        /// 创建房屋的顶部的框架模型
        /// </summary>
        /// <param name="page"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildHouseTopStile(BuildPage page)
        {
            #region 构造房屋顶部中缝
            // Split base lines and points are removed from the viewport before stiles are rebuilt,
            // so old grid markers do not stay.
            RemoveLayerIndexFromViewport(GetViewLayout(page), enTDLayerIndex.HouseHorSplitBaseLine);
            RemoveLayerIndexFromViewport(GetViewLayout(page), enTDLayerIndex.HouseVerSplitBaseLine);
            RemoveLayerIndexFromViewport(GetViewLayout(page), enTDLayerIndex.HouseSplitBasePoint);

            List<BuildSurface> lstBuildSurface = new List<BuildSurface>();
            page.CollectionAllBuildSurface(page, ref lstBuildSurface);
            // True when at least one surface is in extent-face mode. That one result then decides
            // which surfaces the loop below handles.
            bool existExtentFace = lstBuildSurface.Count(BuildHelper.DelegateCache.SurfaceExtentFilter ?? (BuildHelper.DelegateCache.SurfaceExtentFilter = new Func<BuildSurface, bool>(BuildHelper.DelegateCache.Instance.IsExtentFace))) > 0;

            foreach (BuildSurface buildSurfaceX in lstBuildSurface)
            {
                //存在延伸面时只处理延伸面，否则只处理顶面
                if (existExtentFace)
                {
                    if (buildSurfaceX.SurfaceMode != enSurfaceMode.ExtentFace)
                    {
                        continue;
                    }
                }
                else if (buildSurfaceX.SurfaceMode != enSurfaceMode.TopFace)
                {
                    continue;
                }

                // The surface's child items are cleared first, so stiles built by earlier calls
                // are replaced rather than added to.
                ClearBuildItemList(GetChildItems(buildSurfaceX));

                // Houses of type Hourse1004 and Hourse1010 take a separate rebuild path and skip
                // the line choice below.
                if (buildSurfaceX.ParentItem is Hourse.Hourse1004 || buildSurfaceX.ParentItem is Hourse.Hourse1010)
                {
                    ReBuildTopSurfaceStileType4(page, buildSurfaceX);
                    continue;
                }

                // The first two lines of the surface are the default horizontal and vertical
                // bases. The surface must hold at least two lines, and the parent house's
                // ChooseLine may swap them through the ref parameters.
                BuildLine horBaseLine = buildSurfaceX.BuildLines[0];
                BuildLine verBaseLine = buildSurfaceX.BuildLines[1];

                (buildSurfaceX.ParentItem as BuildHourse).ChooseLine(buildSurfaceX, ref horBaseLine, ref verBaseLine);

                // The stile frame is built from the chosen pair of base lines on this surface.
                ReBuildTopSurfaceStile2(page, horBaseLine, verBaseLine, buildSurfaceX);
            }
            #endregion

        }
    
        /// <summary>
        /// The filters and actions the queries above cache (lost piece, written from its uses).
        /// </summary>
        internal sealed class DelegateCache
        {
            /// <summary>
            /// The one instance whose methods back the cached filter and action delegates.
            /// </summary>
            internal static readonly DelegateCache Instance = new DelegateCache();
            /// <summary>
            /// The delegate fields are null until first use. Each caller then creates one through
            /// ??= style assignment and stores it for reuse by later calls.
            /// </summary>
            internal static Func<BuildLine, bool> LineMainSideFilter;
            internal static Func<BuildLine, bool> LineMidPointFilter;
            internal static Func<BuildLine, bool> LineExtentFilter;
            internal static Func<BuildSurface, bool> SurfaceExtentFilter;
            internal static Action<BuildHourse> ExtendPointAction;

            internal bool IsMainSideLine(BuildLine line) => line.LineMode == enLineMode.MainSideLine;
            internal bool IsMidPointLine(BuildLine line) => line.LineMode == enLineMode.MidPointLine;
            internal bool IsExtentLine(BuildLine line) => line.LineMode == enLineMode.ExtentLine;
            internal bool IsExtentFace(BuildSurface surface) => surface.SurfaceMode == enSurfaceMode.ExtentFace;
            /// <summary>
            /// Wraps SetExtendPointLocation so List.ForEach can call it on each house.
            /// </summary>
            internal void SetExtendPoint(BuildHourse house) => house.SetExtendPointLocation();
        }
    }
}
