/*
 * Builds Eyeshot geometry for door fillings, inner stiles and side cuts from 2D door-design data.
 * Points are mapped to 3D through Point2Dto3D, then turned into closed composite curves, planar
 * solids, or extruded and swept solids. BuildDistrictEntities looks up a DXF profile and a
 * split-joint record to inset a district's bounds and shift the filling along Y with an Align3D.
 * BuildInnerStile makes one solid set per door side and hands it to CutDoorSide, which trims the
 * solids by planes and by extruded cut regions and replaces the list's contents in place.
 * GetEntityTransform resolves placement by walking the frame, corner and connecter links through
 * LookupDoorValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.DoorDesign;
using ZalveZa.TD.DxfCommon;
using ZalveZa.TSEntityBase;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD
{
    /// <summary>
    /// Scene树帮助类
    /// </summary>
    public partial class ModelHelper
    {
        #region 扩展

        /// <summary>
        /// 填充
        /// </summary>
        /// <param name="ownModelProcess"></param>
        /// <param name="doorDesign"></param>
        /// <param name="doorItem"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        internal static List<Entity> CreateRectangleSolid(object ownModelProcess, object doorDesign,
            object doorItem, RectangleF region, enTDMaterial enMaterial)
        {
            List<Entity> es = new List<Entity>();
            // A null doorItem yields an empty list; otherwise the list always holds exactly one
            // solid, and ownModelProcess must be a ModelProcess or the casts below throw.
            if (doorItem == null)
                return es;
            double left = region.Left;
            double right = region.Right;
            double top = region.Top;
            double bottom = region.Bottom;
            // Each RectangleF corner is mapped from 2D to 3D by Point2Dto3D; the order top-left,
            // top-right, bottom-right, bottom-left gives a closed four-line loop.
            Point3D topLeft = Point2Dto3D((ModelProcess)ownModelProcess, left, top);
            Point3D topRight = Point2Dto3D((ModelProcess)ownModelProcess, right, top);
            Point3D bottomRight = Point2Dto3D((ModelProcess)ownModelProcess, right, bottom);
            Point3D bottomLeft = Point2Dto3D((ModelProcess)ownModelProcess, left, bottom);
            double thinkness = 0.01;
            List<ICurve> curves = new List<ICurve>()
            {
                new Line(topLeft, topRight),
                new Line(topRight, bottomRight),
                new Line(bottomRight, bottomLeft),
                new Line(bottomLeft, topLeft),
            };
            // The loop is extruded along the Y direction using the 0.01 thickness, so the filling
            // is a very thin solid rather than a bare face, coloured light blue by entity.
            Solid planSolid = new CompositeCurve(curves).Extrude(new Vector3D(0, 2, 0), thinkness, thinkness, true);
            planSolid.ColorMethod = colorMethodType.byEntity;
            planSolid.Color = Color.LightBlue;

            es.Add(planSolid);
            return es;
        }
        

        /// <summary>
        /// 特殊填充
        /// </summary>
        /// <param name="ownModelProcess"></param>
        /// <param name="doorDesign"></param>
        /// <param name="doorItem"></param>
        /// <returns></returns>
        internal static List<Entity> BuildDistrictEntities(object ownModelProcess, object doorDesign, object doorItem)
        {
            // The district is the parent of the given item, not the item itself; doorItem must be
            // a DoorItem or this cast throws.
            DoorItem item = ((DoorItem)doorItem).ParentItem;
            int iModeNo = 51;
            if (item is DoorDistrict)
            {
                DxfInfo dxfInfo = null;
                // Only the first DXF profile returned for this mode number is used, and an empty
                // list ends the method with no entities.
                List<DxfInfo> dxfInfoList = ((DxfHelper)doorDesign).GetDxfInfoList(iModeNo);
                if (dxfInfoList.Count > 0)
                    dxfInfo = dxfInfoList[0];
                else
                    return new List<Entity>();

                DxfSplitJointInfo splitJoinInfo = null;
                DoorDistrict leftPart = item as DoorDistrict;
                // FindFrame is called before LeftItem is read; the left neighbour's material ID,
                // from a frame segment or a stile, is paired with the profile's material ID to
                // find the split-joint record.
                leftPart.FindFrame();
                DoorItem leftDoorItem = leftPart.LeftItem;
                if (leftDoorItem is FrameSegment)
                {
                    long userId = (leftDoorItem as FrameSegment).MaterialID;
                    splitJoinInfo = ((DxfHelper)doorDesign).GetDxfSplitJoinInfo(userId, dxfInfo.MaterialID);
                }
                else if (leftDoorItem is DoorStile)
                {
                    long userId = (leftDoorItem as DoorStile).MaterialID;
                    splitJoinInfo = ((DxfHelper)doorDesign).GetDxfSplitJoinInfo(userId, dxfInfo.MaterialID);
                }
                // Any other kind of left item, or no matching record, leaves splitJoinInfo null
                // and returns an empty list.
                if (splitJoinInfo == null)
                    return new List<Entity>();

                //计算左侧龙骨的长度
                double moveXLength =
                    Math.Round(splitJoinInfo.GlassMidPointB.X - splitJoinInfo.GlassMidPointA.X -
                    (splitJoinInfo.GlassMidPointB.X - splitJoinInfo.InnerMidPointB.X) * 2, 4);
                // moveXLength, rounded to 4 decimals, is (GlassB.X − GlassA.X) − 2·(GlassB.X −
                // InnerB.X); e.g. GlassA.X 0, GlassB.X 30, InnerB.X 25 gives 30 − 10 = 20.
                // lineLengthHeight is the Y span between the two inner midpoints, negated below
                // for the front view.
                double lineLengthHeight = splitJoinInfo.InnerMidPointB.Y - splitJoinInfo.InnerMidPointA.Y;
                if (((ModelProcess)ownModelProcess).isFrontView) lineLengthHeight *= (-1);

                if (leftPart.IsAbnormalDistrict)
                {
                    // Abnormal districts take their outline from the filler sides built by
                    // GetAbnormalTDDoorFiller with the inset length, so doorItem must here also be
                    // a DoorFiller.
                    TDDoorFiller tdFill = ((DxfHelper) doorDesign).GetAbnormalTDDoorFiller((DoorFiller)doorItem, moveXLength);
                    List<Entity> fillerEntitys = CreateDoorEntities(ownModelProcess, doorDesign, dxfInfo, tdFill.FillerSide, enTDMaterial.MyGauze);

                    //平移至中间位置
                    Transformation mov = new Align3D(new Point3D(0, 0, 0), new Point3D(0, lineLengthHeight, 0), new Point3D(0, 0, 100),
                        new Point3D(0, lineLengthHeight, 100), new Point3D(100, 0, 0), new Point3D(100, lineLengthHeight, 0));
                    // The Align3D maps the origin, a Z point and an X point to the same points
                    // shifted by lineLengthHeight in Y, so it acts as a pure translation of (0,
                    // lineLengthHeight, 0).
                    TransformEntity(fillerEntitys, mov);
                    return fillerEntitys;
                }
                else
                {
                    // The district's bounds shrink by moveXLength on every side; e.g. a 1000×800
                    // region at (0,0) with an inset of 20 becomes 960×760 at (20,20).
                    RectangleF region = leftPart.ActuallyBounds;
                    region.X += (float)moveXLength;
                    region.Y += (float)moveXLength;
                    region.Width -= (float)moveXLength * 2;
                    region.Height -= (float)moveXLength * 2;

                    List<Point3D> point3Ds = new List<Point3D>();
                    point3Ds.Add(Point2Dto3D((ModelProcess)ownModelProcess, region.Left, region.Top));
                    point3Ds.Add(Point2Dto3D((ModelProcess)ownModelProcess, region.Right, region.Top));
                    point3Ds.Add(Point2Dto3D((ModelProcess)ownModelProcess, region.Right, region.Bottom));
                    point3Ds.Add(Point2Dto3D((ModelProcess)ownModelProcess, region.Left, region.Bottom));
                    List<Entity> fillerEntitys = new List<Entity>();
                    // CreatePlanarSolid appends the first point to close the loop; with four
                    // points it always has enough to build a face.
                    Solid planSolid = CreatePlanarSolid(ownModelProcess, point3Ds);
                    fillerEntitys.Add(planSolid);

                    //平移至中间位置
                    Transformation mov = new Align3D(new Point3D(0, 0, 0), new Point3D(0, lineLengthHeight, 0), new Point3D(0, 0, 100),
                        new Point3D(0, lineLengthHeight, 100), new Point3D(100, 0, 0), new Point3D(100, lineLengthHeight, 0));
                    // The same pure Y translation as the abnormal case moves the planar filling to
                    // its depth position.
                    TransformEntity(fillerEntitys, mov);
                    return fillerEntitys;
                }
            }
            else if (item is DoorFanDistrict)
            {
                DxfInfo dxfInfo = null;
                List<DxfInfo> dxfInfoList = ((DxfHelper)doorDesign).GetDxfInfoList(iModeNo);
                if (dxfInfoList.Count > 0)
                    dxfInfo = dxfInfoList[0];
                else
                    return new List<Entity>();

                DxfSplitJointInfo splitJoinInfo = null;
                // The fan-district branch repeats the profile lookup but takes the split-joint
                // record from the enclosing fan's left material ID instead of the district's left
                // neighbour.
                DoorFanDistrict leftPart = item as DoorFanDistrict;
                leftPart.FindFrame();
                TDDoorItem leftDoorItem = null;
                DoorItem leftDoordItem = leftPart.LeftItem;
                DoorFan doorFan = item.FindFan();
                // The TD counterpart of the fan is required, since its left item supplies the
                // extra Y offset; without it no entities are returned.
                TDDoorItem tdFan = ((DxfHelper)doorDesign).FindTDDoorItem(doorFan) as TDDoorFan;
                if (tdFan == null)
                    return new List<Entity>();
                long usrId = doorFan.LeftFanMaterialID;
                splitJoinInfo = ((DxfHelper)doorDesign).GetDxfSplitJoinInfo(usrId, dxfInfo.MaterialID);
                leftDoorItem = (tdFan as TDDoorFan).LeftItem;

                //计算左侧龙骨的长度
                double moveXLength =
                    Math.Round(splitJoinInfo.GlassMidPointB.X - splitJoinInfo.GlassMidPointA.X -
                    (splitJoinInfo.GlassMidPointB.X - splitJoinInfo.InnerMidPointB.X) * 2, 4);
                double lineLengthHeight = splitJoinInfo.InnerMidPointB.Y - splitJoinInfo.InnerMidPointA.Y;
                if (((ModelProcess)ownModelProcess).isFrontView) lineLengthHeight *= (-1);


                // Adding the fan's left item TransY makes the filling follow the fan's own offset
                // in addition to the split-joint depth.
                lineLengthHeight += leftDoorItem.TransY;

                // Same inset as the plain district: the bounds shrink by moveXLength on each of
                // the four sides before the corners are mapped to 3D.
                RectangleF region = leftPart.ActuallyBounds;
                region.X += (float)moveXLength;
                region.Y += (float)moveXLength;
                region.Width -= (float)moveXLength * 2;
                region.Height -= (float)moveXLength * 2;

                List<Point3D> point3Ds = new List<Point3D>();
                point3Ds.Add(Point2Dto3D((ModelProcess)ownModelProcess, region.Left, region.Top));
                point3Ds.Add(Point2Dto3D((ModelProcess)ownModelProcess, region.Right, region.Top));
                point3Ds.Add(Point2Dto3D((ModelProcess)ownModelProcess, region.Right, region.Bottom));
                point3Ds.Add(Point2Dto3D((ModelProcess)ownModelProcess, region.Left, region.Bottom));
                List<Entity> fillerEntitys = new List<Entity>();
                Solid planSolid = CreatePlanarSolid(ownModelProcess, point3Ds);
                fillerEntitys.Add(planSolid);

                //平移至中间位置
                Transformation mov = new Align3D(new Point3D(0, 0, 0), new Point3D(0, lineLengthHeight, 0), new Point3D(0, 0, 100),
                    new Point3D(0, lineLengthHeight, 100), new Point3D(100, 0, 0), new Point3D(100, lineLengthHeight, 0));
                TransformEntity(fillerEntitys, mov);
                return fillerEntitys;
            }
            // Parents that are neither a DoorDistrict nor a DoorFanDistrict produce no entities.
            return new List<Entity>();
        }

        /// <summary>
        /// 门边填充
        /// </summary>
        /// <param name="ownModelProcess"></param>
        /// <param name="doorDesign"></param>
        /// <param name="doorItem"></param>
        /// <param name="fillerSides"></param>
        /// <returns></returns>
        internal static List<Entity> BuildSideEntities(object ownModelProcess, object doorDesign,
            object doorItem, List<DoorSide> fillerSides)
        {
            List<Entity> es = new List<Entity>();
            // Null or empty side lists, or a null item, give an empty list; otherwise
            // CreateDoorSideEntity builds one entity from all sides together.
            if (fillerSides == null || fillerSides.Count == 0 || doorItem == null) return es;
            Entity a = CreateDoorSideEntity(ownModelProcess, fillerSides);
            // A null result from CreateDoorSideEntity is dropped, so the list then stays empty.
            if (a != null)
                es.Add(a);
            return es;
        }

        /// <summary>
        /// 创建封闭区域
        /// </summary>
        /// <param name="ownModelProcess"></param>
        /// <param name="pts"></param>
        /// <returns></returns>
        internal static Solid CreatePlanarSolid(object ownModelProcess, List<Point3D> pts)
        {
            // Fewer than three points cannot bound a face, so null is returned and callers must
            // handle it.
            if (pts.Count < 3)
                return null;
            // The caller's list is changed: the first point is appended to close the loop, so the
            // list grows by one on each call.
            pts.Add(pts[0]);
            Solid planSolid = Solid.CreatePlanar(pts);
            // The gauze material is applied only when it exists in the viewport layout, with
            // cylindrical mapping scaled by the process's gauge and height spacing.
            if (TDMaterialIndex.ExistsMaterial(((ModelProcess)ownModelProcess).M_ViewportLayout, enTDMaterial.MyGauze))
                planSolid.ApplyMaterial(enTDMaterial.MyGauze.ToString(), textureMappingType.Cylindrical,
                    ((ModelProcess)ownModelProcess).gaugeSpacing, ((ModelProcess)ownModelProcess).heightSpacing);
            return planSolid;
        }


        /// <summary>
        /// Builds an axis-aligned rectangle in the XY plane with one corner at the origin, running
        /// (0,0) → (length,0) → (length,dWidth) → (0,dWidth) → back to (0,0); used as a
        /// cross-section profile.
        /// </summary>
        internal static CompositeCurve CreateRectangleCurve(double length, double dWidth)
        {
            List<ICurve> curves = new List<ICurve>();
            Point3D p4 = new Point3D(0, 0, 0);
            Point3D p3 = new Point3D(length, 0, 0);
            Point3D p2 = new Point3D(length, dWidth, 0);
            Point3D p1 = new Point3D(0, dWidth, 0);
            curves.Add(new Line(p4, p3));
            curves.Add(new Line(p3, p2));
            curves.Add(new Line(p2, p1));
            curves.Add(new Line(p1, p4));
            return new CompositeCurve(curves);
        }

        /// <summary>
        /// 根据坐标点集合创建实体
        /// </summary>
        /// <param name="ownModelProcess"></param>
        /// <param name="pts"></param>
        /// <returns></returns>
        internal static CompositeCurve CreatePolylineCurve(object ownModelProcess, List<PointF> pts)
        {
            // Each 2D point is mapped to 3D and the result is closed by CreateClosedPolyline.
            List<Point3D> pts3D = new List<Point3D>();
            foreach (PointF item in pts)
                pts3D.Add(Point2Dto3D((ModelProcess)ownModelProcess, item));
            return CreateClosedPolyline(pts3D);
        }

        /// <summary>
        /// 根据3D坐标点创建
        /// </summary>
        /// <param name="pts"></param>
        /// <returns></returns>
        internal static CompositeCurve CreateClosedPolyline(List<Point3D> pts)
        {
            List<ICurve> curves = new List<ICurve>();
            int Length = pts.Count;
            for (int I = 0; I < Length; I++)
            {
                // The last index wraps to 0 so the polyline is closed; e.g. three points give the
                // segments 0→1, 1→2 and 2→0.
                int I2 = (I + 1) == Length ? 0 : I + 1;
                curves.Add(new Line(pts[I], pts[I2]));
            }
            return new CompositeCurve(curves);
        }

        internal static CompositeCurve CreateRegionCurve(object ownModelProcess, List<RegionPoint> pts)
        {
            // Points are walked in order; a point whose successor is an Arc-type point starts a
            // three-point arc through that successor to the point after it.
            List<ICurve> curves = new List<ICurve>();
            int Length = pts.Count;
            for (int I = 0; I < Length; I++)
            {
                RegionPoint RP = pts[I];
                int nNext = DoorHelper.NextInt(I, Length);
                RegionPoint RPNext = pts[nNext];
                System.Drawing.PointF pt = RP.ToPointF();
                System.Drawing.PointF ptC = RPNext.ToPointF();

                Point3D p1 = Point2Dto3D((ModelProcess)ownModelProcess, pt);
                Point3D p2 = Point2Dto3D((ModelProcess)ownModelProcess, ptC);
                // The arc-type point is treated as the middle point of the arc, not as a vertex of
                // its own.
                if (RPNext.PointType == RegionPointType.Arc)
                {
                    //需要先判断下一点弧线点还是终结点
                    int nNextNext = DoorHelper.NextInt(nNext, Length);
                    RegionPoint RPNextNext = pts[nNextNext];
                    Point3D p3 = Point2Dto3D((ModelProcess)ownModelProcess, RPNextNext.ToPointF());

                    //判断后两个点是不是都是平行或垂直的
                    Vector3D vector1 = new Vector3D(p1, p2);
                    Vector3D vector2 = new Vector3D(p2, p3);
                    vector1.Normalize();
                    vector2.Normalize();
                    double dAngle = Vector3D.AngleBetween(vector1, vector2) * 180 / Math.PI;
                    // Exactly collinear points would make a degenerate arc, so two straight lines
                    // are used; e.g. (0,0), (5,0), (10,0) give an angle of 0 and two lines.
                    if (dAngle == 0 || dAngle == 180)//两个向量的角度为0或180时三点共线
                    {
                        curves.Add(new Line(p1, p2));
                        curves.Add(new Line(p2, p3));
                    }
                    else
                        curves.Add(new Arc(p1, p2, p3, false));
                    // Skipping the arc point makes the next iteration start at the arc's end
                    // point, so no segment is emitted twice.
                    I++;
                }
                else
                    curves.Add(new Line(p1, p2));
            }
            return new CompositeCurve(curves);
        }


        /// <summary>
        /// Builds one closed four-sided profile: a base edge from the origin to (length1,0), a
        /// second edge toward (length2,width2) rotated by dAngle about Z around the base edge's
        /// end, then edges to (0,width2) and back to the origin.
        /// </summary>
        internal static List<CompositeCurve> CreateRotatedCurves(double length1, double length2, double width2, double dAngle)
        {
            List<ICurve> curves = new List<ICurve>();
            Point3D p = new Point3D(0, 0, 0);
            Point3D p1 = new Point3D(length1, 0, 0);
            Point3D p2 = new Point3D(length2, width2, 0);
            Point3D p3 = new Point3D(0, width2, 0);
            curves.Add(new Line(p, p1));
            Entity temp = new Line(p1, p2);
            temp.Rotate(dAngle, Vector3D.AxisZ, p1);
            curves.Add((ICurve)temp);
            // The third edge starts from the rotated edge's actual end point, so the profile stays
            // closed after the rotation.
            p2 = ((ICurve)temp).EndPoint;
            curves.Add(new Line(p2, p3));
            curves.Add(new Line(p3, p));
            CompositeCurve CC = new CompositeCurve(curves);
            return new List<CompositeCurve>() { CC };
        }

        internal static Transformation GetEntityTransform(object ownModelProcess, object doorDesign)
        {
            // Null or unrecognised designs give a null transform.
            Transformation mov = null;
            if (doorDesign != null)
            {
                // A frame takes the transform of the item it connects to, resolved again through
                // GetEntityTransform, so the walk continues up the connect chain until it reaches
                // null or a corner whose angle is not 180.
                if (doorDesign is DoorFrame)
                {
                    mov = (Transformation)LookupDoorValue(ownModelProcess, GetFrameConnectItem(doorDesign as DoorFrame));
                }
                else if (doorDesign is DoorCorner)
                {
                    DoorCorner doorCorner = doorDesign as DoorCorner;
                    // A corner with a 180 material angle is straight and is placed like a
                    // connecter, by its connected frame; any other angle uses the corner
                    // transformation stored in the process's corner map.
                    if (GetCornerMaterialAngle(doorCorner) == 180)
                        mov = (Transformation)LookupDoorValue(ownModelProcess, GetConnecterFrame(doorCorner));
                    else
                        mov = (Transformation)GetCornerTransformation(((ModelProcess)ownModelProcess).cornerMap[doorCorner]);
                }
                else if (doorDesign is DoorConnecter)
                {
                    mov = (Transformation)LookupDoorValue(ownModelProcess, GetConnecterFrame(doorDesign as DoorConnecter));
                }
            }
            return mov;
        }

        private static TDDoorItem BuildInnerStile(object ownModelProcess, object doorDesign, object dxfInfo, List<DoorSide> fillerSides)
        {
            // No sides means no stile item at all, so null is returned rather than an empty item.
            if (fillerSides == null || fillerSides.Count == 0)
                return null;
            TDDoorItem item = new TDDoorItem();
            item.Name = "InnerStile";
            // The profile Height is the section's thickness; each side's section depth is the
            // distance from its start point to its inner start point.
            double dThickness = ((DxfInfo)dxfInfo).Height;
            foreach (DoorSide line in fillerSides)
            {
                double lineLength = DoorHelper.GetTwoPointsLength(line.StartPoint, line.StartPointInner);
                List<CompositeCurve> cCs = new List<CompositeCurve>();
                cCs.Add(CreateRectangleCurve(lineLength, dThickness));

                List<Solid> StrecthSolids = null;
                // Abnormal sides are swept along the curve from BuildDoorSideCurve; straight sides
                // are extruded by the side length and then aligned.
                if (line.AbnormalType == enAbnormalType.Abnormal)
                {
                    CompositeCurve myCC = BuildDoorSideCurve(ownModelProcess, line, cCs);
                    StrecthSolids = SweepCurvesToSolids(ownModelProcess, cCs, myCC, enTDMaterial.MyMaterial.ToString(), 0);
                    PlaceSolidsAtOrigin(ownModelProcess, StrecthSolids, 0, 0);
                }
                else
                {
                    double sideLength = line.Length;
                    StrecthSolids = ExtrudeWithMaterialSimple(ownModelProcess, cCs, sideLength, enTDMaterial.MyMaterial.ToString(), 0, false);
                    PlaceSolidsAtOrigin(ownModelProcess, StrecthSolids, 0, 0);
                    Point3D p1 = Point2Dto3D((ModelProcess) ownModelProcess, line.StartPoint);
                    Point3D p2 = Point2Dto3D((ModelProcess) ownModelProcess, line.EndPoint);
                    Point3D p3 = Point2Dto3D((ModelProcess) ownModelProcess, line.EndPointInner);

                    // The Align3D sends the local origin to the side's end point, the point 100
                    // along Z toward its start point and the point 100 along X toward its inner
                    // end point.
                    Transformation trans = new Align3D(new Point3D(0, 0, 0), p2, new Point3D(0, 0, 100), p1, new Point3D(100, 0, 0), p3);
                    TransformSolid(StrecthSolids, trans);
                }
                // Both end cuts are applied before the solids are added to the item, so the item
                // only ever holds trimmed pieces.
                CutDoorSide((ModelProcess)ownModelProcess, StrecthSolids, line, ((DxfInfo)dxfInfo).Height);
                item.ItemEntitys.AddRange(StrecthSolids);
            }
            return item;
        }

        /// <summary>
        /// 裁切板材
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="lstSolids"></param>
        /// <param name="doorSide"></param>
        /// <param name="dThickness"></param>
        public static void CutDoorSide(ModelProcess modelProcess, List<Solid> lstSolids, DoorSide doorSide, double dThickness)
        {
            // The start cut runs first and the end cut then works on the pieces it left.
            CutDoorSide(modelProcess, lstSolids, doorSide.StartCut, dThickness);
            CutDoorSide(modelProcess, lstSolids, doorSide.EndCut, dThickness);
        }

        /// <summary>
        /// 裁切板材
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="lstSolids"></param>
        /// <param name="doorSideCut"></param>
        /// <param name="dThickness"></param>
        public static void CutDoorSide(ModelProcess modelProcess, List<Solid> lstSolids, DoorSideCut doorSideCut, double dThickness)
        {
            // A null cut leaves the solids unchanged.
            if (doorSideCut == null) return;
            if (doorSideCut.CutPoints.Count > 1)
            {
                List<Plane> PPlanes = new List<Plane>();
                // Each pair of consecutive cut points gives one plane, so C points give C − 1
                // planes; e.g. three points give two planes.
                for (int I = 0, C = doorSideCut.CutPoints.Count; I < C - 1; I++)
                {
                    Point3D p = Point2Dto3D(modelProcess, doorSideCut.CutPoints[I]);
                    Point3D p2 = Point2Dto3D(modelProcess, doorSideCut.CutPoints[I]);
                    p2.Y += 100;
                    // The plane passes through point I, the same point raised 100 in Y, and point
                    // I+1, so it contains the Y direction and stands upright through the cut
                    // segment.
                    Point3D p3 = Point2Dto3D(modelProcess, doorSideCut.CutPoints[I + 1]);
                    PPlanes.Add(new Plane(p, p2, p3));
                }
                CutSolidsByPlanes(lstSolids, PPlanes);
            }
            if (doorSideCut.CutRegion.Count > 0)//这个地方需要特殊处理
            {
                // The cutter depth is widened to 1.5 times the thickness before the region is
                // extruded.
                dThickness = dThickness * 1.5;
                foreach (List<DoorSide> item in doorSideCut.CutRegion)//距离中线太近 Botsuit求布尔方程的解会出问题
                {
                    List<ICurve> icurves = new List<ICurve>();
                    foreach (DoorSide ds1 in item)
                    {
                        Point3D p1 = Point2Dto3D(modelProcess, ds1.StartPoint);
                        Point3D p2 = Point2Dto3D(modelProcess, ds1.EndPoint);
                        // Abnormal sides become three-point arcs through their middle point; all
                        // others become straight lines.
                        if (ds1.AbnormalType == enAbnormalType.Abnormal)
                        {
                            Point3D p3 = Point2Dto3D(modelProcess, ds1.MiddlePoint);
                            Arc a = new Arc(p1, p3, p2, false);
                            icurves.Add(a);
                        }
                        else
                        {
                            Line l = new Line(p1, p2);
                            icurves.Add(l);
                        }
                    }
                    CompositeCurve iCC = new CompositeCurve(icurves);
                    // Shifting the outline by −dThickness in Y and extruding by 2·dThickness makes
                    // the cutter span ±1.5·t around the outline's Y position; e.g. a thickness of
                    // 20 gives a cutter from −30 to +30.
                    iCC.Translate(0, -dThickness, 0);
                    Solid cutSolid = new TSSolid(Solid.Extrude(iCC, 0.1, new Vector3D(0, dThickness * 2, 0), true));
                    List<Solid> lstAfterCutSolids = new List<Solid>();
                    List<Solid> lstNoResultSolids = new List<Solid>();
                    foreach (Solid itemTmp in lstSolids)
                    {
                        // A null difference is recorded separately, and the original solid is kept
                        // aside rather than treated as removed.
                        Solid[] tmpSx = Solid.Difference(itemTmp, cutSolid);
                        if (tmpSx == null)
                            lstNoResultSolids.Add(itemTmp);
                        else
                        {
                            foreach (Solid itemss in tmpSx)
                                lstAfterCutSolids.Add(itemss);
                        }
                    }
                    //如果没有任何存活的得出结果 那么要恢复
                    if (lstAfterCutSolids.Count == 0)
                        lstAfterCutSolids.AddRange(lstNoResultSolids);
                    // The list is refilled in place, so the caller sees the trimmed solids and the
                    // next cut region works on the pieces left by this one.
                    lstSolids.Clear();
                    lstSolids.AddRange(lstAfterCutSolids);
                }
            }
        }

        /// <summary>
        /// 读取阳光房dxf信息
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <returns></returns>
        public static List<DxfInfo> GetBaseEntitys(ModelProcess modelProcess)
        {
            // InitPath is set under the application's startup folder, and its existence gates the
            // scan; files are then listed from DxfFolderBase plus the same folder name.
            InitPath = Application.StartupPath + "\\dxf\\阳光房\\";
            List<DxfInfo> Results = new List<DxfInfo>();
            if (!Directory.Exists(InitPath)) return Results;
            DirectoryInfo info = new DirectoryInfo(DxfFolderBase + "阳光房");
            FileInfo[] fileA = info.GetFiles("*.dxf");
            foreach (FileInfo Fi in fileA)
            {
                // Only the file name without its extension is passed to GetDxfInfo, and files for
                // which it returns null are skipped.
                string sFileNameS = Path.GetFileNameWithoutExtension(Fi.FullName);
                //短文件名 BCL1.dxf
                DxfInfo dxfInfo = GetDxfInfo(modelProcess, sFileNameS);
                if (dxfInfo != null)
                    Results.Add(dxfInfo);
            }
            return Results;
        }
        #endregion

        /// <summary>The placement of the item a door item hangs on: that item's own transform (null at the root).</summary>
        internal static object LookupDoorValue(object ownModelProcess, object item) => GetEntityTransform(ownModelProcess, item);
        /// <summary>
        /// These accessors supply the links GetEntityTransform follows: a frame's connected item, a
        /// corner's material angle, a connecter's frame, and a corner's stored transformation,
        /// which the caller casts to Transformation.
        /// </summary>
        internal static object GetFrameConnectItem(DoorFrame frame) => frame.ConnectItem;
        internal static float GetCornerMaterialAngle(DoorCorner corner) => corner.MaterialAngle;
        internal static object GetConnecterFrame(DoorConnecter connecter) => connecter.ConnectFrame;
        internal static object GetCornerTransformation(TDDoorCorner corner) => corner.CornerTransformation;
    }
}
