/*
 * Builds and queries building-member geometry for BuildLine, BuildPoint and BuildSurface objects
 * using Eyeshot types. CreateMaterialPlane asks GetLinePerpendToPlaneLine for four corner points
 * offset sideways by the line's in and out widths. It then shifts the start pair up and down by
 * the top and bottom heights into a closed four-edge section, records those corners on the line,
 * and extrudes the section along the line into a Solid. The lookup methods walk a house's child
 * items in order, counting only items of the wanted type against a 1-based index, and leave the
 * ref argument untouched when it already holds a value. The remaining methods write shared sizes
 * to many lines, find a line's opposite endpoint and derive a surface's tilt in degrees.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.TD.BuildDesigner.Utils;
namespace ZalveZa.TD.BuildDesigner
{
    /// <summary>
    /// 建筑构件辅助类
    /// 包含建筑构件相关的工具方法
    /// </summary>
    public partial class BuildHelper
    {
        #region 建筑构件测量方法
        /// <summary>
        /// 创建材料平面
        /// 根据建筑线的宽度和高度生成截面轮廓，并沿建筑线方向拉伸为三维实体
        /// </summary>
        /// <param name="line">建筑线对象</param>
        /// <param name="plane">生成的实体平面</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateMaterialPlane(BuildLine line, out Solid plane)
        {
            // Set first so that every early return, and a failed extrusion, hands the caller null.
            plane = null;

            // 第一步：获取边界信息
            Point3D pStartLeft;
            Point3D pStartRight;
            Point3D pEndLeft;
            Point3D pEndRight;
            // The four offset corners come back from GetLinePerpendToPlaneLine; a NaN in any
            // coordinate means there is no usable section, so the method stops with plane still
            // null.
            GetLinePerpendToPlaneLine((Plane)GetPlaneXY(), line, out pStartLeft, out pStartRight, out pEndLeft, out pEndRight);
            if (double.IsNaN(pStartLeft.X) || double.IsNaN(pStartLeft.Y) || double.IsNaN(pStartLeft.Z)
                || double.IsNaN(pStartRight.X) || double.IsNaN(pStartRight.Y) || double.IsNaN(pStartRight.Z)
                || double.IsNaN(pEndLeft.X) || double.IsNaN(pEndLeft.Y) || double.IsNaN(pEndLeft.Z)
                || double.IsNaN(pEndRight.X) || double.IsNaN(pEndRight.Y) || double.IsNaN(pEndRight.Z))
            {
                return;
            }

            // 第二步：计算顶部和底部的偏移方向
            Vector3D vWidth = new Vector3D(pStartRight, pStartLeft);
            Vector3D vLength = new Vector3D(pStartRight, pEndRight);
            // CrossProductVectors is called with the same two edge vectors in swapped order, which
            // for a cross product gives opposite directions, so vTop and vBottom point to opposite
            // sides of the width-length plane before each is sized to the line's top or bottom
            // height.
            Vector3D vTop = (Vector3D)CrossProductVectors(vLength, vWidth);
            SetVector3DLength(vTop, GetActualTopHeight(line));
            Vector3D vBottom = (Vector3D)CrossProductVectors(vWidth, vLength);
            SetVector3DLength(vBottom, GetActualBottomHeight(line));

            // 第三步：生成截面轮廓
            Line topLine = new Line((Point3D)ClonePoint2D(pStartLeft), (Point3D)ClonePoint2D(pStartRight));
            TranslateEntity(topLine, vTop);
            Line bottomLine = new Line((Point3D)ClonePoint2D(pStartLeft), (Point3D)ClonePoint2D(pStartRight));
            TranslateEntity(bottomLine, vBottom);
            Point3D pTopLeft = (Point3D)GetLineStartPoint(topLine);
            Point3D pTopRight = (Point3D)GetLineEndPoint(topLine);
            Point3D pBottomLeft = (Point3D)GetLineStartPoint(bottomLine);
            Point3D pBottomRight = (Point3D)GetLineEndPoint(bottomLine);

            // The edges run top, right, bottom, left, so each starts where the previous one ends
            // and the last returns to pTopLeft, forming the loop that the closed-curve check below
            // expects.
            List<Line> tempList = new List<Line>();
            Line lineTop = new Line(pTopLeft, pTopRight);
            Line lineRight = new Line(pTopRight, pBottomRight);
            Line lineBottom = new Line(pBottomRight, pBottomLeft);
            Line lineLeft = new Line(pBottomLeft, pTopLeft);
            tempList.Add(lineTop);
            tempList.Add(lineRight);
            tempList.Add(lineBottom);
            tempList.Add(lineLeft);
            List<ICurve> lines = new List<ICurve>();
            lines.AddRange(tempList);

            // The corners are written to the line before the closed check and the extrusion, so
            // they are stored even when no solid is produced.
            SetStartTopLeft(line, pTopLeft);
            SetStartTopRight(line, pTopRight);
            SetStartBottomLeft(line, pBottomLeft);
            SetStartBottomRight(line, pBottomRight);

            // 第四步：沿建筑线方向拉伸截面
            CompositeCurve compositePlane = new CompositeCurve(lines);
            // Only a closed profile goes on to extrusion; otherwise plane stays null.
            if (!IsCompositeCurveClosed(compositePlane))
            {
                return;
            }

            // The extrusion vector runs from the line's start base point to its end base point, so
            // the solid spans the full length of the line.
            Vector3D vDirection = new Vector3D((Point3D)GetPointBasePoint3D(GetLineStartBasePoint(line)), (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(line)));
            // Any exception from the extrusion is swallowed, leaving plane null.
            try
            {
                plane = (Solid)ExtrudeCompositeCurve(compositePlane, vDirection, 0.01d, 0.01d, true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 创建立柱平面
        /// </summary>
        /// <param name="line">建筑线对象</param>
        /// <param name="plane">生成的实体平面</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreatePillarPlane(BuildLine line, out Solid plane)
        {
            // Callers receive null in every case; no geometry is built here.
            plane = null;
        }

        /// <summary>
        /// 获取垂直于平面线的直线坐标
        /// 计算建筑线两端按内外宽度向两侧偏移后的坐标
        /// </summary>
        /// <param name="plane">参考平面</param>
        /// <param name="buildline">建筑线对象</param>
        /// <param name="pStartLeft">左起点</param>
        /// <param name="pStartRight">右起点</param>
        /// <param name="pEndLeft">左终点</param>
        /// <param name="pEndRight">右终点</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetLinePerpendToPlaneLine(Plane plane, BuildLine buildline, out Point3D pStartLeft, out Point3D pStartRight, out Point3D pEndLeft, out Point3D pEndRight)
        {
            // All four outputs start as copies of the base line's endpoints, so the early returns
            // below leave them at those endpoints rather than offset.
            Point3D pStart = (Point3D)GetLineStartPoint(GetBaseLine(buildline));
            Point3D pEnd = (Point3D)GetLineEndPoint(GetBaseLine(buildline));
            pStartLeft = new Point3D(pStart.X, pStart.Y, pStart.Z);
            pStartRight = new Point3D(pStart.X, pStart.Y, pStart.Z);
            pEndLeft = new Point3D(pEnd.X, pEnd.Y, pEnd.Z);
            pEndRight = new Point3D(pEnd.X, pEnd.Y, pEnd.Z);

            double tailLen;
            double headLen;
            // The face side decides which width lies on the left: with InSide on the left, headLen
            // (left offset) is the in width and tailLen (right offset) is the out width; otherwise
            // they swap. Example: in 100, out 50 with left InSide gives left 100 and right 50.
            if (GetLeftFaceSide(buildline) == enFaceSide.InSide)
            {
                headLen = GetActualInWidth(buildline);
                tailLen = GetActualOutWidth(buildline);
            }
            else
            {
                headLen = GetActualOutWidth(buildline);
                tailLen = GetActualInWidth(buildline);
            }

            Vector3D vLine = new Vector3D((Point3D)GetPointBasePoint3D(GetLineStartBasePoint(buildline)), (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(buildline)));
            // A vector between the base points that equals the origin means the line has no
            // direction to offset from, so the endpoint copies are returned unchanged.
            if (ArePoint3DsEqual(vLine, GetOriginPoint3D()))
            {
                return;
            }

            // Returns with the unoffset endpoints when ArePlanesDifferent reports the plane built
            // from vLine as matching the XY plane.
            if (!ArePlanesDifferent(new Plane(vLine), GetPlaneXY()))
            {
                return;
            }

            // At the start, each side point begins as the end point dropped to the start's Z, so
            // the reference direction from pHead is level. ExtendLine applies that side's width
            // along it, and GetRotateEndPoint turns it by +90 for the right or -90 for the left
            // about an axis built from pStart and points one unit along X and Y.
            Point3D pHead = new Point3D(pStart.X, pStart.Y, pStart.Z);
            Vector3D vAxis1_head = new Vector3D(new Point3D(pStart.X + 1d, pStart.Y, pStart.Z), new Point3D(pStart.X, pStart.Y + 1d, pStart.Z), pStart);
            pStartRight = new Point3D(pEnd.X, pEnd.Y, pStart.Z);
            ExtendLine(pHead, ref pStartRight, tailLen);
            GetRotateEndPoint(pHead, ref pStartRight, 90d, vAxis1_head);
            pStartLeft = new Point3D(pEnd.X, pEnd.Y, pStart.Z);
            ExtendLine(pHead, ref pStartLeft, headLen);
            GetRotateEndPoint(pHead, ref pStartLeft, -90d, vAxis1_head);

            // At the end the reference direction points back toward the start, so the rotation
            // signs flip (+90 left, -90 right), keeping left and right on the same sides as at the
            // start with the same widths.
            Point3D pTail = new Point3D(pEnd.X, pEnd.Y, pEnd.Z);
            Vector3D vAxis1_tail = new Vector3D(new Point3D(pEnd.X + 1d, pEnd.Y, pEnd.Z), new Point3D(pEnd.X, pEnd.Y + 1d, pEnd.Z), pEnd);
            pEndLeft = new Point3D(pStart.X, pStart.Y, pEnd.Z);
            ExtendLine(pTail, ref pEndLeft, headLen);
            GetRotateEndPoint(pTail, ref pEndLeft, 90d, vAxis1_tail);
            pEndRight = new Point3D(pStart.X, pStart.Y, pEnd.Z);
            ExtendLine(pTail, ref pEndRight, tailLen);
            GetRotateEndPoint(pTail, ref pEndRight, -90d, vAxis1_tail);
        }
        #endregion

        #region 建筑构建测量方法
        /// <summary>
        /// 根据标识符查找建筑线
        /// 在建筑结构中根据公式标识符查找对应的建筑线对象
        /// </summary>
        /// <param name="house">建筑结构对象</param>
        /// <param name="iIndex">建筑线序号（从1开始）</param>
        /// <param name="strFormula">公式标识符</param>
        /// <param name="buildLine">输出的建筑线对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetFormulaBuildLine(BuildHourse house, int iIndex, string strFormula, ref BuildLine buildLine)
        {
            // A line already held in buildLine is kept and no search runs, so callers must pass
            // null to look one up.
            if (buildLine != null)
            {
                return;
            }

            // Only BuildLine children advance index, so iIndex counts lines alone starting at 1; a
            // value of 0 or less never matches.
            int index = 0;
            BuildLine returnBuildline = null;
            foreach (BuildItem item in (List<BuildItem>)GetChildItems(house))
            {
                if (item is BuildLine)
                {
                    index += 1;
                    if (index == iIndex)
                    {
                        returnBuildline = item as BuildLine;
                        break;
                    }
                }
            }

            // The indexed line is used only when its length formula matches strFormula.
            if (returnBuildline != null && AreStringsEqual(GetInputLengthFormula(returnBuildline), strFormula))
            {
                buildLine = returnBuildline;
                return;
            }

            // Fallback picks the first line in child order whose formula matches, and buildLine
            // stays null if none does. Example: children Point, A(L1), B(L2) with iIndex 2 and L1:
            // B is the second line but mismatches, so A is returned.
            foreach (BuildItem item in (List<BuildItem>)GetChildItems(house))
            {
                if (item is BuildLine)
                {
                    BuildLine line = item as BuildLine;
                    if (AreStringsEqual(GetInputLengthFormula(line), strFormula))
                    {
                        buildLine = line;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 根据序号查找建筑点（脊柱）
        /// 在建筑结构中查找指定序号的建筑点对象（脊柱）
        /// </summary>
        /// <param name="house">建筑结构对象</param>
        /// <param name="iIndex">建筑点序号（从1开始）</param>
        /// <param name="strFormula">公式标识符</param>
        /// <param name="buildPointRidge">输出的建筑点对象</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetFormulaBuildPointRidge(BuildHourse house, int iIndex, string strFormula, ref BuildPoint buildPointRidge)
        {
            int index;
            BuildPoint returnBuildPointRidge;
            // Searches only when no point is supplied, counting BuildPoint children from 1 and
            // returning the iIndex-th one, or null when there are fewer.
            if (buildPointRidge == null)
            {
                index = 0;
                returnBuildPointRidge = null;
                foreach (BuildItem item in (List<BuildItem>)GetChildItems(house))
                {
                    if (item is BuildPoint)
                    {
                        index += 1;
                        if (index == iIndex)
                        {
                            returnBuildPointRidge = item as BuildPoint;
                            break;
                        }
                    }
                }

                buildPointRidge = returnBuildPointRidge;
            }
        }

        /// <summary>
        /// 设置构建线属性
        /// 批量设置建筑线的结构属性
        /// </summary>
        /// <param name="leftSide">左侧面类型</param>
        /// <param name="rightSide">右侧面类型</param>
        /// <param name="fInWidth">内侧宽度</param>
        /// <param name="fOutWidth">外侧宽度</param>
        /// <param name="fTopHeight">顶部高度</param>
        /// <param name="fBottomHeight">底部高度</param>
        /// <param name="lines">建筑线数组</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetBuildLineProperty(enFaceSide leftSide, enFaceSide rightSide, float fInWidth, float fOutWidth, float fTopHeight, float fBottomHeight, params BuildLine[] lines)
        {
            // Every line gets the same sides and sizes; an empty array changes nothing, and a null
            // array throws on lines.Length.
            for (int i = 0; i < lines.Length; i += 1)
            {
                BuildLine line = lines[i];
                SetLeftFaceSide(line, leftSide);
                SetRightFaceSide(line, rightSide);
                SetActualInWidth(line, fInWidth);
                SetActualOutWidth(line, fOutWidth);
                SetActualTopHeight(line, fTopHeight);
                SetActualBottomHeight(line, fBottomHeight);
                // Pillar lines also take their left face width and body width from fInWidth, and
                // their right face width and body height from fBottomHeight.
                if (line is BuildLinePillar pillarLine)
                {
                    SetLeftFaceWidth(pillarLine, fInWidth);
                    SetRightFaceWidth(pillarLine, fBottomHeight);
                    SetDxfBodyWidth(pillarLine, fInWidth);
                    SetDxfBodyHeight(pillarLine, fBottomHeight);
                }
            }
        }
        #endregion

        #region 建筑构建通用方法
        /// <summary>
        /// 获取直线的另一个端点
        /// 根据已知端点获取建筑线的另一端点
        /// </summary>
        /// <param name="line">建筑线对象</param>
        /// <param name="p1">已知端点</param>
        /// <returns>另一个端点，如果已知点不是该线的端点则返回null</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BuildPoint GetLineOtherPoint(BuildLine line, BuildPoint p1)
        {
            // Endpoints are compared with ==, and the start is checked first, so a line whose two
            // ends are both p1 returns its end point; null means p1 is neither end.
            if (GetLineStartBasePoint(line) == p1)
            {
                return (BuildPoint)GetLineEndBasePoint(line);
            }
            if (GetLineEndBasePoint(line) == p1)
            {
                return (BuildPoint)GetLineStartBasePoint(line);
            }
            return null;
        }

        /// <summary>
        /// 获取表面角度
        /// </summary>
        /// <param name="surface">建筑表面对象</param>
        /// <returns>表面角度</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetSurfaceClipAngle(BuildSurface surface)
        {
            Point3D OriDes2 = null;
            Point3D OriDes1 = null;
            Point3D midPoint = null;
            List<Point3D> list = new List<Point3D>();
            // Each endpoint is collected once, in order of first appearance, as List.Contains
            // judges equality.
            foreach (BuildLine buildLine in surface.BuildLines)
            {
                Point3D pStart = (Point3D)GetPointBasePoint3D(GetLineStartBasePoint(buildLine));
                if (!list.Contains(pStart))
                {
                    list.Add(pStart);
                }

                Point3D pEnd = (Point3D)GetPointBasePoint3D(GetLineEndBasePoint(buildLine));
                if (!list.Contains(pEnd))
                {
                    list.Add(pEnd);
                }
            }

            // The first three distinct points define the surface; with fewer than three, all three
            // points stay null when the vectors are built.
            if (GetPoint3DListCount(list) >= 3)
            {
                OriDes2 = list[0];
                OriDes1 = list[1];
                midPoint = list[2];
            }
            // Edge vectors from the first point to the second and to the third give the surface
            // normal through CrossProductVectors.
            Vector3D v1 = new Vector3D(OriDes2, OriDes1);
            Vector3D v2 = new Vector3D(OriDes2, midPoint);
            Vector3D vNormal = (Vector3D)CrossProductVectors(v1, v2);
            // The angle from GetVector3DAngleFromXY is made positive, converted from radians to
            // degrees and subtracted from 90: a result of PI/2 or -PI/2 gives 0, and a result of 0
            // gives 90.
            double num2 = 90d - Math.Abs(GetVector3DAngleFromXY(vNormal)) * 180d / Math.PI;
            return num2;
        }
        #endregion
    }
}
