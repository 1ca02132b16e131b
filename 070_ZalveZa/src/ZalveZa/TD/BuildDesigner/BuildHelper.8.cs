/*
 * Builds the 3D material solids for every build line on a page, then adds water-channel entities
 * to the page's viewport. For each line that has no solids yet, a profile (DxfInfo) is chosen by
 * line mode and its dimensions are copied onto the line. The line's solids then either come from
 * an arc body or from extruding the profile curves along a straight line. In the straight case the
 * code collects alignment transforms, translation vectors, cutting planes and cut solids from
 * neighbouring lines, and applies them in that order before subtracting. The results replace the
 * line's formal material entities, and SetPageLineMaterialMore then runs for the whole page.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ZalveZa.BuildDesigner.Utils;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    /// <summary>
    /// Class BuildHelp.
    /// </summary>
    public partial class BuildHelper
    {
        /// <summary>
        /// Sets the page build line material.
        /// </summary>
        /// <param name="page">The page.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetPageBuiildLineMaterial(BuildPage page)
        {
            #region //设置材料
            // lstLine is only filled after the per-line loop, for the water-channel pass.
            List<BuildLine> lstLine, lstAllLines = page.GetAllBuildLine();
            //设置单线的材料和材料参数
            
            foreach (BuildLine item in lstAllLines)
            {
                // Lines that already hold solids are left untouched, so a line is rebuilt only
                // after its formal entity collection has been emptied; a null collection counts as
                // empty.
                if (GetMaterialFormalEntity(item) != null && GetEntityCount(GetMaterialFormalEntity(item)) != 0)
                {
                    continue;
                }
                
                //设置材料
                enBuildMaterialType materialType = enBuildMaterialType.None;
                // Maps the line mode to a profile category. ExtentLine shares MainSideMaterial,
                // and any unlisted mode keeps None and is still looked up with that value.
                switch (GetLineMode(item))
                {
                    // Pillar lines get no material here; continue inside the switch moves on to
                    // the next line.
                    case enLineMode.PillarLine:
                        continue;
                    case enLineMode.MainSideLine:
                    case enLineMode.ExtentLine:
                        materialType = enBuildMaterialType.MainSideMaterial;
                        break;
                    case enLineMode.TipSideLine:
                        materialType = enBuildMaterialType.TipSideMaterial;
                        break;
                    case enLineMode.RidgeLine:
                        materialType = enBuildMaterialType.RidgeMaterial;
                        break;
                    case enLineMode.VerSplitLine:
                        materialType = enBuildMaterialType.VerSplitMaterial;
                        break;
                    case enLineMode.HorSplitLine:
                        materialType = enBuildMaterialType.HorSplitMaterial;
                        break;
                    default:
                        break;
                }
                // Extent lines are looked up under the main-side mode, so they use the same
                // profiles as main-side lines.
                enLineMode lm = GetLineMode(item);

                if (lm == enLineMode.ExtentLine)
                    lm = enLineMode.MainSideLine;

                List<DxfInfo> dxfInfos = ((BuildDxfHelper)GetPageDxfHelper(page)).GetDxfInfoList((int)lm, (int)materialType);
                // With no profile for this mode and material, the line is skipped and its existing
                // entities stay as they are; otherwise only the first matching profile is used.
                if (dxfInfos.Count <= 0) continue;
                DxfInfo dxfInfo = dxfInfos[0];
                // The profile and its dimensions are stored on the line before its geometry is
                // built. The neighbour adjustments below read GetMaterialDxfInfo of adjacent
                // lines, which this loop sets as it reaches each line, so those adjustments can
                // depend on the order of lstAllLines.
                SetMaterialDxfInfo(item, dxfInfo);
                SetMaterialId(item, GetDxfMaterialId(dxfInfo));
                SetActualOutWidth(item, GetOutWidth(dxfInfo));
                SetActualInWidth(item, GetInWidth(dxfInfo));
                SetActualTopHeight(item, GetTopHeight(dxfInfo));
                SetActualBottomHeight(item, GetBottomHeight(dxfInfo));
                SetDxfBodyHeight(item, GetBodyHeight(dxfInfo));
                SetDxfBodyWidth(item, GetBodyWidth(dxfInfo));

                List<Solid> lstSolids;

                #region  设置分割线
                // Arc lines get their bodies from GetArcMaterial and skip all of the straight-line
                // trimming below.
                if (IsArcLine(item))
                {
                    //生成弯曲造型
                    lstSolids = GetArcMaterial(item, dxfInfo);
                }
                else
                {
                    // In the straight case the profile is extruded along the base line, so the
                    // cast expects a non-arc line's base entity to be a Line.
                    Line fl = (Line)GetBaseLine(item);
                    // pFS starts 10 above the profile's first base point and pFE is the line's
                    // start top-left corner. Together with the profile's second base point and the
                    // line's start and end, these define the alignment below.
                    Point3D pf = fl.StartPoint, pff = fl.EndPoint, pln = (Point3D)GetBasePoint1(dxfInfo), pfs = pf, pl = (Point3D)GetBasePoint2(dxfInfo), pFS = new Point3D(pln.X, pln.Y, pln.Z + 10), pFE = (Point3D)GetStartTopLeft(item);

                    // When the left face side's value is zero and the right face is InSide, the
                    // top-right corner is used instead, and pFS drops by 20, from 10 above pln to
                    // 10 below it, so the reference point moves to the other side of the profile.
                    if ((int)GetLeftFaceSide(item) == 0 && GetRightFaceSide(item) == enFaceSide.InSide)
                    {
                        pFE = (Point3D)GetStartTopRight(item);
                        pFS.Z -= 20;
                    }

                    // A line without that corner point cannot be aligned and is skipped.
                    if (ArePoint3DsEqual(pFE, null))
                        continue;
                    // The corner is cloned before its Z is set to the start point's height, so the
                    // point object returned for the line is not altered.
                    if (pFE.Z != pfs.Z)
                    {
                        pFE = (Point3D)pFE.Clone();
                        pFE.Z = pfs.Z;
                    }
                    //获取转换矩阵
                    Align3D matrix = new Align3D(pln, pfs, pl, pFE, pFS, pff);
                    // The extrusion depth starts at the line length. Corner joins lengthen it, and
                    // the thickness of adjoining lines shortens it.
                    double depth = GetLineLength(fl);
                    List<Transformation> lstMatrix = new List<Transformation>();
                    List<Vector3D> lstVex = new List<Vector3D>();
                    List<Plane> lstPlane = new List<Plane>();
                    List<Solid> lstEntity = new List<Solid>();
                    // This alignment is the first transform applied to each extruded body, before
                    // any added by the HorSplitLine branch.
                    lstMatrix.Add(matrix);
                    // Ridge, main-side and extent lines get mitre cuts where they meet non-oblique
                    // main lines, unless the line itself is oblique.
                    if (GetLineMode(item) == enLineMode.RidgeLine || GetLineMode(item) == enLineMode.MainSideLine || GetLineMode(item) == enLineMode.ExtentLine)
                    {
                        #region  设置端头线
                        if (!IsOblique(item))
                        {
                            BuildLine nextMainLine, prevMainLine;
                            GetLinkMainLine(page, item, out nextMainLine, out prevMainLine);
                            if (nextMainLine != null && !IsOblique(nextMainLine))
                            {
                                //连接主线切换点
                                Point3D pointUnion = (Point3D)GetPointBasePoint3D(GetLineStartBasePoint(nextMainLine));
                                // nextMainLine joins at this line's start, so pointUnion becomes
                                // its far endpoint, the one that is not this line's start.
                                if (ArePoint3DsEqual(pointUnion, fl.StartPoint))
                                {
                                    //起点相同
                                    pointUnion = (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(nextMainLine));
                                }
                                //获取造型角度
                                double angle;

                                // A failure in the angle or geometry calls is swallowed, and this
                                // end is then left uncut and unextended.
                                try
                                {
                                    //计算两条线角度
                                    angle = GetFloorLinesAngle(nextMainLine, item);
                                    Point3D pfss = fl.StartPoint.Clone() as Point3D;
                                    Point3D rt = new Point3D(pfss.X, pfss.Y, pfss.Z - 10);
                                    Vector3D vv = new Vector3D(pfss.Clone() as Point3D, pointUnion.Clone() as Point3D);
                                    // Both direction vectors are set to length 10, so their sum
                                    // points along the bisector of the corner; for a 90° corner
                                    // the sum is about 14.14 long and at 45° to each line.
                                    SetVector3DLength(vv, 10);
                                    Vector3D nn = new Vector3D(pfss.Clone() as Point3D, fl.EndPoint.Clone() as Point3D);
                                    SetVector3DLength(nn, 10);

                                    Vector3D vectorPoint = (Vector3D)AddVectors(vv, nn);
                                    Point kk = new Point(pfss.Clone() as Point3D);
                                    TranslateEntity(kk, vectorPoint);
                                    Point3D ss = (Point3D)GetStartPoint(kk);
                                    // The cutting plane passes through the corner, the bisector
                                    // point and a point 10 below the corner. Swapping the last two
                                    // points for angles over 180 reverses the plane's normal.
                                    if (angle <= 180)
                                    {
                                        lstPlane.Add(new Plane(pfss, ss, rt));
                                        double outWidth = GetOutWidth(dxfInfo);
                                        if (outWidth != 0)
                                        {
                                            // The body is shifted toward the point at distance
                                            // -outWidth on the line and lengthened by the same
                                            // amount; for example, length 1000 with out width 20
                                            // gives depth 1020.
                                            Point3D pointOut = (Point3D)GetLinePointAtDistance(fl, -outWidth);
                                            lstVex.Add(new Vector3D(pfss, pointOut));
                                            depth = depth + outWidth;
                                        }
                                    }
                                    else
                                    {
                                        lstPlane.Add(new Plane(pfss, rt, ss));
                                        // Reflex corners use the inner width instead of the outer
                                        // one.
                                        double inWidth = GetInWidth(dxfInfo);
                                        if (inWidth != 0)
                                        {
                                            Point3D pointIn = (Point3D)GetLinePointAtDistance(fl, -inWidth);
                                            lstVex.Add(new Vector3D(pfss, pointIn));
                                            depth = depth + inWidth;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }

                            // At the end joint only the depth grows, because the extrusion already
                            // starts at the line's start and needs no translation.
                            if (prevMainLine != null && !IsOblique(prevMainLine))
                            {
                                //连接主线切换点
                                Point3D pointUnion = (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(prevMainLine));
                                // pointUnion becomes prevMainLine's endpoint that is not this
                                // line's end.
                                if (ArePoint3DsEqual(pointUnion, fl.EndPoint))
                                {
                                    pointUnion = (Point3D)GetPointBasePoint3D(GetLineStartBasePoint(prevMainLine));
                                }
                                //获取造型角度
                                double angle;
                                try
                                {
                                    angle = GetFloorLinesAngle(item, prevMainLine);
                                    Point3D pFF = fl.EndPoint.Clone() as Point3D;
                                    Point3D rt = new Point3D(pFF.X, pFF.Y, pFF.Z - 10);
                                    Vector3D vv = new Vector3D(pFF.Clone() as Point3D, fl.StartPoint.Clone() as Point3D);
                                    SetVector3DLength(vv, 10);
                                    Vector3D nn = new Vector3D(pFF.Clone() as Point3D, pointUnion.Clone() as Point3D);
                                    SetVector3DLength(nn, 10);
                                    Vector3D vectorPoint = (Vector3D)AddVectors(vv, nn);
                                    Point kk = new Point(pFF.Clone() as Point3D);
                                    TranslateEntity(kk, vectorPoint);
                                    Point3D ss = (Point3D)GetStartPoint(kk);

                                    // For each angle range, the plane point order is swapped
                                    // compared with the start joint.
                                    if (angle <= 180)
                                    {
                                        lstPlane.Add(new Plane(pFF, rt, ss));
                                        depth = depth + GetOutWidth(dxfInfo);
                                    }
                                    else
                                    {
                                        lstPlane.Add(new Plane(pFF, ss, rt));
                                        depth = depth + GetInWidth(dxfInfo);
                                    }

                                }
                                catch
                                {
                                }
                            }
                        }

                        #endregion
                    }
                    else if (GetLineMode(item) == enLineMode.HorSplitLine)
                    {
                        // A horizontal split line whose start link is an arc gets a second
                        // alignment, built from its endpoints, a point 10 below the start, and the
                        // arc's centre; it is applied after the main alignment.
                        if (GetStartLinkLine(item) != null && GetEndLinkLine(item) != null && IsArcLine(GetStartLinkLine(item)) && GetBaseArc(GetStartLinkLine(item)) != null)
                        {
                            #region 上
                            Point3D uu = (Point3D)GetCircleCenter(GetBaseArc(GetStartLinkLine(item)));
                            Point3D pp = new Point3D(pf.X, pf.Y, pf.Z - 10);
                            lstMatrix.Add(new Align3D(pf, pf, pff, pff, pp, uu));
                            #endregion

                        }
                        else
                        {
                            #region 上
                            //普通
                            BuildSurface surface = (BuildSurface)FindSurface(page, item, enSurfaceMode.TopFace);
                            if (surface != null)
                            {
                                //p   to   line   垂足
                                Point3D l1 = (Point3D)ReflectPlanePoint(GetSurfacePlane(surface), GetStartTopLeft(item));
                                // Reflecting the corner across the top face plane and taking the
                                // midpoint of the corner and its reflection gives the foot of the
                                // perpendicular. For example, a corner 4 above the plane reflects
                                // to 4 below, and the midpoint lies on the plane. A corner already
                                // on the plane adds no alignment.
                                if (PointsNotEqual(l1, GetStartTopLeft(item)))
                                {
                                    Point3D p = (Point3D)GetLineMidPoint2(new Line((Point3D)GetStartTopLeft(item), l1));

                                    lstMatrix.Add(new Align3D(pf, pf, pff, pff, (Point3D)GetStartTopLeft(item), p));
                                }
                            }

                            #endregion
                        }
                        //设置长度
                        BuildLine line1 = (BuildLine)GetStartLinkLine(item);
                        // The start link line trims the start. A main-side, extent or vertical
                        // split neighbour with a profile moves the body forward by its inner width
                        // and shortens it by the same amount, while a tip-side neighbour adds its
                        // cut box for subtraction. For example, length 1000 with inner widths of
                        // 30 at both ends gives depth 940, starting 30 past the start.
                        if (GetLineMode(line1) == enLineMode.MainSideLine || GetLineMode(line1) == enLineMode.ExtentLine || GetLineMode(line1) == enLineMode.VerSplitLine)
                        {
                            var dxf = GetMaterialDxfInfo(line1);
                            if (dxf != null)
                            {
                                double vi = GetInWidth(dxf);
                                if (vi != 0)
                                {
                                    Point3D pointUnion = (Point3D)GetLinePointAtDistance(fl, vi);
                                    lstVex.Add(new Vector3D(pf.Clone() as Point3D, pointUnion));
                                    depth -= vi;
                                }
                            }
                        }
                        else if (GetLineMode(line1) == enLineMode.TipSideLine)
                        {
                            Solid solid1 = (Solid)GetTipSideLineCutBox2(page, line1);
                            lstEntity.Add(solid1);
                        }
                        BuildLine bl = (BuildLine)GetEndLinkLine(item);
                        // The end link only shortens the depth, since the start position is
                        // unaffected.
                        if (GetLineMode(bl) == enLineMode.MainSideLine || GetLineMode(bl) == enLineMode.ExtentLine || GetLineMode(bl) == enLineMode.VerSplitLine)
                        {
                            var dxf = GetMaterialDxfInfo(bl);
                            if (dxf != null)
                            {
                                double vi1 = GetInWidth(dxf);
                                if (vi1 != 0)
                                {
                                    depth -= vi1;
                                }
                            }
                        }
                        else if (GetLineMode(bl) == enLineMode.TipSideLine)
                        {
                            Solid solid = (Solid)GetTipSideLineCutBox2(page, bl);
                            lstEntity.Add(solid);
                        }
                    }
                    else if (GetLineMode(item) == enLineMode.VerSplitLine)
                    {
                        bool mainSide = true;
                        bool tipSide = true;
                        // A non-oblique vertical split is trimmed on both sides, but an oblique
                        // one only on one side: the main side when the start is higher, otherwise
                        // the tip side.
                        if (IsOblique(item))
                        {
                            //设置 主侧偏还是 头侧偏
                            if (fl.StartPoint.Z > fl.EndPoint.Z)
                            {
                                tipSide = false;//头侧偏也是靠下
                            }
                            else
                            {
                                mainSide = false;
                            }
                        }

                        //寻找分割线旁边的线
                        List<BuildLine> lstArcLinesMain, lstArcLinesTip;
                        // FindBuildLines fills the lines beside the split on its main side and on
                        // its tip side.
                        page.FindBuildLines(item, out lstArcLinesMain, out lstArcLinesTip);
                        //主侧面的线

                        var thickFlag = true;
                        // Only the first main-side or extent line with a profile and non-zero
                        // inner width trims the start, by moving and shortening the body. A zero
                        // width leaves the flag set, so a later line can still apply. Other lines
                        // fall through to the TipSideLine check, so only tip lines add cut boxes.
                        foreach (var item1 in lstArcLinesMain)
                        {
                            if (mainSide && (GetLineMode(item1) == enLineMode.MainSideLine || GetLineMode(item1) == enLineMode.ExtentLine))
                            {
                                if (GetMaterialDxfInfo(item1) != null && thickFlag)
                                {
                                    //其他线的厚度
                                    double thick = GetInWidth(GetMaterialDxfInfo(item1));
                                    if (thick == 0)
                                        continue;
                                    Point3D tt = (Point3D)GetLinePointAtDistance(fl, thick);
                                    lstVex.Add(new Vector3D(fl.StartPoint.Clone() as Point3D, tt));
                                    depth = depth - thick;
                                    thickFlag = false;
                                }
                                continue;
                            }
                            if (GetLineMode(item1) != enLineMode.TipSideLine)
                                continue;
                            lstEntity.Add((Solid)GetTipSideLineCutBox2(page, item1));
                        }

                        var flag = true;
                        // In the tip-side list, the first qualifying main or extent line only
                        // shortens the depth.
                        foreach (var item2 in lstArcLinesTip)
                        {
                            if (tipSide && (GetLineMode(item2) == enLineMode.MainSideLine || GetLineMode(item2) == enLineMode.ExtentLine))
                            {
                                if (GetMaterialDxfInfo(item2) != null && flag)
                                {
                                    //其他线的厚度
                                    double thick = GetInWidth(GetMaterialDxfInfo(item2));
                                    if (thick == 0)
                                        continue;
                                    depth = depth - thick;
                                    flag = false;
                                }
                                continue;
                            }
                            if (GetLineMode(item2) != enLineMode.TipSideLine)
                                continue;
                            // Tip-side lines whose base line starts or ends at this split's end
                            // (distance zero after rounding to four decimals) add no cut box; all
                            // others are subtracted.
                            double dt = RoundTo4Decimals(DistanceBetweenPoint3Ds(fl.EndPoint, GetLineStartPoint(GetBaseLine(item2))));
                            double dy = RoundTo4Decimals(DistanceBetweenPoint3Ds(fl.EndPoint, GetLineEndPoint(GetBaseLine(item2))));
                            if (dt == 0)
                                continue;
                            if (dy == 0)
                                continue;
                            lstEntity.Add((Solid)GetTipSideLineCutBox2(page, item2));
                        }
                    }
                    // The trims can consume the whole length, and a non-positive depth leaves the
                    // line's previous entities in place.
                    if (depth <= 0)
                        continue;

                    lstSolids = new List<Solid>();

                    // Each profile curve clone is extruded by depth and given the house material.
                    // It is then transformed by the alignments in list order and moved by the
                    // translation vectors, and only after that is it cut, because the planes sit
                    // at the line's ends in page coordinates.
                    foreach (CompositeCurve item3 in dxfInfo.LstCurvesClone)
                    {
                        try
                        {

                            Solid surface = (Solid)ExtrudeCompositeCurve(item3, 0, 0, depth, 0.01, 0.01, false);

                            ApplySolidMaterial(surface, enTDMaterial.HouseMaterial.ToString(), textureMappingType.Cylindrical, 0.4, 0.4);

                            ModelHelper.TransformEntity(surface, lstMatrix);

                            ModelHelper.TranslateEntityByVectors(surface, lstVex);

                            ModelHelper.CutEntityByPlanes(surface, lstPlane);

                            lstSolids.Add(surface);

                        }
                        catch
                        {
                            // If any curve fails, the whole line is skipped instead of storing a
                            // partial set, and its previous entities stay.
                            lstSolids = null;
                            break;
                        }
                    }
                    if (lstSolids == null)
                        continue;

                    // The tip-side cut boxes collected above are subtracted from the extruded
                    // bodies.
                    ModelHelper.SubtractSolids(lstSolids, lstEntity);
                }

                #endregion

                //暂时将所有替换的材料代替原来楼层的主板的配置
                ClearEntities(GetMaterialFormalEntity(item));
                ((EntityCollection)GetMaterialFormalEntity(item)).AddRange(lstSolids);
            }

            // Runs once, after every line has its primary material.
            SetPageLineMaterialMore(page);

            // Water channels come from extent lines when the page has any, and otherwise from
            // main-side lines.
            lstLine = page.GetAllBuildLine(enLineMode.MainSideLine);
            List<BuildLine> lstExtentLines = page.GetAllBuildLine(enLineMode.ExtentLine);
            if (GetBuildLineListCount(lstExtentLines) > 0)
                lstLine = lstExtentLines;
            foreach (BuildLine item in lstLine)
            {
                // Lines without water-channel entities are skipped; the rest are added to the
                // page's viewport entity list in light gray.
                List<Entity> lstWaterChannel = item.GetMoreMaterialEntity(enBuildMaterialType.WaterChannelMaterial);
                if (lstWaterChannel == null)
                    continue;
                ((EntityList)GetViewportEntities(GetViewLayout(page))).AddRange(lstWaterChannel, 39, GetLightGrayColor());
            }
            #endregion
        }
    }
}
