/*
 * Builds the 3D model items for one door frame. Each frame segment gets a section profile from the
 * frame's DXF helper. The profile curves are imported, then extruded along the segment or swept
 * along a shaped side. The ends are trimmed with planes, and the solids are moved into model
 * space. BuildFrameItem is the entry point. It creates the frame item and fills it with segment
 * items first, then cover items, then the items produced by the builders for stiles, casements,
 * sliding units, fillers and nested frames. BuildSegment, BuildSideSegment and BuildFrameCover all
 * append to the frameItem field, so they rely on BuildFrameItem having set it first.
 */
namespace App.DoorBuilding {
    #pragma warning disable 612, 618

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using ZalveZa.DoorDesign;
    using ZalveZa.TD;
    using ZalveZa.TD.DxfCommon;

    internal partial class FrameBuilder {
        /// <summary>
        /// The frame being converted. Its segments, outer bounds and child items drive every build
        /// step.
        /// </summary>
        private DoorFrame frame;
        private string materialName;
        /// <summary>
        /// Section and joint lookup for this frame, taken from modelProcess.FrameDxfHelper in the
        /// constructor. It also receives the frame item in its ModelItems list.
        /// </summary>
        private DxfHelper dxfHelper;
        /// <summary>
        /// Null until BuildFrameItem runs. It is the parent that every segment and cover item is
        /// added to.
        /// </summary>
        private TDDoorItem frameItem;
        private ModelProcess modelProcess;

        /// <summary>
        /// The frame must already have a helper registered in modelProcess.FrameDxfHelper, because
        /// every later section and joint lookup goes through the helper read here. InitializeModule
        /// and ddz run before any field is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FrameBuilder(ModelProcess modelProcess, DoorFrame frame, string materialName) {
            InitializeModule();
            ddz(this);
            this.frame = frame;
            this.materialName = materialName;
            this.modelProcess = modelProcess;
            dxfHelper = this.modelProcess.FrameDxfHelper[(DoorItem)frame];
        }

        /// <summary>
        /// Looks the section up by material id alone, without the struct type. It throws with a
        /// message built around the segment's series material name when nothing is found, so a
        /// caller can check a segment before building.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckSectionInfo(FrameSegment segment) {
            if (GetDxfInfoByMaterial(dxfHelper, GetMaterialId(segment)) == null) {
              throw new Exception((string)ConcatStrings("<", GetSeriesMaterialName(segment), ">截面信息未设置。"));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TDDoorItem BuildFrameItem() {
            // The item is created and registered in ModelItems before any geometry exists. A
            // zero-size frame therefore still yields a registered item, just with no children.
            frameItem = new TDDoorItem();
            SetFromItem(frameItem, frame);
            dxfHelper.ModelItems.Add(frameItem);
            if (IsFrameSizeZero(frame)) {
              return frameItem;
            }
            List<Solid> solids = new List<Solid>();
            int index = 0;
            // Segments are routed in a fixed order: the abnormal-side path, the base-point path,
            // skips for fictitious and abnormal segments, and finally the straight extrusion. The
            // index stays at the value set above and is passed unchanged to every builder.
            foreach (FrameSegment segment in frame.Segments) {
              // The abnormal-neighbour test applies only to visible segments of frames whose
              // DoorUnitID is at least 206. Such a segment takes the side path if it is abnormal
              // itself, or if a FrameSegment linked at either end of its DoorSide is abnormal. For
              // example, with unit 206 and a normal segment whose side's end link is an abnormal
              // FrameSegment, the segment is built by BuildSideSegment. With unit 205, the same
              // segment falls through to the checks below.
              if (GetDoorUnitId(frame) >= 206 && IsVisible(segment)) {
                if (IsAbnormal(segment)
                    || (GetStartLinkItem(GetSegmentSide(segment)) is FrameSegment && IsAbnormal(GetStartLinkItem(GetSegmentSide(segment))))
                    || (GetEndLinkItem(GetSegmentSide(segment)) is FrameSegment && IsAbnormal(GetEndLinkItem(GetSegmentSide(segment))))) {
                  BuildSideSegment(segment, index);
                  continue;
                }
              }
              // Segments created from a base point take the side path whatever the unit id.
              if (IsCreatedByBasePoint(segment)) {
                BuildSideSegment(segment, index);
                continue;
              }
              // Fictitious segments produce no geometry. Abnormal segments that did not qualify
              // above are dropped as well.
              if (IsFictitious(segment)) {
                continue;
              }
              if (IsAbnormal(segment)) {
                continue;
              }
              BuildSegment(segment, index);
            }
            // Covers are built after all segments and before the child items, which sets the order
            // of frameItem.ChildItems.
            BuildFrameCovers(index);
            AddChildItems(solids, (DoorItemCollection)GetChildItems(frame));
            return frameItem;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddChildItems(List<Solid> solids, DoorItemCollection items) {
            // Each recognised child type is handed to its own builder, and the result is added
            // directly under this frame's item. The child's own children are then walked
            // recursively and added to the same flat list. Items of other types add nothing
            // themselves, but their children are still visited.
            foreach (DoorItem item in (List<DoorItem>)items) {
              if (item is DoorStile) {
                int stileIndex = 0;
                TDDoorItem stileItem = new DoorStileModeling.StileDxfBuilder(modelProcess, dxfHelper, (DoorStile)item, materialName).BuildTDDoorItem(stileIndex);
                frameItem.ChildItems.Add(stileItem);
              }
              else if (item is DoorCasement) {
                int casementIndex = 0;
                TDDoorItem casementItem = new DoorFanImport.CasementFanConverter(modelProcess, dxfHelper, (DoorCasement)item, materialName).BuildDoorItem(casementIndex);
                frameItem.ChildItems.Add(casementItem);
              }
              else if (item is DoorSliding) {
                int slidingIndex = 0;
                TDDoorItem slidingItem = new SlidingDoorDrawing.SlidingDoorImporter(modelProcess, dxfHelper, (DoorSliding)item, materialName).BuildSlidingItem(slidingIndex);
                frameItem.ChildItems.Add(slidingItem);
              }
              else if (item is DoorFiller) {
                int fillerIndex = 0;
                DoorFiller filler = (DoorFiller)item;
                DoorModeling.DoorFillerExporter exporter = new DoorModeling.DoorFillerExporter(modelProcess, dxfHelper, filler, materialName);
                // The filler's item comes from the helper, not from the exporter. It is added to
                // the frame before exporter.day is called with the index.
                TDDoorItem fillerItem = dxfHelper.GetTDDoorFiller(filler);
                frameItem.ChildItems.Add(fillerItem);
                exporter.day(fillerIndex);
              }
              else if (item is DoorFrame) {
                // A nested frame gets a fresh FrameBuilder that builds its own subtree, including
                // its children. The continue skips the recursive walk, so those children are not
                // added a second time here.
                DoorFrame childFrame = (DoorFrame)item;
                TDDoorItem childFrameItem = new FrameBuilder(modelProcess, childFrame, materialName).BuildFrameItem();
                frameItem.ChildItems.Add(childFrameItem);
                continue;
              }
              if (((List<DoorItem>)item.ChildItems).Count > 0) {
                AddChildItems(solids, item.ChildItems);
              }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildSegment(FrameSegment segment, int index) {
            // These bounds from the segment are replaced below for the four known locations. For
            // any other location they stay as read here.
            float left = GetLeft(segment);
            float right = GetRight(segment);
            float top = GetTop(segment);
            float bottom = GetBottom(segment);
            int structType = (int)GetStructType(segment);
            float thickness = GetThickness(segment);
            float startWidth = 0f;
            float endWidth = 0f;
            // The profile is chosen by struct type plus material, which is stricter than the
            // material-only check in CheckSectionInfo.
            DxfInfo dxfInfo = (DxfInfo)GetDxfInfoByStruct(dxfHelper, structType, GetMaterialId(segment));
            if (dxfInfo == null) {
              throw new Exception((string)ConcatStrings("<", GetSeriesMaterialName(segment), ">截面信息未设置。"));
            }
            // True means this end gets a bevel plane. It is cleared when the end meets a stile
            // split, an overlap link, a normal link, or a fictitious neighbour.
            bool cutStart = true;
            bool cutEnd = true;
            float startOffset = 0f;
            float endOffset = 0f;

            // At a stile split, the stile's body width becomes the end width. The offset is the
            // stile's glass-mid X minus its inner-mid X, plus the lap joint's LeftMidPointB X
            // minus GlassMidPointA X, rounded to one decimal away from zero. For example,
            // glass-mid 20, inner-mid 5, B 3 and A 1 give 15 + 2 = 17.0.
            if (GetSplitByStile(GetStartNode(segment)) != null) {
              cutStart = false;
              long startStileId = GetStileMaterialId(GetSplitByStile(GetStartNode(segment)));
              DxfLapJointInfo startJoint = (DxfLapJointInfo)GetDxfLapJoinInfo2(dxfHelper, startStileId, GetMaterialId(segment));
              DxfInfo startStileInfo = (DxfInfo)GetDxfInfoByMaterial(dxfHelper, startStileId);
              startWidth = (float)GetBodyWidth(startStileInfo);
              startOffset = (float)RoundTo(GetPointX(GetGlassMidPoint(startStileInfo)) - GetPointX(GetInnerMidPoint(startStileInfo)) + (GetPointX(GetLeftMidPointB(startJoint)) - GetPointX(GetGlassMidPointA(startJoint))), 1, MidpointRounding.AwayFromZero);
            }
            else {
              FrameSegment startOwner;
              FrameSegment startLinked;
              enFrameSegmentLinkType startLinkType;
              enItemLocation startLocationA, startLocationB;
              ((FrameNodeInfo)GetStartNode(segment)).ConvertNodeInfo(segment, out startOwner, out startLinked, out startLinkType, out startLocationA, out startLocationB);
              // The neighbour's section body width sets how deep the bevel plane slopes at this
              // end.
              DxfInfo startLinkedInfo = (DxfInfo)GetDxfInfoByStruct(dxfHelper, (int)GetStructType(startLinked), GetMaterialId(startLinked));
              startWidth = (float)GetBodyWidth(startLinkedInfo);
              // An overlapping end is never bevelled. When the neighbour is real, the segment is
              // pulled back by the neighbour's body width plus the lap joint's B minus A. For
              // example, 40 + (3 - 1) gives 42.0. A fictitious neighbour leaves the offset at 0.
              if (startLinkType == enFrameSegmentLinkType.Overlap) {
                cutStart = false;
                if (startLinked != null && !IsFictitious(startLinked)) {
                  DxfLapJointInfo startLapJoint = (DxfLapJointInfo)GetDxfLapJoinInfo2(dxfHelper, GetMaterialId(startLinked), GetMaterialId(segment));
                  startOffset = (float)RoundTo(GetBodyWidth(startLinkedInfo) + (GetPointX(GetLeftMidPointB(startLapJoint)) - GetPointX(GetGlassMidPointA(startLapJoint))), 1, MidpointRounding.AwayFromZero);
                }
              }
              else if (startLinkType == enFrameSegmentLinkType.Normal) {
                cutStart = false;
              }
              else if (startLinked != null && IsFictitious(startLinked)) {
                cutStart = false;
              }
            }

            // The end node is handled exactly like the start node, filling cutEnd, endWidth and
            // endOffset.
            if (GetSplitByStile(GetEndNode(segment)) != null) {
              cutEnd = false;
              long endStileId = GetStileMaterialId(GetSplitByStile(GetEndNode(segment)));
              DxfLapJointInfo endJoint = (DxfLapJointInfo)GetDxfLapJoinInfo2(dxfHelper, endStileId, GetMaterialId(segment));
              DxfInfo endStileInfo = (DxfInfo)GetDxfInfoByMaterial(dxfHelper, endStileId);
              endWidth = (float)GetBodyWidth(endStileInfo);
              endOffset = (float)RoundTo(GetPointX(GetGlassMidPoint(endStileInfo)) - GetPointX(GetInnerMidPoint(endStileInfo)) + (GetPointX(GetLeftMidPointB(endJoint)) - GetPointX(GetGlassMidPointA(endJoint))), 1, MidpointRounding.AwayFromZero);
            }
            else {
              FrameSegment endOwner;
              FrameSegment endLinked;
              enFrameSegmentLinkType endLinkType;
              enItemLocation endLocationA, endLocationB;
              ((FrameNodeInfo)GetEndNode(segment)).ConvertNodeInfo(segment, out endOwner, out endLinked, out endLinkType, out endLocationA, out endLocationB);
              DxfInfo endLinkedInfo = (DxfInfo)GetDxfInfoByStruct(dxfHelper, (int)GetStructType(endLinked), GetMaterialId(endLinked));
              endWidth = (float)GetBodyWidth(endLinkedInfo);
              if (endLinkType == enFrameSegmentLinkType.Overlap) {
                cutEnd = false;
                if (endLinked != null && !IsFictitious(endLinked)) {
                  DxfLapJointInfo endLapJoint = (DxfLapJointInfo)GetDxfLapJoinInfo2(dxfHelper, GetMaterialId(endLinked), GetMaterialId(segment));
                  endOffset = (float)RoundTo(GetBodyWidth(endLinkedInfo) + (GetPointX(GetLeftMidPointB(endLapJoint)) - GetPointX(GetGlassMidPointA(endLapJoint))), 1, MidpointRounding.AwayFromZero);
                }
              }
              else if (endLinkType == enFrameSegmentLinkType.Normal) {
                cutEnd = false;
              }
              else if (endLinked != null && IsFictitious(endLinked)) {
                cutEnd = false;
              }
            }

            PointF basePoint;
            // For a left segment, the profile spans body width to the right of the base line, and
            // the offsets shorten it from both ends. For example, a start of (0,0), an end of
            // (0,2000), body 60 and offsets 17 and 0 give left 0, right 60, top 17 and bottom
            // 2000.
            if (GetSegmentLocation(segment) == enItemLocation.Left) {
              basePoint = GetBaseLinePStart(segment);
              left = basePoint.X;
              basePoint = GetBaseLinePStart(segment);
              right = basePoint.X + (float)GetBodyWidth(dxfInfo);
              basePoint = GetBaseLinePStart(segment);
              top = basePoint.Y + startOffset;
              basePoint = GetBaseLinePEnd(segment);
              bottom = basePoint.Y - endOffset;
            }
            else if (GetSegmentLocation(segment) == enItemLocation.Right) {
              // For Right and Top, the cut flags and end widths are swapped so that they pair with
              // the plane ends chosen by the alignment below. The offsets are not swapped, because
              // they are applied directly to the base line's start and end.
              bool cutSwap = cutEnd;
              cutEnd = cutStart;
              cutStart = cutSwap;
              float widthSwap = startWidth;
              startWidth = endWidth;
              endWidth = widthSwap;
              basePoint = GetBaseLinePStart(segment);
              left = basePoint.X - (float)GetBodyWidth(dxfInfo);
              basePoint = GetBaseLinePStart(segment);
              right = basePoint.X;
              basePoint = GetBaseLinePStart(segment);
              top = basePoint.Y + startOffset;
              basePoint = GetBaseLinePEnd(segment);
              bottom = basePoint.Y - endOffset;
            }
            else if (GetSegmentLocation(segment) == enItemLocation.Top) {
              bool cutSwap = cutEnd;
              cutEnd = cutStart;
              cutStart = cutSwap;
              float widthSwap = startWidth;
              startWidth = endWidth;
              endWidth = widthSwap;
              basePoint = GetBaseLinePStart(segment);
              left = basePoint.X + startOffset;
              basePoint = GetBaseLinePEnd(segment);
              right = basePoint.X - endOffset;
              basePoint = GetBaseLinePStart(segment);
              top = basePoint.Y;
              basePoint = GetBaseLinePEnd(segment);
              bottom = basePoint.Y + (float)GetBodyWidth(dxfInfo);
            }
            else if (GetSegmentLocation(segment) == enItemLocation.Bottom) {
              // A bottom segment's body width extends from the base line toward smaller Y.
              basePoint = GetBaseLinePStart(segment);
              left = basePoint.X + startOffset;
              basePoint = GetBaseLinePEnd(segment);
              right = basePoint.X - endOffset;
              basePoint = GetBaseLinePStart(segment);
              top = basePoint.Y - (float)GetBodyWidth(dxfInfo);
              basePoint = GetBaseLinePEnd(segment);
              bottom = basePoint.Y;
            }

            double length;
            enItemLocation location = GetSegmentLocation(segment);
            // The extrusion length runs along the segment's axis. With the left example above, it
            // is 2000 - 17 = 1983. Any location that is not Left or Right uses the horizontal
            // extent.
            if (location == enItemLocation.Left || location == enItemLocation.Right) {
              length = bottom - top;
            }
            else {
              length = right - left;
            }
            double offsetY = 0d;
            double startDepth = 0d;
            double endDepth = 0d;
            List<Plane> planes = new List<Plane>();
            // The start plane contains the local Y direction at z = length. Across the thickness
            // it drops by startWidth in z. For example, thickness 60 and startWidth 60 give a
            // 45-degree bevel. A non-zero depth is passed to the extrusion only for ends that will
            // be cut.
            if (cutStart) {
              Point3D startPlaneA = new Point3D(0d, 0d, length);
              Point3D startPlaneB = new Point3D(thickness, 0d, length - startWidth);
              Point3D startPlaneC = new Point3D(0d, 100d, length);
              planes.Add(new Plane(startPlaneA, startPlaneB, startPlaneC));
              startDepth = 100d;
            }
            if (cutEnd) {
              // The end plane mirrors the start plane at z = 0, rising by endWidth across the
              // thickness.
              Point3D endPlaneA = new Point3D(0d, 0d, 0d);
              Point3D endPlaneB = new Point3D(0d, 100d, 0d);
              Point3D endPlaneC = new Point3D(thickness, 0d, endWidth);
              planes.Add(new Plane(endPlaneA, endPlaneB, endPlaneC));
              endDepth = 100d;
            }
            string dxfFile = (string)GetDxfFile(dxfInfo);
            List<CompositeCurve> curves = ModelHelper.ImportDwg(modelProcess.M_ViewportLayout, dxfFile);
            // The solids are extruded in profile space, with the extrusion axis along local Z.
            // They are then shifted by the section's stored origin.
            List<Solid> solids = ModelHelper.ExtrudeWithMaterial(modelProcess, curves, length, materialName, index, startDepth, endDepth, false);
            ModelHelper.PlaceSolidsAtOrigin(modelProcess, solids, GetOriginX(dxfInfo), GetOriginY(dxfInfo));

            Transformation transform;
            // Align3D maps the local origin, the +Z point at 100 and the +X point at 100 onto
            // three rectangle corners. Z therefore runs along the segment and X across its width.
            // For Left, the origin lands on the bottom-left corner with Z pointing up. For Top, it
            // lands on the top-left corner with Z pointing right. For Right, it lands on the
            // top-right corner with Z pointing down. For Bottom, it lands on the bottom-right
            // corner with Z pointing left.
            switch (GetSegmentLocation(segment)) {
            case enItemLocation.Top: {
                Point3D topA = (Point3D)ToPoint3D(modelProcess, new PointF(left, top));
                Point3D topB = (Point3D)ToPoint3D(modelProcess, new PointF(right, top));
                Point3D topC = (Point3D)ToPoint3D(modelProcess, new PointF(left, bottom));
                topA.Y += offsetY;
                topB.Y += offsetY;
                topC.Y += offsetY;
                transform = new Align3D(new Point3D(0d, 0d, 0d), topA, new Point3D(0d, 0d, 100d), topB, new Point3D(100d, 0d, 0d), topC);
                break;
              }
            case enItemLocation.Left: {
                Point3D leftA = (Point3D)ToPoint3D(modelProcess, new PointF(left, top));
                Point3D leftB = (Point3D)ToPoint3D(modelProcess, new PointF(left, bottom));
                Point3D leftC = (Point3D)ToPoint3D(modelProcess, new PointF(right, bottom));
                leftA.Y += offsetY;
                leftB.Y += offsetY;
                leftC.Y += offsetY;
                transform = new Align3D(new Point3D(0d, 0d, 0d), leftB, new Point3D(0d, 0d, 100d), leftA, new Point3D(100d, 0d, 0d), leftC);
                break;
              }
            case enItemLocation.Right: {
                Point3D rightA = (Point3D)ToPoint3D(modelProcess, new PointF(right, top));
                Point3D rightB = (Point3D)ToPoint3D(modelProcess, new PointF(right, bottom));
                Point3D rightC = (Point3D)ToPoint3D(modelProcess, new PointF(left, top));
                rightA.Y += offsetY;
                rightB.Y += offsetY;
                rightC.Y += offsetY;
                transform = new Align3D(new Point3D(0d, 0d, 0d), rightA, new Point3D(0d, 0d, 100d), rightB, new Point3D(100d, 0d, 0d), rightC);
                break;
              }
            default: {
                Point3D bottomA = (Point3D)ToPoint3D(modelProcess, new PointF(right, top));
                Point3D bottomB = (Point3D)ToPoint3D(modelProcess, new PointF(right, bottom));
                Point3D bottomC = (Point3D)ToPoint3D(modelProcess, new PointF(left, bottom));
                bottomA.Y += offsetY;
                bottomB.Y += offsetY;
                bottomC.Y += offsetY;
                transform = new Align3D(new Point3D(0d, 0d, 0d), bottomB, new Point3D(0d, 0d, 100d), bottomC, new Point3D(100d, 0d, 0d), bottomA);
                break;
              }
            }
            // The planes are defined in profile space at z = 0 and z = length, so the cut has to
            // happen before the transform moves the solids.
            ModelHelper.CutSolidsByPlanes(solids, planes);
            ModelHelper.TransformSolid(solids, transform);

            TDDoorItem item = new TDDoorItem();
            // Locations other than the four sides keep the bare name "Frame".
            string name = "Frame";
            switch (GetSegmentLocation(segment)) {
            case enItemLocation.Top:
              name = (string)ConcatTwo(name, "Top");
              break;
            case enItemLocation.Bottom:
              name = (string)ConcatTwo(name, "Bottom");
              break;
            case enItemLocation.Left:
              name = (string)ConcatTwo(name, "Left");
              break;
            case enItemLocation.Right:
              name = (string)ConcatTwo(name, "Right");
              break;
            }
            // FileCounts lives on ModelHelper and is shared by every builder. The first item with
            // a given name gets 0 and each later one gets the next number. For example, the third
            // top segment built is named FrameTop2.
            int count = 0;
            if (!ModelHelper.FileCounts.ContainsKey(name)) {
              ModelHelper.FileCounts.Add(name, count);
            }
            else {
              count = ModelHelper.FileCounts[name] + 1;
              ModelHelper.FileCounts[name] = count;
            }
            SetName(item, ConcatObjects(name, count));
            SetFromItem(item, segment);
            item.ItemEntitys.AddRange(solids);
            location = GetSegmentLocation(segment);
            // The reported size puts the segment's own length along its run and the section width
            // across it. That is why width and height swap between horizontal and vertical
            // segments.
            if (location == enItemLocation.Top || location == enItemLocation.Bottom) {
              SetWidth(item, GetWidth(segment));
              SetHeight(item, GetDxfWidth(dxfInfo));
            }
            else {
              SetWidth(item, GetDxfWidth(dxfInfo));
              SetHeight(item, GetHeight(segment));
            }
            AddTDDoorItem(GetDxfChildItems(frameItem), item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildSideSegment(FrameSegment segment, int index) {
            float width;
            PointF point1, point2, point3, point4, point5, point6;
            ((DoorSide)GetSegmentSide(segment)).Get3DInfo(out width, out point1, out point2, out point3, out point4, out point5, out point6);
            double extrudeLength = width;
            // Side segments look the section up by material only, unlike BuildSegment. A missing
            // section throws the same message.
            DxfInfo dxfInfo = (DxfInfo)GetDxfInfoByMaterial(dxfHelper, GetMaterialId(segment));
            if (dxfInfo == null) {
              throw new Exception((string)ConcatStrings("<", GetSeriesMaterialName(segment), ">截面信息未设置。"));
            }
            double offsetY = 0d;
            string dxfFile = (string)GetDxfFile(dxfInfo);
            List<CompositeCurve> curves = ModelHelper.ImportDwg(modelProcess.M_ViewportLayout, dxfFile);
            TDDoorItem item = new TDDoorItem();
            SetName(item, "Frame");
            SetFromItem(item, segment);
            // For a window-type side, the curves are shifted by the section origin before
            // sweeping. The sweep follows a path built from the side, and the result is trimmed by
            // CutDoorSide using the section height. It is then placed with a zero offset, since
            // the origin has already been applied.
            if (GetAbnormalType(GetSegmentSide(segment)) == enAbnormalType.Window) {
              DoorSide side = (DoorSide)GetSegmentSide(segment);
              ModelHelper.TranslateEntities(new List<Entity>(curves), new Vector3D(GetOriginX(dxfInfo), GetOriginY(dxfInfo), 0d));
              CompositeCurve path = ModelHelper.BuildDoorSideCurve(modelProcess, side, curves);
              List<Solid> sweptSolids = ModelHelper.SweepCurvesToSolids(modelProcess, curves, path, materialName, index);
              ModelHelper.CutDoorSide(modelProcess, sweptSolids, side, GetDxfHeight(dxfInfo));
              ModelHelper.PlaceSolidsAtOrigin(modelProcess, sweptSolids, 0d, 0d);
              item.ItemEntitys.AddRange(sweptSolids);
              // The width is the chord from the side's start point to its end point. The height is
              // the middle point's distance to that chord, rounded by Round2. For example, a start
              // of (0,0), an end of (1000,0) and a middle of (500,120) give a width of 1000 and a
              // height of 120.
              SetWidth(item, GetTwoPointsLength(GetStartPoint(side), GetEndPoint(side)));
              SetHeight(item, Round2(GetPointToLineDistance(GetMiddlePoint(side), GetStartPoint(side), GetEndPoint(side))));
            }
            else {
              // Otherwise the profile is extruded straight for the side's width. The first plane
              // passes through point3 and point4 and runs along model Y. The second passes through
              // point5 and point6 and also runs along model Y.
              List<Solid> solids = ModelHelper.ExtrudeWithMaterialSimple(modelProcess, curves, extrudeLength, materialName, index, false);
              ModelHelper.PlaceSolidsAtOrigin(modelProcess, solids, GetOriginX(dxfInfo), GetOriginY(dxfInfo));
              List<Plane> planes = new List<Plane>();
              Point3D firstPlaneA = (Point3D)ToPoint3D(modelProcess, point3);
              Point3D firstPlaneB = (Point3D)ToPoint3D(modelProcess, point3);
              firstPlaneB.Y += 100d;
              Point3D firstPlaneC = (Point3D)ToPoint3D(modelProcess, point4);
              planes.Add(new Plane(firstPlaneA, firstPlaneB, firstPlaneC));
              Point3D secondPlaneA = (Point3D)ToPoint3D(modelProcess, point5);
              Point3D secondPlaneB = (Point3D)ToPoint3D(modelProcess, point6);
              Point3D secondPlaneC = (Point3D)ToPoint3D(modelProcess, point5);
              secondPlaneC.Y += 100d;
              planes.Add(new Plane(secondPlaneA, secondPlaneB, secondPlaneC));
              Point3D alignB = (Point3D)ToPoint3D(modelProcess, point5);
              Point3D alignA = (Point3D)ToPoint3D(modelProcess, point1);
              Point3D alignC = (Point3D)ToPoint3D(modelProcess, point2);
              alignB.Y += offsetY;
              alignA.Y += offsetY;
              alignC.Y += offsetY;
              // The local origin goes to point1, +Z toward point5 and +X toward point2. Here the
              // solids are transformed before cutting, because these planes are already in model
              // space.
              Transformation transform = new Align3D(new Point3D(0d, 0d, 0d), alignA, new Point3D(0d, 0d, 100d), alignB, new Point3D(100d, 0d, 0d), alignC);
              ModelHelper.TransformSolid(solids, transform);
              ModelHelper.CutSolidsByPlanes(solids, planes);
              item.ItemEntitys.AddRange(solids);
              // The item is named plain "Frame" with no counter. Its height is the segment
              // thickness.
              SetWidth(item, width);
              SetHeight(item, GetThickness(segment));
            }
            AddTDDoorItem(GetDxfChildItems(frameItem), item);
        }

        /// <summary>
        /// Adds covers around the frame's outer rectangle. Only the sides whose split joint exists
        /// get a cover, and every offset below is read from the top joint, or from the side or
        /// bottom joint when there is no top joint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildFrameCovers(int index) {
            GetDxfInfoByMaterial(dxfHelper, 1L);
            DxfInfo coverInfo = (DxfInfo)GetDxfInfoByMaterial(dxfHelper, 60L);
            DxfSplitJointInfo topJoint = (DxfSplitJointInfo)GetDxfSplitJoinInfo2(dxfHelper, 60, enDxfSplitType.FrameCover_Top);
            DxfSplitJointInfo sideJoint = (DxfSplitJointInfo)GetDxfSplitJoinInfo2(dxfHelper, 60, enDxfSplitType.FrameCover_LeftRight);
            DxfSplitJointInfo bottomJoint = (DxfSplitJointInfo)GetDxfSplitJoinInfo2(dxfHelper, 60, enDxfSplitType.FrameCover_Down);
            // Without a section for material 60 there is nothing to build. The same holds when
            // none of the three cover joints exist.
            if (coverInfo == null) {
              return;
            }
            if (topJoint == null && sideJoint == null && bottomJoint == null) {
              return;
            }
            // One joint supplies every measurement below, taken in the order top, then side, then
            // bottom.
            DxfSplitJointInfo joint = topJoint ?? sideJoint ?? bottomJoint;
            List<PointF> points = new List<PointF>();
            float left = GetLeft(frame);
            float right = GetRight(frame);
            float top = GetTop(frame);
            float bottom = GetBottom(frame);
            // The corners run bottom-left, top-left, top-right, bottom-right. The four side
            // thicknesses are added in the matching edge order: left, top, right, bottom.
            points.Add(new PointF(left, bottom));
            points.Add(new PointF(left, top));
            points.Add(new PointF(right, top));
            points.Add(new PointF(right, bottom));
            List<DoorSide> sides = new List<DoorSide>();
            // glassOffset is twice glass-mid A X minus inner-mid A X. The inset is glass-mid B X
            // minus (glass-mid A X minus glassOffset) minus the cover width. For example, A = 10,
            // inner = 4, B = 30 and cover width 20 give glassOffset 12 and an inset of 30 - (10 -
            // 12) - 20 = 12.
            double glassOffset = (GetPointX(GetSplitGlassMidPointA(joint)) - GetPointX(GetSplitInnerMidPointA(joint))) * 2d;
            // The Y shift between the two inner-mid points is rounded to four places and flips
            // sign in front view. BuildFrameCover later uses it to move each cover along model Y.
            double offsetY = RoundDouble(GetPointY(GetSplitInnerMidPointB(joint)) - GetPointY(GetSplitInnerMidPointA(joint)), 4);
            if (modelProcess.isFrontView) {
              offsetY = -offsetY;
            }
            float inset = (float)(GetPointX(GetSplitGlassMidPointB(joint)) - (GetPointX(GetSplitGlassMidPointA(joint)) - glassOffset) - GetDxfWidth(coverInfo));
            // An edge whose joint is missing gets zero inset here and zero thickness in the second
            // pass. BuildFrameCover is then skipped for that edge.
            float sideInset = sideJoint != null ? inset : 0f;
            float topInset = topJoint != null ? inset : 0f;
            float bottomInset = bottomJoint != null ? inset : 0f;
            sides.Add(new DoorSide(sideInset));
            sides.Add(new DoorSide(topInset));
            sides.Add(new DoorSide(sideInset));
            sides.Add(new DoorSide(bottomInset));
            // The first pass insets the frame rectangle. The inner start base points of the
            // resulting sides become the new corner list, reusing the same list after clearing it.
            DoorHelper.GetDoorSidePoints(points, sides);
            ClearPoints(points);
            foreach (DoorSide side in sides) {
              points.Add(GetStartBasePointInner(side));
            }
            ClearSides(sides);
            float coverWidth = (float)GetDxfWidth(coverInfo);
            float sideWidth = sideJoint != null ? coverWidth : 0f;
            float topWidth = topJoint != null ? coverWidth : 0f;
            float bottomWidth = bottomJoint != null ? coverWidth : 0f;
            sides.Add(new DoorSide(sideWidth));
            sides.Add(new DoorSide(topWidth));
            sides.Add(new DoorSide(sideWidth));
            sides.Add(new DoorSide(bottomWidth));
            // The second pass lays cover-width sides along the inset rectangle, producing one
            // cover side per edge.
            DoorHelper.GetDoorSidePoints(points, sides);
            foreach (DoorSide side in sides) {
              if (GetSideThickness(side) > 0f) {
                BuildFrameCover(side, offsetY, index);
              }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildFrameCover(DoorSide side, double offsetY, int index) {
            float width;
            PointF point1, point2, point3, point4, point5, point6;
            side.Get3DInfo(out width, out point1, out point2, out point3, out point4, out point5, out point6);
            double extrudeLength = width;
            // The cover section is fetched again by material 60. Sides with no thickness return
            // before any import.
            DxfInfo coverInfo = (DxfInfo)GetDxfInfoByMaterial(dxfHelper, 60L);
            if (GetSideThickness(side) <= 0f) {
              return;
            }
            string dxfFile = (string)GetDxfFile(coverInfo);
            List<CompositeCurve> curves = ModelHelper.ImportDwg(modelProcess.M_ViewportLayout, dxfFile);
            TDDoorItem item = new TDDoorItem();
            SetName(item, "FrameCover");
            // Covers record the frame, not a segment, as their source item.
            SetFromItem(item, frame);
            // A window-type cover is swept along a path from its side, trimmed by the cover
            // section height, and placed at the section origin after the sweep.
            if (GetAbnormalType(side) == enAbnormalType.Window) {
              CompositeCurve path = ModelHelper.BuildDoorSideCurve(modelProcess, side, curves);
              List<Solid> sweptSolids = ModelHelper.SweepCurvesToSolids(modelProcess, curves, path, materialName, index);
              ModelHelper.CutDoorSide(modelProcess, sweptSolids, side, GetDxfHeight(coverInfo));
              ModelHelper.PlaceSolidsAtOrigin(modelProcess, sweptSolids, GetOriginX(coverInfo), GetOriginY(coverInfo));
              item.ItemEntitys.AddRange(sweptSolids);
            }
            else {
              double bodyWidth = GetBodyWidth(coverInfo);
              // A straight cover is extruded with the section body width passed as both end
              // depths. It is then cut by the same two planes as a side segment.
              List<Solid> solids = ModelHelper.ExtrudeWithMaterial(modelProcess, curves, extrudeLength, materialName, index, bodyWidth, bodyWidth, false);
              ModelHelper.PlaceSolidsAtOrigin(modelProcess, solids, GetOriginX(coverInfo), GetOriginY(coverInfo));
              List<Plane> planes = new List<Plane>();
              Point3D firstPlaneA = (Point3D)ToPoint3D(modelProcess, point3);
              Point3D firstPlaneB = (Point3D)ToPoint3D(modelProcess, point3);
              firstPlaneB.Y += 100d;
              Point3D firstPlaneC = (Point3D)ToPoint3D(modelProcess, point4);
              planes.Add(new Plane(firstPlaneA, firstPlaneB, firstPlaneC));
              Point3D secondPlaneA = (Point3D)ToPoint3D(modelProcess, point5);
              Point3D secondPlaneB = (Point3D)ToPoint3D(modelProcess, point6);
              Point3D secondPlaneC = (Point3D)ToPoint3D(modelProcess, point5);
              secondPlaneC.Y += 100d;
              planes.Add(new Plane(secondPlaneA, secondPlaneB, secondPlaneC));
              Point3D alignB = (Point3D)ToPoint3D(modelProcess, point5);
              Point3D alignA = (Point3D)ToPoint3D(modelProcess, point1);
              Point3D alignC = (Point3D)ToPoint3D(modelProcess, point2);
              // Only the alignment points get offsetY, so the whole cover shifts along model Y by
              // the joint's inner-mid difference.
              alignB.Y += offsetY;
              alignA.Y += offsetY;
              alignC.Y += offsetY;
              Transformation transform = new Align3D(new Point3D(0d, 0d, 0d), alignA, new Point3D(0d, 0d, 100d), alignB, new Point3D(100d, 0d, 0d), alignC);
              ModelHelper.TransformSolid(solids, transform);
              ModelHelper.CutSolidsByPlanes(solids, planes);
              item.ItemEntitys.AddRange(solids);
            }
            AddTDDoorItem(GetDxfChildItems(frameItem), item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeModule() {
            Support.StartupHelper.maj();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetMaterialId(object b) {
            return ((FrameSegment)b).MaterialID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDxfInfoByMaterial(object b, long MaterialID) {
            return ((DxfHelper)b).GetDxfInfo(MaterialID);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSeriesMaterialName(object b) {
            return ((FrameSegment)b).SeriesMaterialName;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object b, object e, object o) {
            return string.Concat((string)b, (string)e, (string)o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFromItem(object b, object e) {
            ((TDDoorItem)b).FromItem = (DoorItem)e;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFrameSizeZero(object b) {
            return ((DoorFrame)b).FrameSizeIsZero;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDoorUnitId(object b) {
            return ((DoorFrame)b).DoorUnitID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsVisible(object b) {
            return ((FrameSegment)b).Visible;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAbnormal(object b) {
            return ((FrameSegment)b).IsAbnormal;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSegmentSide(object b) {
            return ((FrameSegment)b).SegmentSide;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartLinkItem(object b) {
            return ((DoorSide)b).StartLinkItem;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEndLinkItem(object b) {
            return ((DoorSide)b).EndLinkItem;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCreatedByBasePoint(object b) {
            return ((FrameSegment)b).IsCreateByBasePoint;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsFictitious(object b) {
            return ((FrameSegment)b).IsFictitious;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetChildItems(object b) {
            return ((DoorItem)b).ChildItems;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetLeft(object b) {
            return ((DoorItem)b).Left;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetRight(object b) {
            return ((DoorItem)b).Right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetTop(object b) {
            return ((DoorItem)b).Top;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetBottom(object b) {
            return ((DoorItem)b).Bottom;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enStructType GetStructType(object b) {
            return ((FrameSegment)b).StructType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetThickness(object b) {
            return ((FrameSegment)b).Thickness;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDxfInfoByStruct(object b, int StructType, long MaterialID) {
            return ((DxfHelper)b).GetDxfInfo(StructType, MaterialID);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartNode(object b) {
            return ((FrameSegment)b).StartNode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitByStile(object b) {
            return ((FrameNodeInfo)b).SplitByStile;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStileMaterialId(object b) {
            return ((DoorStile)b).MaterialID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDxfLapJoinInfo2(object b, long MainMaterialID, long SubMaterialID) {
            return ((DxfHelper)b).GetDxfLapJoinInfo(MainMaterialID, SubMaterialID);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetBodyWidth(object b) {
            return ((DxfInfo)b).BodyWidth;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGlassMidPoint(object b) {
            return ((DxfInfo)b).GlassMidPoint;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPointX(object b) {
            return ((Point2D)b).X;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInnerMidPoint(object b) {
            return ((DxfInfo)b).InnerMidPoint;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLeftMidPointB(object b) {
            return ((DxfLapJointInfo)b).LeftMidPointB;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGlassMidPointA(object b) {
            return ((DxfLapJointInfo)b).GlassMidPointA;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundTo(double b, int e, MidpointRounding o) {
            return Math.Round(b, e, o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEndNode(object b) {
            return ((FrameSegment)b).EndNode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enItemLocation GetSegmentLocation(object b) {
            return ((FrameSegment)b).SegmentLocation;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointF GetBaseLinePStart(object b) {
            return ((DoorItem)b).BaseLinePStart;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointF GetBaseLinePEnd(object b) {
            return ((DoorItem)b).BaseLinePEnd;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDxfFile(object b) {
            return ((DxfInfo)b).DxfFile;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetOriginX(object b) {
            return ((DxfInfo)b).OrginX;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetOriginY(object b) {
            return ((DxfInfo)b).OrginY;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToPoint3D(object b, PointF point2D) {
            return ModelHelper.Point2Dto3D((ModelProcess)b, point2D);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPointY(object b) {
            return ((Point2D)b).Y;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPointY(object b, double e) {
            ((Point2D)b).Y = e;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object b, object e) {
            return string.Concat((string)b, (string)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object b, object e) {
            return string.Concat(b, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetName(object b, object e) {
            ((TDDoorItem)b).Name = (string)e;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetWidth(object b) {
            return ((DoorItem)b).Width;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWidth(object b, double value) {
            ((TDDoorItem)b).Width = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDxfWidth(object b) {
            return ((DxfInfo)b).Width;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHeight(object b, double value) {
            ((TDDoorItem)b).Height = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetHeight(object b) {
            return ((DoorItem)b).Height;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDxfChildItems(object b) {
            return ((TDDoorItem)b).ChildItems;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTDDoorItem(object b, object e) {
            ((TDDoorItemCollection)b).Add((TDDoorItem)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDxfSplitJoinInfo2(object b, int SubMaterialID, enDxfSplitType DxfSplitType) {
            return ((DxfHelper)b).GetDxfSplitJoinInfo(SubMaterialID, DxfSplitType);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static enAbnormalType GetAbnormalType(object b) {
            return ((DoorSide)b).AbnormalType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetDxfHeight(object b) {
            return ((DxfInfo)b).Height;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointF GetStartPoint(object b) {
            return ((DoorSide)b).StartPoint;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointF GetEndPoint(object b) {
            return ((DoorSide)b).EndPoint;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetTwoPointsLength(PointF b, PointF e) {
            return DoorHelper.GetTwoPointsLength(b, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointF GetMiddlePoint(object b) {
            return ((DoorSide)b).MiddlePoint;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetPointToLineDistance(PointF b, PointF e, PointF o) {
            return DoorHelper.GetPointToLineDistance(b, e, o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float Round2(double b) {
            return (float)DoorHelper.Round2(b);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitGlassMidPointA(object b) {
            return ((DxfSplitJointInfo)b).GlassMidPointA;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitInnerMidPointA(object b) {
            return ((DxfSplitJointInfo)b).InnerMidPointA;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitInnerMidPointB(object b) {
            return ((DxfSplitJointInfo)b).InnerMidPointB;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double RoundDouble(double b, int e) {
            return Math.Round(b, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSplitGlassMidPointB(object b) {
            return ((DxfSplitJointInfo)b).GlassMidPointB;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearPoints(object b) {
            ((List<PointF>)b).Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static PointF GetStartBasePointInner(object b) {
            return ((DoorSide)b).StartBasePointInner;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearSides(object b) {
            ((List<DoorSide>)b).Clear();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetSideThickness(object b) {
            return ((DoorSide)b).Thickness;
        }
    }

    #pragma warning restore 612, 618
}
