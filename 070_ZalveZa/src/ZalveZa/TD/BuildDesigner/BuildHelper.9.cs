/*
 * Builds Eyeshot solids for a build page's lines, using profile curves and reference points taken
 * from a DxfInfo supplied by the page's BuildDxfHelper. SetPageBuiildLineMaterialMore fits the
 * first profile to each water-channel line, miters and lengthens it at corners shared with linked
 * water-channel lines, then extrudes it and stores the solids on the line. GetArcMaterial sweeps a
 * profile along an arc line instead, and GetTipSideLineCutBox fits a box to a tip side line. The
 * remaining helpers build a plane from a surface's first three distinct endpoints, and test
 * whether a point lies on a segment or on a ray.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Runtime.CompilerServices;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildHelper
    {
        //////说明：设置多建模型的材质
        #region 设置多建模型的材质
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetPageBuiildLineMaterialMore(BuildPage page)
        {
            List<DxfInfo> disArray;
            DxfInfo disNewDxfInfo;
            List<BuildLine> buildLineArray;
            List<BuildLine> extBuildLineList;
            int num;
            int num2;
            BuildLine buildLine;
            List<Entity> list;
            BuildLine buildLine2;
            BuildLine buildLine3;
            Point3D point3D;
            Point3D basePoint;
            Point3D point2;
            Point3D point3D2;
            Point3D point3D3;
            Point3D point3D4;
            Align3D from;
            Line line;
            double width;
            double angle;
            List<Transformation> list2;
            List<Vector3D> list3;
            List<Plane> list4;
            Point3D pStartPoint;
            Point3D pEndPoint;
            Point3D point3D5;
            Point3D point3D6;
            Point3D point3D7;
            Point3D point3D9;
            Point3D point3D10;

            // Only the first DxfInfo returned for the arguments (2, 7) is used as the profile for
            // every line; an empty result leaves all lines untouched.
            disArray = ((BuildDxfHelper)page.PageBuildDxfHelper).GetDxfInfoList(2, 7);
            if (disArray.Count <= 0)
            {
                return;
            }

            disNewDxfInfo = disArray[0];
            // When any extent lines exist they replace the main side lines entirely, and the
            // neighbour search below looks only within this chosen list.
            buildLineArray = page.GetAllBuildLine(enLineMode.MainSideLine);
            extBuildLineList = page.GetAllBuildLine(enLineMode.ExtentLine);
            if (extBuildLineList.Count > 0)
            {
                buildLineArray = extBuildLineList;
            }

            num2 = buildLineArray.Count;
            for (num = 0; num < num2; num++)
            {
                buildLine = buildLineArray[num];
                list = new List<Entity>();
                // Lines rejected by IsWaterChannel are given an empty entity list for the water
                // channel material type.
                if (!IsWaterChannel(buildLine))
                {
                    buildLine.SetMoreMaterialEntity(enBuildMaterialType.WaterChannelMaterial, list);
                    continue;
                }

                // buildLine2 is later matched against this line's start base point and buildLine3
                // against its end base point, so they act as the start and end neighbours; either
                // may be null.
                GetLinkMainLine(buildLine, buildLineArray, out buildLine2, out buildLine3);
                // Material info and id are set before the null corner check below, so a skipped
                // line still receives them but gets no new entities.
                SetMaterialDxfInfo(buildLine, disNewDxfInfo);
                SetMaterialId(buildLine, GetDxfMaterialId(disNewDxfInfo));

                point3D = disNewDxfInfo.BasePoint1;
                basePoint = (Point3D)GetPointBasePoint3D(GetLineStartBasePoint(buildLine));
                point2 = disNewDxfInfo.BasePoint2;
                point3D2 = buildLine.StartTopLeft;
                point3D3 = new Point3D(point3D.X, point3D.Y, point3D.Z + 10.0);
                // When the left face is outside and the right face is inside, the right top corner
                // is used, and the auxiliary point moves from 10 above BasePoint1 to 10 below it
                // (10 - 20 = -10).
                if (buildLine.LeftFaceSide == enFaceSide.OutSide &&
                    buildLine.RightFaceSide == enFaceSide.InSide)
                {
                    point3D2 = buildLine.StartTopRight;
                    point3D3.Z -= 20.0;
                }

                point3D4 = (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(buildLine));
                if (point3D2 == null)
                {
                    continue;
                }

                // The transformation list holds only this alignment; the corner offsets are kept
                // as separate vectors and applied after it.
                from = new Align3D(point3D, basePoint, point2, point3D2, point3D3, point3D4);
                line = buildLine.BaseLine;
                // The base line length becomes the extrusion depth and recorded actual length,
                // growing by the in or out width at each mitered corner.
                width = line.Length();
                list2 = new List<Transformation>();
                list3 = new List<Vector3D>();
                list4 = new List<Plane>();
                list2.Add(from);

                // The start corner is handled only for a non-oblique line whose start neighbour is
                // also a water channel; any exception leaves that corner without a cut plane or
                // offset.
                if (!IsOblique(buildLine) && buildLine2 != null && IsWaterChannel(buildLine2))
                {
                    try
                    {
                        angle = GetFloorLinesAngle(buildLine2, buildLine);
                        pStartPoint = line.StartPoint.Clone() as Point3D;
                        pEndPoint = line.EndPoint.Clone() as Point3D;
                        point3D5 = new Point3D(pStartPoint.X, pStartPoint.Y, pStartPoint.Z - 10.0);
                        point3D6 = null;
                        point3D7 = null;
                        // point3D7 is the neighbour's far end, whichever endpoint is not shared
                        // with this line's start; if neither endpoint matches, nothing is added
                        // for this corner.
                        if (GetLineStartBasePoint(buildLine) == GetLineStartBasePoint(buildLine2))
                        {
                            point3D7 = (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(buildLine2));
                        }
                        else if (GetLineStartBasePoint(buildLine) == GetLineEndBasePoint(buildLine2))
                        {
                            point3D7 = (Point3D)GetPointBasePoint3D(GetLineStartBasePoint(buildLine2));
                        }

                        if (point3D7 != null)
                        {
                            Line line2 = new Line(pStartPoint, point3D7);
                            Line line3 = new Line(pStartPoint, pEndPoint);
                            // Points 10 units along each edge leaving the shared corner are
                            // equidistant from it, so their midpoint lies on the corner's
                            // bisector. Together with the corner and point3D5, which is 10 below
                            // it, this gives a vertical miter plane.
                            point3D6 = (Point3D)GetLineMidPoint(new Line(
                                (Point3D)GetLinePointAtDistance(line2, 10.0),
                                (Point3D)GetLinePointAtDistance(line3, 10.0)));
                            // Above 180 degrees and between 0 and 180 the plane points are passed
                            // in opposite order, reversing the plane's normal. An angle of 0 or
                            // below adds nothing.
                            if (angle > 180.0)
                            {
                                if (!IsOblique(buildLine2))
                                {
                                    list4.Add(new Plane(pStartPoint, point3D5, point3D6));
                                }

                                if (GetInWidth(disNewDxfInfo) != 0.0)
                                {
                                    // The solid is shifted back past the start by the in width,
                                    // and the depth grows by the same amount. For example, a 3000
                                    // long line with an in width of 120 gives a depth of 3120 that
                                    // starts 120 before the line start.
                                    point3D9 = (Point3D)GetLinePointAtDistance(line, -GetInWidth(disNewDxfInfo));
                                    list3.Add(new Vector3D(pStartPoint, point3D9));
                                    width += GetInWidth(disNewDxfInfo);
                                }
                            }
                            else if (angle > 0.0)
                            {
                                if (!IsOblique(buildLine2))
                                {
                                    list4.Add(new Plane(pStartPoint, point3D6, point3D5));
                                }

                                if (GetOutWidth(disNewDxfInfo) != 0.0)
                                {
                                    point3D10 = (Point3D)GetLinePointAtDistance(line, -GetOutWidth(disNewDxfInfo));
                                    list3.Add(new Vector3D(pStartPoint, point3D10));
                                    width += GetOutWidth(disNewDxfInfo);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // The end corner mirrors the start handling but only lengthens the depth, without
                // a shift, so the extra length extends past the line end.
                if (!IsOblique(buildLine) && buildLine3 != null && IsWaterChannel(buildLine3))
                {
                    try
                    {
                        angle = GetFloorLinesAngle(buildLine, buildLine3);
                        pStartPoint = line.StartPoint.Clone() as Point3D;
                        pEndPoint = line.EndPoint.Clone() as Point3D;
                        point3D5 = new Point3D(pEndPoint.X, pEndPoint.Y, pEndPoint.Z - 10.0);
                        point3D6 = null;
                        point3D7 = null;
                        if (GetLineEndBasePoint(buildLine) == GetLineStartBasePoint(buildLine3))
                        {
                            point3D7 = (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(buildLine3));
                        }
                        else if (GetLineEndBasePoint(buildLine) == GetLineEndBasePoint(buildLine3))
                        {
                            point3D7 = (Point3D)GetPointBasePoint3D(GetLineStartBasePoint(buildLine3));
                        }

                        if (point3D7 != null)
                        {
                            Line line2 = new Line(pEndPoint, pStartPoint);
                            Line line3 = new Line(pEndPoint, point3D7);
                            point3D6 = (Point3D)GetLineMidPoint(new Line(
                                (Point3D)GetLinePointAtDistance(line2, 10.0),
                                (Point3D)GetLinePointAtDistance(line3, 10.0)));
                            if (angle > 180.0)
                            {
                                if (!IsOblique(buildLine3))
                                {
                                    // The plane points are in the opposite order from the start
                                    // corner's matching case, because the edges here are measured
                                    // from the end point.
                                    list4.Add(new Plane(pEndPoint, point3D6, point3D5));
                                }

                                if (GetInWidth(disNewDxfInfo) != 0.0)
                                {
                                    width += GetInWidth(disNewDxfInfo);
                                }
                            }
                            else if (angle > 0.0)
                            {
                                if (!IsOblique(buildLine3))
                                {
                                    list4.Add(new Plane(pEndPoint, point3D5, point3D6));
                                }

                                if (GetOutWidth(disNewDxfInfo) != 0.0)
                                {
                                    width += GetOutWidth(disNewDxfInfo);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // The recorded length includes the widths added at both corners.
                SetActualLength(buildLine, width);

                // Each profile curve is cloned, so the DxfInfo's curves are never moved. The order
                // is align, then shift, then cut, because the shift vectors and cut planes are
                // built in world coordinates at the line's corners. A curve that fails is skipped.
                foreach (CompositeCurve curve in disNewDxfInfo.LstCurves)
                {
                    CompositeCurve current = CloneEntity(curve) as CompositeCurve;
                    try
                    {
                        Solid solid = (Solid)ExtrudeCompositeCurve(current, 0, 0, width, 0.01,
                            0.01, false);
                        ApplySolidMaterial(solid, enTDMaterial.HouseMaterial.ToString(),
                            (devDept.Eyeshot.textureMappingType)1, 0.4, 0.4);
                        ModelHelper.TransformEntity(solid, list2);
                        ModelHelper.TranslateEntityByVectors(solid, list3);
                        ModelHelper.CutEntityByPlanes(solid, list4);
                        list.Add(solid);
                    }
                    catch
                    {
                    }
                }

                // The DxfInfo and the solids built from it are stored on the line together.
                SetMoreMaterialDxfInfo2(buildLine, enBuildMaterialType.WaterChannelMaterial, disNewDxfInfo);
                buildLine.SetMoreMaterialEntity(enBuildMaterialType.WaterChannelMaterial, list);
            }
        }
        #endregion

        #region 创建跨次梁转角圆弧材质
        /// <summary>
        /// Returns an empty list for a line that is not an arc or has no BaseArc. Otherwise the
        /// cloned profile curves are aligned to the arc's start and swept along a one-segment
        /// composite curve built from the arc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Solid> GetArcMaterial(BuildLine buildLine, DxfInfo dxfInfo)
        {
            if (!buildLine.IsArc || buildLine.BaseArc == null)
            {
                return new List<Solid>();
            }

            Line newBaseLine = buildLine.BaseLine;
            List<CompositeCurve> lstCurvesClone = dxfInfo.LstCurvesClone;
            List<ICurve> list = new List<ICurve>();
            Arc baseArc = buildLine.BaseArc;
            list.Add(baseArc);
            Point3D basePoint = dxfInfo.BasePoint1;
            Point3D startPoint = newBaseLine.StartPoint;
            Point3D basePoint2 = dxfInfo.BasePoint2;
            Point3D startTopLeft = buildLine.StartTopLeft;
            // Unlike the straight case, the auxiliary point is offset 10 in Y, and the
            // flipped-face case still lowers it 20 in Z.
            Point3D point3D = new Point3D(basePoint.X, basePoint.Y - 10.0, basePoint.Z);
            if (buildLine.LeftFaceSide == enFaceSide.OutSide &&
                buildLine.RightFaceSide == enFaceSide.InSide)
            {
                startTopLeft = buildLine.StartTopRight;
                point3D.Z -= 20.0;
            }

            Point3D center = baseArc.Center;
            if (startTopLeft == null)
            {
                return new List<Solid>();
            }
            // The top corner is cloned before its Z is set to the base start's Z, so the line's
            // own corner point is not altered.
            if (startTopLeft.Z != startPoint.Z)
            {
                startTopLeft = (Point3D)startTopLeft.Clone();
                startTopLeft.Z = startPoint.Z;
            }

            // The arc centre is the third target point, which orients the profile relative to the
            // arc's curvature.
            Align3D to = new Align3D(basePoint, startPoint, basePoint2, startTopLeft, point3D, center);
            ModelHelper.MoveCurve(lstCurvesClone, to);
            CompositeCurve compositeCurve = new CompositeCurve(list);
            return ModelHelper.SweepCompositeCurves(lstCurvesClone, compositeCurve,
                enTDMaterial.HouseMaterial.ToString(), 0, 0.4, 0.4);
        }
        #endregion

        #region 得到供料建面的平面
        /// <summary>
        /// Returns null for a null surface or for fewer than three distinct base-line endpoints.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Plane GetBuildSurfacePlane(BuildSurface buildSurface)
        {
            if (buildSurface == null)
            {
                return null;
            }
            List<Point3D> list = new List<Point3D>();
            foreach (BuildLine buildLine in buildSurface.BuildLines)
            {
                if (!list.Contains(buildLine.BaseLine.StartPoint))
                {
                    list.Add(buildLine.BaseLine.StartPoint);
                }
                if (!list.Contains(buildLine.BaseLine.EndPoint))
                {
                    list.Add(buildLine.BaseLine.EndPoint);
                }
                // Checked after each line, so one line may push the count from 2 to 4; only the
                // first three points collected define the plane.
                if (list.Count > 2)
                {
                    break;
                }
            }
            if (list.Count <= 2)
            {
                return null;
            }
            return new Plane(list[0], list[1], list[2]);
        }

        #endregion

        #region 判断点是否在线上

        //判断点是否在线段上（含两个端点）
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PointIsOnLineInside(Point3D point, Line line)
        {
            double length;
            double distance;
            length = line.Length();
            distance = DistanceBetweenPoint3Ds(line.StartPoint, point);
            if (distance == 0.0)
            {
                return true;
            }
            if (!(distance <= length))
            {
                return false;
            }
            // The point at the same distance along the line is compared with the given point after
            // rounding to 4 decimals. For the line (0,0,0)-(10,0,0), the point (6,0,0) maps to
            // itself and is accepted. The point (3,4,0) has distance 5 and maps to (5,0,0), about
            // 4.47 away, so it is rejected. A point behind the start maps forward and also fails.
            return RoundTo4Decimals(DistanceBetweenPoint3Ds(GetLinePointAtDistance(line, distance), point)) == 0.0;
        }

        //判断点是否在从起点出发的线方向上（含起点）
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool PointIsOnLine(Point3D point, Line line)
        {
            double distance;
            Point3D point2;
            distance = DistanceBetweenPoint3Ds(line.StartPoint, point);
            if (distance == 0.0)
            {
                return true;
            }
            point2 = (Point3D)GetLinePointAtDistance(line, distance);
            return RoundTo4Decimals(DistanceBetweenPoint3Ds(point2, point)) == 0.0;
        }
        #endregion

        #region 得到建模时线槽底部cutbox
        /// <summary>
        /// Returns null for a null line, a line that is not a tip side line, an empty DxfInfo list
        /// for (3, 3), or a missing StartTopLeft.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Solid GetTipSideLineCutBox(BuildPage page, BuildLine buildLine)
        {
            List<DxfInfo> baseList;
            double num;
            double num2;
            double num3;
            Point3D point3D;
            Point3D basePoint;
            Point3D point2;
            Point3D point3D2;
            Point3D point3D3;
            Point3D point3D4;
            if (buildLine == null)
            {
                return null;
            }
            if (buildLine.LineMode != enLineMode.TipSideLine)
            {
                return null;
            }

            baseList = ((BuildDxfHelper)page.PageBuildDxfHelper).GetDxfInfoList(3, 3);
            if (baseList.Count == 0)
            {
                return null;
            }

            DxfInfo newBaseDxfInfo = baseList[0];
            num = GetDxfWidth(newBaseDxfInfo);
            num2 = GetDxfHeight(newBaseDxfInfo);
            num3 = buildLine.BaseLine.Length();
            // With a DXF width of 200, a height of 50 and a line length of 1000, the reference
            // points are (100,50,1000), (0,50,1000) and (100,50,0). They are mapped to the line
            // start, its top left corner and the line end.
            point3D = new Point3D(num / 2.0, num2, num3);
            basePoint = buildLine.BaseLine.StartPoint;
            point2 = new Point3D(0.0, num2, num3);
            point3D3 = buildLine.StartTopLeft;
            point3D4 = new Point3D(num / 2.0, num2, 0.0);
            point3D2 = buildLine.BaseLine.EndPoint;
            if (point3D3 == null)
            {
                return null;
            }

            // The box is twice the DXF height tall, with the reference points at mid height.
            Solid solid = (Solid)CreateBoxSolid(num, num2 * 2.0, num3);
            Align3D to = new Align3D(point3D, basePoint, point2, point3D3, point3D4, point3D2);
            TransformEntity(solid, to);
            return solid;
        }
        #endregion
    }
}
