/*
 * Turns the visible casement fans of a door casement into 3D door items: each fan becomes four
 * extruded profile members (left, right, top, bottom) placed in model space under a new root item.
 * BuildDoorItem starts a fresh root, BuildFans picks the fans out of the casement's children, and
 * BuildCasementFan finds the frame segment or stile next to each side and looks up that side's
 * profile drawing and split-joint data through the DXF helper. It then calls BuildFanItem once per
 * side, which trims lengths and adds 45° cut planes according to the casement's connect type,
 * imports and extrudes the profile, and aligns the solids to the fan's bounds. The constructor
 * must run first, because every method reads the casement, DXF helper, model process and material
 * name it stores. The small static members each unwrap one property or call after a cast.
 */
namespace DoorFanImport
{
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using ZalveZa.DoorDesign;
    using ZalveZa.TD;
    using ZalveZa.TD.DxfCommon;

    internal partial class CasementFanConverter
    {
        /// <summary>
        /// Held as object and cast back to its real type where used. GetChildItems treats it as a
        /// DoorItem and GetCellFanConnectType as a DoorLeafActive, so the stored casement has to
        /// satisfy both casts.
        /// </summary>
        private object casement;
        /// <summary>
        /// Replaced by a new TDDoorItem on every BuildDoorItem call; BuildCasementFan adds each
        /// finished fan to it as a child.
        /// </summary>
        private object rootItem;
        /// <summary>
        /// Passed unchanged to every extrusion, so all four members of every fan get the same
        /// material.
        /// </summary>
        private object materialName;
        /// <summary>
        /// Used for the material and joint lookups, for finding already converted neighbour items,
        /// and for the lock import.
        /// </summary>
        private object dxfHelper;
        private object modelProcess;

        /// <summary>
        /// Stores the four collaborators after the two static start-up calls. Every other member
        /// depends on these fields, so a converter is only usable once this has run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CasementFanConverter(ModelProcess modelProcess, DxfHelper dxfHelper, DoorCasement casement, string materialName)
        {
            ReloadDxfCache();
            cmo(this);
            this.casement = casement;
            this.materialName = materialName;
            this.dxfHelper = dxfHelper;
            this.modelProcess = modelProcess;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyJointInfo(DxfInfo b, DxfSplitJointInfo e)
        {
        }

        /// <summary>
        /// Returns a new root whose children are one TDDoorFan per visible casement fan, in child
        /// order. A casement with no visible fans yields a root with no children. The index is
        /// handed to every fan unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDDoorItem BuildDoorItem(int b)
        {
            // The root is reset here, so calling this again discards the items built by the
            // previous call.
            rootItem = new TDDoorItem();
            this.BuildFans((DoorItemCollection)GetChildItems(casement), b);
            return (TDDoorItem)this.rootItem;
        }

        /// <summary>
        /// Walks the direct children only; nested items are not visited.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildFans(DoorItemCollection items, int index)
        {
            foreach (DoorItem item in (List<DoorItem>)items)
            {
                // Children of any other DoorItem type are skipped silently.
                if (!(item is DoorFanCasement))
                {
                    continue;
                }

                var doorFanCasement = (DoorFanCasement)item;

                // Hidden fans produce no geometry and no TDDoorFan entry.
                if (!IsFanVisible(doorFanCasement))
                {
                    continue;
                }

                this.BuildCasementFan(doorFanCasement, index);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildCasementFan(DoorFanCasement fanCasement, int index)
        {
            DxfInfo leftDxf;
            DxfInfo rightDxf;
            DxfInfo topDxf;
            DxfInfo bottomDxf;
            DxfSplitJointInfo leftJoint;
            DxfSplitJointInfo rightJoint;
            DxfSplitJointInfo topJoint;
            DxfSplitJointInfo bottomJoint;
            Transformation transformation;

            // The fan's district supplies the four neighbouring items; its frame supplies the
            // outer rectangle that is used later for the lock placement.
            DoorDistrict doorDistrict = (DoorDistrict)GetDistrict(GetCasement(fanCasement));
            DoorFrame doorFrame = (DoorFrame)GetFrame(doorDistrict);
            DoorItem leftItem = (DoorItem)GetDistrictLeftItem(doorDistrict);
            DoorItem rightItem = (DoorItem)GetDistrictRightItem(doorDistrict);
            DoorItem topItem = (DoorItem)GetDistrictTopItem(doorDistrict);
            DoorItem bottomItem = (DoorItem)GetDistrictBottomItem(doorDistrict);

            // For a district created from a base point, all four sides are resolved against the
            // first frame segment instead of the district's side items. This requires the frame to
            // have at least one segment.
            if (IsCreatedByBasePoint(doorDistrict))
            {
                FrameSegment segment = ((DoorFrame)GetFrame(doorDistrict)).Segments[0];
                bottomItem = segment;
                topItem = segment;
                rightItem = segment;
                leftItem = segment;
            }

            // Each side pairs the neighbour's material with the fan's own material for that side.
            // That yields the profile drawing, the joint geometry and the neighbour's converted
            // item, whose TransY is added to this side's offset.
            TDDoorItem leftNeighbor = this.ResolveSide(leftItem, GetLeftFanMaterialId(fanCasement), out leftDxf, out leftJoint);
            TDDoorItem rightNeighbor = this.ResolveSide(rightItem, GetRightFanMaterialId(fanCasement), out rightDxf, out rightJoint);
            TDDoorItem topNeighbor = this.ResolveSide(topItem, GetTopFanMaterialId(fanCasement), out topDxf, out topJoint);
            TDDoorItem bottomNeighbor = this.ResolveSide(bottomItem, GetBottomFanMaterialId(fanCasement), out bottomDxf, out bottomJoint);

            // The four members are built and named in a fixed order. The out transformation from
            // each BuildFanItem call is overwritten by the next one and finally by the frame
            // alignment below.
            TDDoorFan tdDoorFan = new TDDoorFan();
            SetFanLeftItem(tdDoorFan, this.BuildFanItem(fanCasement, leftDxf, leftJoint, index, enItemLocation.Left, leftNeighbor, out transformation));
            SetItemName(GetFanLeftItem(tdDoorFan), "CasementFanLeft");
            SetFanRightItem(tdDoorFan, this.BuildFanItem(fanCasement, rightDxf, rightJoint, index, enItemLocation.Right, rightNeighbor, out transformation));
            SetItemName(GetFanRightItem(tdDoorFan), "CasementFanRight");
            SetFanTopItem(tdDoorFan, this.BuildFanItem(fanCasement, topDxf, topJoint, index, enItemLocation.Top, topNeighbor, out transformation));
            SetItemName(GetFanTopItem(tdDoorFan), "CasementFanTop");
            SetFanBottomItem(tdDoorFan, this.BuildFanItem(fanCasement, bottomDxf, bottomJoint, index, enItemLocation.Bottom, bottomNeighbor, out transformation));
            SetItemName(GetFanBottomItem(tdDoorFan), "CasementFanBottom");
            SetItemFromItem(tdDoorFan, fanCasement);

            // The members become children of the fan in the order left, right, top, bottom, and
            // the fan becomes a child of the root.
            AddTdChildItem(GetTdChildItems(tdDoorFan), GetFanLeftItem(tdDoorFan));
            AddTdChildItem(GetTdChildItems(tdDoorFan), GetFanRightItem(tdDoorFan));
            AddTdChildItem(GetTdChildItems(tdDoorFan), GetFanTopItem(tdDoorFan));
            AddTdChildItem(GetTdChildItems(tdDoorFan), GetFanBottomItem(tdDoorFan));
            AddTdChildItem(GetTdChildItems(rootItem), tdDoorFan);

            // The left member must already exist here, because its base line length feeds the Z
            // component. Example: frame Left 100 and Bottom 2100 with a left base line of 2000
            // give (100-500, 0, 2000-(2100-500)) = (-400, 0, 400).
            Vector3D lockOffset = new Vector3D(GetLeft(doorFrame) - 500f, 0.0, GetLineLength(GetBaseLine(GetFanLeftItem(tdDoorFan))) - (GetBottom(doorFrame) - 500f));
            Vector3D fanOffset = new Vector3D(0.0, 0.0, 0.0);

            // Three frame corners define the frame's own axes for the lock placement.
            Point3D frameTopLeft = (Point3D)ToPoint3D(modelProcess, new PointF(GetLeft(doorFrame), GetTop(doorFrame)));
            Point3D frameBottomLeft = (Point3D)ToPoint3D(modelProcess, new PointF(GetLeft(doorFrame), GetBottom(doorFrame)));
            Point3D frameBottomRight = (Point3D)ToPoint3D(modelProcess, new PointF(GetRight(doorFrame), GetBottom(doorFrame)));
            // Maps the origin to the frame's bottom-left, the local Z direction to its left edge
            // (toward the top-left) and the local X direction to its bottom edge (toward the
            // bottom-right).
            transformation = new Align3D(new Point3D(0.0, 0.0, 0.0), frameBottomLeft, new Point3D(0.0, 0.0, 100.0), frameTopLeft, new Point3D(100.0, 0.0, 0.0), frameBottomRight);

            // When this static flag is set, the fan is still fully built and attached; only the
            // lock import is skipped.
            if (DoorHelper.MC_Sun)
            {
                return;
            }

            // Fans without a lock direction get no lock.
            if (GetFanLockDirection(fanCasement) == enFanLockDirection.None)
            {
                return;
            }

            // The lock import receives the finished TDDoorFan together with the two offsets and
            // the frame alignment computed above.
            ImportFanLock(((ModelProcess)modelProcess).M_ViewportLayout, doorFrame, dxfHelper, tdDoorFan, lockOffset, fanOffset, transformation);
        }

        /// <summary>
        /// Only FrameSegment and DoorStile neighbours are resolved. For any other item, including
        /// null, it returns null and leaves both out values null.
        /// </summary>
        private TDDoorItem ResolveSide(DoorItem sideItem, long fanMaterialId, out DxfInfo dxfInfo, out DxfSplitJointInfo jointInfo)
        {
            dxfInfo = null;
            jointInfo = null;
            long mainMaterialId;

            // The neighbour's material ID is read from a different property depending on whether
            // the neighbour is a frame segment or a stile.
            if (sideItem is FrameSegment)
            {
                mainMaterialId = GetFrameMaterialId(sideItem);
            }
            else if (sideItem is DoorStile)
            {
                mainMaterialId = GetStileMaterialId(sideItem);
            }
            else
            {
                return null;
            }

            // Joint data is keyed by the ordered pair of neighbour material and fan material,
            // while the drawing info depends on the fan material alone.
            jointInfo = (DxfSplitJointInfo)GetSplitJoinInfo(dxfHelper, mainMaterialId, fanMaterialId);
            dxfInfo = (DxfInfo)GetDxfInfo4(dxfHelper, fanMaterialId);
            this.ApplyJointInfo(dxfInfo, jointInfo);
            // Returns the neighbour's already converted item so that BuildFanItem can add its
            // TransY.
            return (TDDoorItem)FindTdDoorItem(dxfHelper, sideItem);
        }

        /// <summary>
        /// Builds one member of a fan and returns it with its entities, offsets, base line and
        /// size. The out parameter receives the Align3D used to place the solids.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TDDoorItem BuildFanItem(DoorFan fan, DxfInfo dxfInfo, DxfSplitJointInfo jointInfo, int index, enItemLocation location, TDDoorItem neighbor, out Transformation transformation)
        {
            var tDDoorItem = new TDDoorItem();
            // All member positions come from the fan's actual bounds in 2D drawing coordinates,
            // where Top is less than Bottom.
            RectangleF rectangleF = GetActualBounds(fan);
            float left = rectangleF.Left;
            float right = rectangleF.Right;
            float top = rectangleF.Top;
            float bottom = rectangleF.Bottom;
            // The profile's body width is the inset taken off straight-jointed ends and the size
            // of each 45° cut.
            double bodyWidth = GetBodyWidth(dxfInfo);
            // Stiles span the full bound height and rails the full bound width, before any
            // straight-joint trimming. Example: bounds 800 x 2000 give a stile length of 2000 and
            // a rail length of 800.
            double stileLength = bottom - top;
            double topLength = right - left;
            double bottomLength = right - left;
            float startInset = (float)bodyWidth;
            float endInset = (float)bodyWidth;
            float sideInset = (float)bodyWidth;

            // X offset is the gap between the two glass midpoints minus the body width, rounded to
            // 4 places. Example: 45 - 10 - 30 = 5.
            double transX = RoundValue(GetPointX(GetGlassMidPointB(jointInfo)) - GetPointX(GetGlassMidPointA(jointInfo)) - bodyWidth, 4);
            // Y offset is the difference of the inner midpoints and is negated in front view.
            // Example: 12 - 4 = 8, which becomes -8 in front view.
            double transY = GetPointY(GetInnerMidPointB(jointInfo)) - GetPointY(GetInnerMidPointA(jointInfo));

            if (((ModelProcess)modelProcess).isFrontView)
            {
                transY = -transY;
            }

            // Offsets build up: a member next to an already offset item inherits that item's
            // TransY. Without a neighbour the local value stands alone.
            if (neighbor != null)
            {
                transY += GetTransY(neighbor);
            }

            SetTransX(tDDoorItem, transX);
            SetTransY(tDDoorItem, transY);

            // By default both ends get a 45° cut. The connect type below turns cuts off and trims
            // lengths where the ends meet straight.
            bool cutEnd = true;
            bool cutStart = true;
            // The connect type comes from the converter's casement, not from the fan, so every fan
            // of the casement uses the same rule.
            enFanConnectType connectType = GetCellFanConnectType(casement);

            // Straight joint: rails shrink by two body widths and run between the stiles, and no
            // member is cut. Example: width 800 and body width 60 give a rail of 680 starting at
            // left+60.
            if (connectType == enFanConnectType.StraightJoint)
            {
                topLength = topLength - startInset - endInset;
                bottomLength = bottomLength - startInset - endInset;
                cutEnd = false;
                cutStart = false;

                // Only rails are narrowed; stiles keep the full bound height.
                if (location == enItemLocation.Top || location == enItemLocation.Bottom)
                {
                    left += sideInset;
                    right -= sideInset;
                }
            }
            else if (connectType == enFanConnectType.BottomStraightJoint)
            {
                // Bottom straight joint: only the bottom rail is shortened and narrowed. The
                // stiles give up the cut at their lower end, which is the end cut for Right and
                // the start cut for Left, while the top rail keeps both cuts.
                bottomLength = bottomLength - startInset - endInset;

                // Top and any other location are left unchanged here.
                switch (location)
                {
                    case enItemLocation.Bottom:
                        cutEnd = false;
                        cutStart = false;
                        left += sideInset;
                        right -= sideInset;
                        break;

                    case enItemLocation.Right:
                        cutEnd = false;
                        break;

                    case enItemLocation.Left:
                        cutStart = false;
                        break;
                }
            }

            double length;

            // Picks the extrusion length for this member from the lengths worked out above.
            switch (location)
            {
                case enItemLocation.Right:
                case enItemLocation.Left:
                    length = stileLength;
                    break;

                case enItemLocation.Bottom:
                    length = bottomLength;
                    break;

                case enItemLocation.Top:
                    length = topLength;
                    break;

                // For an unknown location the length is 0.
                default:
                    length = 0.0;
                    break;
            }

            // Each enabled cut contributes one plane and sets its cut value to 100 for the
            // extrusion call; disabled cuts stay at 0 and add no plane.
            double endCut = 0.0;
            double startCut = 0.0;
            List<Plane> list = new List<Plane>();

            // The end plane passes through (0,0,L), (w,0,L-w) and (0,100,L). X and Z change by
            // equal amounts, so the plane slopes 45° and removes a triangle of side w at the far
            // end.
            if (cutEnd)
            {
                Point3D p1 = new Point3D(0.0, 0.0, length);
                Point3D p2 = new Point3D(bodyWidth, 0.0, length - bodyWidth);
                Point3D p3 = new Point3D(0.0, 100.0, length);
                list.Add(new Plane(p1, p2, p3));
                endCut = 100.0;
            }

            // The start plane mirrors the end plane at Z = 0 and removes a triangle of side w at
            // the near end.
            if (cutStart)
            {
                Point3D p4 = new Point3D(0.0, 0.0, 0.0);
                Point3D p5 = new Point3D(0.0, 100.0, 0.0);
                Point3D p6 = new Point3D(bodyWidth, 0.0, bodyWidth);
                list.Add(new Plane(p4, p5, p6));
                startCut = 100.0;
            }

            // The profile drawing is imported as curves and extruded along local Z by the chosen
            // length. The solids are then shifted by the drawing's origin so that the profile sits
            // at the local origin.
            string dxfFile = (string)GetDxfFile(dxfInfo);
            List<CompositeCurve> list2 = ModelHelper.ImportDwg(((ModelProcess)modelProcess).M_ViewportLayout, dxfFile);
            List<Solid> list3 = ModelHelper.ExtrudeWithMaterial(modelProcess, list2, length, materialName, index, endCut, startCut, false);
            ModelHelper.PlaceSolidsAtOrigin(modelProcess, list3, GetOriginX(dxfInfo), GetOriginY(dxfInfo));

            // Each case maps local (0,0,0) to the member's start corner, the local Z axis along
            // the member and the local X axis across it. Every point is offset by transY.
            switch (location)
            {
                // The right stile runs from top-right down to bottom-right, with its width
                // pointing toward the left.
                case enItemLocation.Right:
                {
                    Point3D topRight = this.MapPoint(right, top, transY);
                    Point3D bottomRight = this.MapPoint(right, bottom, transY);
                    Point3D topLeft = this.MapPoint(left, top, transY);
                    // Its base line runs bottom to top, the opposite direction from the extrusion.
                    transformation = new Align3D(new Point3D(0.0, 0.0, 0.0), topRight, new Point3D(0.0, 0.0, 100.0), bottomRight, new Point3D(100.0, 0.0, 0.0), topLeft);
                    SetBaseLine(tDDoorItem, new Line((Point3D)ClonePoint(bottomRight), (Point3D)ClonePoint(topRight)));
                    break;
                }

                // The top rail runs left to right, with its width pointing downward.
                case enItemLocation.Top:
                {
                    Point3D topLeft = this.MapPoint(left, top, transY);
                    Point3D topRight = this.MapPoint(right, top, transY);
                    Point3D bottomLeft = this.MapPoint(left, bottom, transY);
                    transformation = new Align3D(new Point3D(0.0, 0.0, 0.0), topLeft, new Point3D(0.0, 0.0, 100.0), topRight, new Point3D(100.0, 0.0, 0.0), bottomLeft);
                    SetBaseLine(tDDoorItem, new Line((Point3D)ClonePoint(topLeft), (Point3D)ClonePoint(topRight)));
                    break;
                }

                // The left stile runs from bottom-left up to top-left, with its width pointing
                // right; its base line follows the same direction.
                case enItemLocation.Left:
                {
                    Point3D topLeft = this.MapPoint(left, top, transY);
                    Point3D bottomLeft = this.MapPoint(left, bottom, transY);
                    Point3D bottomRight = this.MapPoint(right, bottom, transY);
                    transformation = new Align3D(new Point3D(0.0, 0.0, 0.0), bottomLeft, new Point3D(0.0, 0.0, 100.0), topLeft, new Point3D(100.0, 0.0, 0.0), bottomRight);
                    SetBaseLine(tDDoorItem, new Line((Point3D)ClonePoint(bottomLeft), (Point3D)ClonePoint(topLeft)));
                    break;
                }

                // The bottom rail runs from bottom-right to bottom-left, with its width pointing
                // up. Unknown locations are placed like a bottom rail.
                case enItemLocation.Bottom:
                default:
                {
                    Point3D topRight = this.MapPoint(right, top, transY);
                    Point3D bottomRight = this.MapPoint(right, bottom, transY);
                    Point3D bottomLeft = this.MapPoint(left, bottom, transY);
                    transformation = new Align3D(new Point3D(0.0, 0.0, 0.0), bottomRight, new Point3D(0.0, 0.0, 100.0), bottomLeft, new Point3D(100.0, 0.0, 0.0), topRight);
                    SetBaseLine(tDDoorItem, new Line((Point3D)ClonePoint(bottomLeft), (Point3D)ClonePoint(bottomRight)));
                    break;
                }
            }

            // Cuts are applied in local coordinates, where the planes were defined, before the
            // solids are moved into place.
            ModelHelper.CutSolidsByPlanes(list3, list);
            ModelHelper.TransformSolid(list3, transformation);
            // The placed solids are appended to the member's entities.
            tDDoorItem.ItemEntitys.AddRange(list3);

            // Rails report the bound width and the profile width; stiles report the profile width
            // and the bound height. Narrowed rails therefore report the trimmed width.
            if (location == enItemLocation.Top || location == enItemLocation.Bottom)
            {
                SetWidth(tDDoorItem, right - left);
                SetHeight(tDDoorItem, GetWidth(dxfInfo));
            }
            else
            {
                SetWidth(tDDoorItem, GetWidth(dxfInfo));
                SetHeight(tDDoorItem, bottom - top);
            }

            return tDDoorItem;
        }

        /// <summary>
        /// Converts a drawing point to model space and then shifts its Y by the given offset. The
        /// Point2D helpers reach the Y of the 3D point.
        /// </summary>
        private Point3D MapPoint(float x, float y, double offsetY)
        {
            Point3D point3D = (Point3D)ToPoint3D(modelProcess, new PointF(x, y));
            // Writes the offset into the returned point itself, so each call needs its own
            // converted point.
            SetPointY(point3D, GetPointY(point3D) + offsetY);
            return point3D;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReloadDxfCache()
        {
            Support.StartupHelper.maj();
        }

        /// <summary>
        /// Returns the child collection itself, not a copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildItems(object b)
        {
            return ((DoorItem)b).ChildItems;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFanVisible(object b)
        {
            return ((DoorFan)b).Visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCasement(object b)
        {
            return ((DoorItem)b).FindCasement();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDistrict(object b)
        {
            return ((DoorItem)b).FindDistrict();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFrame(object b)
        {
            return ((DoorItem)b).FindFrame();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDistrictLeftItem(object b)
        {
            return ((DoorDistrict)b).LeftItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDistrictRightItem(object b)
        {
            return ((DoorDistrict)b).RightItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDistrictTopItem(object b)
        {
            return ((DoorDistrict)b).TopItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDistrictBottomItem(object b)
        {
            return ((DoorDistrict)b).BottomItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCreatedByBasePoint(object b)
        {
            return ((DoorDistrict)b).IsCreateByBasePoint;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetFrameMaterialId(object b)
        {
            return ((FrameSegment)b).MaterialID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetLeftFanMaterialId(object b)
        {
            return ((DoorFan)b).LeftFanMaterialID;
        }

        /// <summary>
        /// The argument order matters: the main material comes first and the sub material second.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitJoinInfo(object b, long MainMaterialID, long SubMaterialID)
        {
            return ((DxfHelper)b).GetDxfSplitJoinInfo(MainMaterialID, SubMaterialID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDxfInfo4(object b, long MaterialID)
        {
            return ((DxfHelper)b).GetDxfInfo(MaterialID);
        }

        /// <summary>
        /// Looks up the converted counterpart of a door item through the DXF helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindTdDoorItem(object b, object e)
        {
            return ((DxfHelper)b).FindTDDoorItem((DoorItem)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStileMaterialId(object b)
        {
            return ((DoorStile)b).MaterialID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetRightFanMaterialId(object b)
        {
            return ((DoorFan)b).RightFanMaterialID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetTopFanMaterialId(object b)
        {
            return ((DoorFan)b).TopFanMaterialID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetBottomFanMaterialId(object b)
        {
            return ((DoorFan)b).BottomFanMaterialID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFanLeftItem(object b, object e)
        {
            ((TDDoorFan)b).LeftItem = (TDDoorItem)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFanLeftItem(object b)
        {
            return ((TDDoorFan)b).LeftItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemName(object b, object e)
        {
            ((TDDoorItem)b).Name = (string)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFanRightItem(object b, object e)
        {
            ((TDDoorFan)b).RightItem = (TDDoorItem)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFanRightItem(object b)
        {
            return ((TDDoorFan)b).RightItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFanTopItem(object b, object e)
        {
            ((TDDoorFan)b).TopItem = (TDDoorItem)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFanTopItem(object b)
        {
            return ((TDDoorFan)b).TopItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFanBottomItem(object b, object e)
        {
            ((TDDoorFan)b).BottomItem = (TDDoorItem)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFanBottomItem(object b)
        {
            return ((TDDoorFan)b).BottomItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetItemFromItem(object b, object e)
        {
            ((TDDoorItem)b).FromItem = (DoorItem)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTdChildItems(object b)
        {
            return ((TDDoorItem)b).ChildItems;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTdChildItem(object b, object e)
        {
            ((TDDoorItemCollection)b).Add((TDDoorItem)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetLeft(object b)
        {
            return ((DoorItem)b).Left;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaseLine(object b)
        {
            return ((TDDoorItem)b).BaseLine;
        }

        /// <summary>
        /// Used for the left member's base line, whose length equals the distance between its two
        /// mapped points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLineLength(object b)
        {
            return ((Line)b).Length();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetBottom(object b)
        {
            return ((DoorItem)b).Bottom;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetTop(object b)
        {
            return ((DoorItem)b).Top;
        }

        /// <summary>
        /// Mapping from drawing coordinates to model space is handled by the model process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToPoint3D(object b, PointF point2D)
        {
            return ModelHelper.Point2Dto3D((ModelProcess)b, point2D);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetRight(object b)
        {
            return ((DoorItem)b).Right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enFanLockDirection GetFanLockDirection(object b)
        {
            return ((DoorFan)b).FanLockDirection;
        }

        /// <summary>
        /// Casts every argument back to its concrete type. The last one must be an Align3D, which
        /// the frame alignment in BuildCasementFan is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ImportFanLock(object b, object e, object o, object p, object s, object v, object x)
        {
            ModelHelper.ImportFanLockObj((ViewportLayout)b, (DoorFrame)e, (DxfHelper)o, (TDDoorFan)p, (Vector3D)s, (Vector3D)v, (Align3D)x);
        }

        /// <summary>
        /// The fan's actual bounds, used for every position and size of its members.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RectangleF GetActualBounds(object b)
        {
            return ((DoorFan)b).ActuallyBounds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetBodyWidth(object b)
        {
            return ((DxfInfo)b).BodyWidth;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGlassMidPointB(object b)
        {
            return ((DxfSplitJointInfo)b).GlassMidPointB;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPointX(object b)
        {
            return ((Point2D)b).X;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGlassMidPointA(object b)
        {
            return ((DxfSplitJointInfo)b).GlassMidPointA;
        }

        /// <summary>
        /// Math.Round with default midpoint handling, so exact halves round to the even digit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundValue(double b, int e)
        {
            return Math.Round(b, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInnerMidPointB(object b)
        {
            return ((DxfSplitJointInfo)b).InnerMidPointB;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPointY(object b)
        {
            return ((Point2D)b).Y;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInnerMidPointA(object b)
        {
            return ((DxfSplitJointInfo)b).InnerMidPointA;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetTransY(object b)
        {
            return ((TDDoorItem)b).TransY;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransX(object b, double value)
        {
            ((TDDoorItem)b).TransX = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTransY(object b, double value)
        {
            ((TDDoorItem)b).TransY = value;
        }

        /// <summary>
        /// Throws InvalidCastException if the argument is not a DoorLeafActive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enFanConnectType GetCellFanConnectType(object b)
        {
            return ((DoorLeafActive)b).CellFanConnectType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDxfFile(object b)
        {
            return ((DxfInfo)b).DxfFile;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetOriginX(object b)
        {
            return ((DxfInfo)b).OrginX;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetOriginY(object b)
        {
            return ((DxfInfo)b).OrginY;
        }

        /// <summary>
        /// Changes the point in place; MapPoint relies on this to apply its offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPointY(object b, double e)
        {
            ((Point2D)b).Y = e;
        }

        /// <summary>
        /// Base lines get copies, so they do not share point objects with the alignment points.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ClonePoint(object b)
        {
            return ((Point2D)b).Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBaseLine(object b, object e)
        {
            ((TDDoorItem)b).BaseLine = (Line)e;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWidth(object b, double value)
        {
            ((TDDoorItem)b).Width = value;
        }

        /// <summary>
        /// Profile width from the drawing info, reported as a rail's height or a stile's width.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetWidth(object b)
        {
            return ((DxfInfo)b).Width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeight(object b, double value)
        {
            ((TDDoorItem)b).Height = value;
        }
    }
}
