/*
 * Converts a door frame into a tree of TDDoorItem nodes that carry 3D solids. Each ordinary frame
 * segment becomes a profile read from its section DXF, extruded to the segment's length, cut at
 * the mitred ends and aligned onto the plan. Abnormal, base-point or specially linked segments
 * instead follow the geometry from the segment side's 3D info. A ring of cover strips can be added
 * inside the frame outline, and child items are passed to their own builders. All section,
 * lap-joint and split-joint sizes come from the DxfHelper registered for this frame, and
 * BuildDoorItem must run first because it creates the root item that every generator appends to.
 */
namespace DoorFrameConversion
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using devDept.Eyeshot.Entities;
    using devDept.Geometry;

    using DoorFanImport;
    using DoorModeling;
    using DoorStileModeling;
    using SlidingDoorDrawing;
    using ZalveZa.DoorDesign;
    using ZalveZa.TD;
    using ZalveZa.TD.DxfCommon;

    /// <summary>
    /// 拼框轮廓对象。
    /// </summary>
    internal class FrameItemBuilder
    {
        /// <summary>
        /// The frame being converted; its segments, bounds and child items drive every generator,
        /// and the cover strips use its bounds.
        /// </summary>
        private DoorFrame doorFrame;
        private string dxfFilePath;
        /// <summary>
        /// Section helper for this frame; it is resolved once in the constructor and every later
        /// section or joint lookup goes through it.
        /// </summary>
        private DxfHelper dxfHelper;
        /// <summary>
        /// Root item created by BuildDoorItem; it is null until then, and every Gen method adds its
        /// result to its ChildItems.
        /// </summary>
        private TDDoorItem tdDoorFrameItem;
        private ModelProcess modelProcess;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public FrameItemBuilder(ModelProcess modelProcess, DoorFrame doorFrame, string dxfFilePath)
        {
            this.doorFrame = doorFrame;
            this.dxfFilePath = dxfFilePath;
            this.modelProcess = modelProcess;
            // The helper is taken from ModelProcess.FrameDxfHelper keyed by this frame, so the
            // frame's section data must be registered there before a builder is made.
            this.dxfHelper = this.modelProcess.FrameDxfHelper[doorFrame];
        }

        /// <summary>
        /// Checks a section exists using only the material ID, without the struct type that
        /// GenFrameSegment uses, and throws with the segment's series material name when the helper
        /// returns null.
        /// </summary>
        public void EnsureSectionInfo(FrameSegment frameSegment)
        {
            if (this.dxfHelper.GetDxfInfo(frameSegment.MaterialID) == null)
            {
                throw new Exception("<" + frameSegment.SeriesMaterialName + ">截面信息未设置。");
            }
        }

        /// <summary>
        /// 获取拼框轮廓对象。
        /// </summary>
        /// <returns></returns>
        public TDDoorItem BuildDoorItem()
        {
            // The root is registered in the helper's ModelItems before any geometry is built, so a
            // zero-size frame still appears there, with no children.
            this.tdDoorFrameItem = new TDDoorItem();
            this.tdDoorFrameItem.FromItem = this.doorFrame;
            this.dxfHelper.ModelItems.Add(this.tdDoorFrameItem);

            // A zero-size frame returns the empty root: no segments, cover strips or child items
            // are generated.
            if (this.doorFrame.FrameSizeIsZero == true)
            {
                return this.tdDoorFrameItem;
            }

            List<Solid> solids = new List<Solid>();
            // Passed unchanged to every generator and from there to the extrude and sweep helpers.
            int frameLevel = 0;

            foreach (FrameSegment frameSegment in this.doorFrame.Segments)
            {
                // Only for door unit IDs of 206 and up, a visible segment takes the abnormal route
                // when it is abnormal itself or when either end's linked item is an abnormal
                // FrameSegment; such segments skip the ordinary path.
                if (this.doorFrame.DoorUnitID >= 206 && frameSegment.Visible == true)
                {
                    if (frameSegment.IsAbnormal == true)
                    {
                        this.GenAbnormalSegment(frameSegment, frameLevel);
                        continue;
                    }

                    FrameSegment startSegment = frameSegment.SegmentSide.StartLinkItem as FrameSegment;
                    FrameSegment endSegment = frameSegment.SegmentSide.EndLinkItem as FrameSegment;
                    if ((startSegment != null && startSegment.IsAbnormal == true) || (endSegment != null && endSegment.IsAbnormal == true))
                    {
                        this.GenAbnormalSegment(frameSegment, frameLevel);
                        continue;
                    }
                }

                // Segments created from a base point always take the abnormal route, whatever the
                // unit ID or visibility.
                if (frameSegment.IsCreateByBasePoint == true)
                {
                    this.GenAbnormalSegment(frameSegment, frameLevel);
                    continue;
                }

                // Fictitious segments get no geometry, and neither do abnormal ones not handled
                // above (lower unit IDs or invisible).
                if (frameSegment.IsFictitious == true || frameSegment.IsAbnormal == true)
                {
                    continue;
                }

                this.GenFrameSegment(frameSegment, frameLevel);
            }

            // The order fixes the child order in the root: segment items first, then cover strips,
            // then the converted child items.
            this.CreateFrameMiddleFloor(frameLevel);
            this.GenFrameCover(solids, this.doorFrame.ChildItems);

            return this.tdDoorFrameItem;
        }

        /// <summary>
        /// 生成框内子对象。
        /// </summary>
        private void GenFrameCover(List<Solid> solids, DoorItemCollection doorChildItems)
        {
            // Each known child type goes to its own converter, and each result is added to this
            // frame's root. Children of non-frame items are walked by recursion and flattened into
            // the same root.
            foreach (DoorItem item in doorChildItems)
            {
                if (item is DoorStile)
                {
                    // Every child converter gets a down-frame width of 0 from here.
                    int downFrameWidth = 0;
                    TDDoorItem tdItemDoor = new StileDxfBuilder(this.modelProcess, this.dxfHelper, item as DoorStile, this.dxfFilePath).BuildTDDoorItem(downFrameWidth);
                    this.tdDoorFrameItem.ChildItems.Add(tdItemDoor);
                }

                else if (item is DoorCasement)
                {
                    int downFrameWidth = 0;
                    TDDoorItem tdItemDoor = new CasementFanConverter(this.modelProcess, this.dxfHelper, item as DoorCasement, this.dxfFilePath).BuildDoorItem(downFrameWidth);
                    this.tdDoorFrameItem.ChildItems.Add(tdItemDoor);
                }

                else if (item is DoorSliding)
                {
                    int downFrameWidth = 0;
                    TDDoorItem tdItemDoor = new SlidingDoorImporter(this.modelProcess, this.dxfHelper, item as DoorSliding, this.dxfFilePath).BuildSlidingItem(downFrameWidth);
                    this.tdDoorFrameItem.ChildItems.Add(tdItemDoor);
                }

                else if (item is DoorFiller)
                {
                    int downFrameWidth = 0;
                    DoorFiller doorFiller = item as DoorFiller;
                    DoorFillerExporter doorFillerExporter = new DoorFillerExporter(this.modelProcess, this.dxfHelper, doorFiller, this.dxfFilePath);
                    // The filler's item is the one the helper already holds for this filler; it is
                    // added before the exporter's day call runs with width 0.
                    TDDoorItem tdItemDoor = this.dxfHelper.GetTDDoorFiller(doorFiller);
                    this.tdDoorFrameItem.ChildItems.Add(tdItemDoor);
                    doorFillerExporter.day(downFrameWidth);
                }

                else if (item is DoorFrame)
                {
                    // A nested frame gets its own FrameItemBuilder, which handles its segments,
                    // cover and children. The continue skips the recursion below so its children
                    // aren't converted a second time into this root.
                    DoorFrame doorFrame = item as DoorFrame;
                    TDDoorItem tdItemFrame = new FrameItemBuilder(this.modelProcess, doorFrame, this.dxfFilePath).BuildDoorItem();
                    this.tdDoorFrameItem.ChildItems.Add(tdItemFrame);
                    continue;
                }

                // Results for grandchildren go straight into this frame's root, not under the item
                // made for their parent.
                if (item.ChildItems.Count > 0)
                {
                    this.GenFrameCover(solids, item.ChildItems);
                }
            }
        }

        /// <summary>
        /// 生成框料。
        /// </summary>
        private void GenFrameSegment(FrameSegment frameSegment, int frameLevel)
        {
            // These bounds are replaced for the four side locations below; they stay as read only
            // for any other location.
            float left = frameSegment.Left;
            float right = frameSegment.Right;
            float top = frameSegment.Top;
            float bottom = frameSegment.Bottom;
            int structType = (int)frameSegment.StructType;
            float thickness = frameSegment.Thickness;
            float startSize = 0;
            float endSize = 0;

            // Looks up the section by struct type and material; a missing section throws the same
            // message as EnsureSectionInfo.
            DxfInfo dxfInfo = this.dxfHelper.GetDxfInfo(structType, frameSegment.MaterialID);
            if (dxfInfo == null)
            {
                throw new Exception("<" + frameSegment.SeriesMaterialName + ">截面信息未设置。");
            }

            // A true flag means that end gets a mitre cut plane. It is cleared when a stile splits
            // the node, when the link is a lap or butt joint, or when the linked segment is
            // fictitious.
            bool cutStart = true;
            bool cutEnd = true;
            float startOffset = 0;
            float endOffset = 0;

            // 起点连接信息。
            if (frameSegment.StartNode.SplitByStile != null)
            {
                cutStart = false;
                DoorStile startStile = (DoorStile)frameSegment.StartNode.SplitByStile;
                DxfLapJointInfo lapJointInfo = this.dxfHelper.GetDxfLapJoinInfo(startStile.MaterialID, frameSegment.MaterialID);
                DxfInfo stileDxfInfo = this.dxfHelper.GetDxfInfo(startStile.MaterialID);
                startSize = (float)stileDxfInfo.BodyWidth;
                startOffset = (float)Math.Round(stileDxfInfo.GlassMidPoint.X - stileDxfInfo.InnerMidPoint.X + (lapJointInfo.LeftMidPointB.X - lapJointInfo.GlassMidPointA.X), 1, MidpointRounding.AwayFromZero);
            }
            else
            {
                FrameSegment nodeSegment;
                FrameSegment linkSegment;
                enFrameSegmentLinkType linkType;
                enItemLocation nodeLocation;
                enItemLocation linkLocation;
                // Only the linked segment and the link type from the node are used here; the other
                // outputs are ignored.
                frameSegment.StartNode.ConvertNodeInfo(frameSegment, out nodeSegment, out linkSegment, out linkType, out nodeLocation, out linkLocation);

                DxfInfo linkDxfInfo = this.dxfHelper.GetDxfInfo((int)linkSegment.StructType, linkSegment.MaterialID);
                // The linked segment's body width is the mitre depth used by the start cut plane.
                startSize = (float)linkDxfInfo.BodyWidth;

                // A lap joint means no mitre. When the linked segment is real, the start moves in
                // by its body width plus the lap-joint X difference; e.g. body 50 with B.X 4 and
                // A.X 1.5 gives 52.5.
                if (linkType == enFrameSegmentLinkType.Lap)
                {
                    cutStart = false;
                    if (linkSegment != null && linkSegment.IsFictitious == false)
                    {
                        DxfLapJointInfo lapJointInfo = this.dxfHelper.GetDxfLapJoinInfo(linkSegment.MaterialID, frameSegment.MaterialID);
                        startOffset = (float)Math.Round(linkDxfInfo.BodyWidth + (lapJointInfo.LeftMidPointB.X - lapJointInfo.GlassMidPointA.X), 1, MidpointRounding.AwayFromZero);
                    }
                }
                else if (linkType == enFrameSegmentLinkType.Butt)
                {
                    cutStart = false;
                }
                else if (linkSegment != null && linkSegment.IsFictitious == true)
                {
                    cutStart = false;
                }
            }

            // 终点连接信息。
            if (frameSegment.EndNode.SplitByStile != null)
            {
                cutEnd = false;
                DoorStile endStile = (DoorStile)frameSegment.EndNode.SplitByStile;
                DxfLapJointInfo lapJointInfo = this.dxfHelper.GetDxfLapJoinInfo(endStile.MaterialID, frameSegment.MaterialID);
                DxfInfo stileDxfInfo = this.dxfHelper.GetDxfInfo(endStile.MaterialID);
                endSize = (float)stileDxfInfo.BodyWidth;
                endOffset = (float)Math.Round(stileDxfInfo.GlassMidPoint.X - stileDxfInfo.InnerMidPoint.X + (lapJointInfo.LeftMidPointB.X - lapJointInfo.GlassMidPointA.X), 1, MidpointRounding.AwayFromZero);
            }
            else
            {
                FrameSegment nodeSegment;
                FrameSegment linkSegment;
                enFrameSegmentLinkType linkType;
                enItemLocation nodeLocation;
                enItemLocation linkLocation;
                frameSegment.EndNode.ConvertNodeInfo(frameSegment, out nodeSegment, out linkSegment, out linkType, out nodeLocation, out linkLocation);

                DxfInfo linkDxfInfo = this.dxfHelper.GetDxfInfo((int)linkSegment.StructType, linkSegment.MaterialID);
                endSize = (float)linkDxfInfo.BodyWidth;

                if (linkType == enFrameSegmentLinkType.Lap)
                {
                    cutEnd = false;
                    if (linkSegment != null && linkSegment.IsFictitious == false)
                    {
                        DxfLapJointInfo lapJointInfo = this.dxfHelper.GetDxfLapJoinInfo(linkSegment.MaterialID, frameSegment.MaterialID);
                        endOffset = (float)Math.Round(linkDxfInfo.BodyWidth + (lapJointInfo.LeftMidPointB.X - lapJointInfo.GlassMidPointA.X), 1, MidpointRounding.AwayFromZero);
                    }
                }
                else if (linkType == enFrameSegmentLinkType.Butt)
                {
                    cutEnd = false;
                }
                else if (linkSegment != null && linkSegment.IsFictitious == true)
                {
                    cutEnd = false;
                }
            }

            // The bar lies to the right of the base line. Since length is bottom − top, Y grows
            // from top to bottom here, so adding startOffset to top and subtracting endOffset from
            // bottom both shorten the bar.
            if (frameSegment.SegmentLocation == enItemLocation.Left)
            {
                left = frameSegment.BaseLinePStart.X;
                right = frameSegment.BaseLinePStart.X + (float)dxfInfo.BodyWidth;
                top = frameSegment.BaseLinePStart.Y + startOffset;
                bottom = frameSegment.BaseLinePEnd.Y - endOffset;
            }
            else if (frameSegment.SegmentLocation == enItemLocation.Right)
            {
                // Right and Top segments are extruded from their end node, as the alignment below
                // shows, so their cut flags and mitre sizes are swapped. The offsets are not
                // swapped.
                bool cutTemp = cutEnd;
                cutEnd = cutStart;
                cutStart = cutTemp;

                float sizeTemp = startSize;
                startSize = endSize;
                endSize = sizeTemp;

                // The bar lies to the left of the base line.
                left = frameSegment.BaseLinePStart.X - (float)dxfInfo.BodyWidth;
                right = frameSegment.BaseLinePStart.X;
                top = frameSegment.BaseLinePStart.Y + startOffset;
                bottom = frameSegment.BaseLinePEnd.Y - endOffset;
            }
            else if (frameSegment.SegmentLocation == enItemLocation.Top)
            {
                bool cutTemp = cutEnd;
                cutEnd = cutStart;
                cutStart = cutTemp;

                float sizeTemp = startSize;
                startSize = endSize;
                endSize = sizeTemp;

                // The bar runs along X and extends downward by the body width from the base line.
                left = frameSegment.BaseLinePStart.X + startOffset;
                right = frameSegment.BaseLinePEnd.X - endOffset;
                top = frameSegment.BaseLinePStart.Y;
                bottom = frameSegment.BaseLinePEnd.Y + (float)dxfInfo.BodyWidth;
            }
            else if (frameSegment.SegmentLocation == enItemLocation.Bottom)
            {
                left = frameSegment.BaseLinePStart.X + startOffset;
                right = frameSegment.BaseLinePEnd.X - endOffset;
                // The bar extends upward by the body width from its base line.
                top = frameSegment.BaseLinePStart.Y - (float)dxfInfo.BodyWidth;
                bottom = frameSegment.BaseLinePEnd.Y;
            }

            double length;
            // The extrusion length is the run along the bar after the offsets.
            if (frameSegment.SegmentLocation == enItemLocation.Left || frameSegment.SegmentLocation == enItemLocation.Right)
            {
                length = bottom - top;
            }
            else
            {
                length = right - left;
            }

            double startCut = 0;
            double endCut = 0;
            List<Plane> planes = new List<Plane>();

            // In local extrusion space the bar runs along Z from 0 to length, and X spans the
            // thickness. This plane holds the Y direction at z = length and tilts to length −
            // startSize at x = thickness; e.g. thickness 60, startSize 50 and length 1000 give a
            // bevel from z 1000 to 950. startCut = 100 is the extra length passed to the extruder
            // at that end.
            if (cutStart == true)
            {
                planes.Add(new Plane(new Point3D(0, 0, length), new Point3D(thickness, 0, length - startSize), new Point3D(0, 100, length)));
                startCut = 100;
            }

            if (cutEnd == true)
            {
                // The end plane bevels from z = 0 at x = 0 up to endSize at x = thickness.
                planes.Add(new Plane(new Point3D(0, 0, 0), new Point3D(0, 100, 0), new Point3D(thickness, 0, endSize)));
                endCut = 100;
            }

            List<CompositeCurve> compositeCurves = ModelHelper.ImportDwg(this.modelProcess.M_ViewportLayout, dxfInfo.DxfFile);
            List<Solid> solids = ModelHelper.ExtrudeWithMaterial(this.modelProcess, compositeCurves, length, this.dxfFilePath, frameLevel, startCut, endCut, false);
            // The extrusion is shifted so the section's OrginX/OrginY sits at the local origin
            // before cutting and aligning.
            ModelHelper.PlaceSolidsAtOrigin(this.modelProcess, solids, dxfInfo.OrginX, dxfInfo.OrginY);

            // Align3D maps the local origin, +Z (the run) and +X (the thickness) onto plan points.
            // The runs go Top left→right, Right top→bottom, Bottom right→left and Left bottom→top,
            // and local X always points to the frame's inner side.
            Transformation transformation = null;
            switch (frameSegment.SegmentLocation)
            {
                case enItemLocation.Top:
                    transformation = new Align3D(new Point3D(0, 0, 0), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(left, top)),
                        new Point3D(0, 0, 100), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(right, top)),
                        new Point3D(100, 0, 0), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(left, bottom)));
                    break;

                case enItemLocation.Left:
                    transformation = new Align3D(new Point3D(0, 0, 0), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(left, bottom)),
                        new Point3D(0, 0, 100), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(left, top)),
                        new Point3D(100, 0, 0), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(right, bottom)));
                    break;

                case enItemLocation.Right:
                    transformation = new Align3D(new Point3D(0, 0, 0), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(right, top)),
                        new Point3D(0, 0, 100), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(right, bottom)),
                        new Point3D(100, 0, 0), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(left, top)));
                    break;

                // Bottom and any other location use this mapping.
                default:
                    transformation = new Align3D(new Point3D(0, 0, 0), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(right, bottom)),
                        new Point3D(0, 0, 100), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(left, bottom)),
                        new Point3D(100, 0, 0), (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, new PointF(right, top)));
                    break;
            }

            // The cut comes before the transform because the planes are in local extrusion space.
            ModelHelper.CutSolidsByPlanes(solids, planes);
            ModelHelper.TransformSolid(solids, transformation);

            TDDoorItem tdItemFrame = new TDDoorItem();
            // Names are "Frame" plus the side plus a per-name counter: the first FrameTop is
            // FrameTop0, the next FrameTop1. The counter lives in ModelHelper.FileCounts, not in
            // this builder, so numbering goes on across segments and builders.
            string itemName = "Frame";
            switch (frameSegment.SegmentLocation)
            {
                case enItemLocation.Top:
                    itemName = itemName + "Top";
                    break;
                case enItemLocation.Left:
                    itemName = itemName + "Left";
                    break;
                case enItemLocation.Bottom:
                    itemName = itemName + "Bottom";
                    break;
                case enItemLocation.Right:
                    itemName = itemName + "Right";
                    break;
            }

            int fileIndex = 0;
            if (ModelHelper.FileCounts.ContainsKey(itemName))
            {
                fileIndex = ModelHelper.FileCounts[itemName] + 1;
                ModelHelper.FileCounts[itemName] = fileIndex;
            }
            else
            {
                ModelHelper.FileCounts.Add(itemName, fileIndex);
            }

            tdItemFrame.Name = itemName + fileIndex;
            tdItemFrame.FromItem = frameSegment;
            tdItemFrame.ItemEntitys.AddRange(solids);

            // Horizontal bars report the segment width by the section width; vertical bars swap
            // these and report the segment height.
            if (frameSegment.SegmentLocation == enItemLocation.Top || frameSegment.SegmentLocation == enItemLocation.Bottom)
            {
                tdItemFrame.Width = frameSegment.Width;
                tdItemFrame.Height = dxfInfo.Width;
            }
            else
            {
                tdItemFrame.Width = dxfInfo.Width;
                tdItemFrame.Height = frameSegment.Height;
            }

            this.tdDoorFrameItem.ChildItems.Add(tdItemFrame);
        }

        /// <summary>
        /// 生成异形框料。
        /// </summary>
        private void GenAbnormalSegment(FrameSegment frameSegment, int frameLevel)
        {
            float length;
            PointF originPoint, xAxisPoint, startCutPointA, startCutPointB, endCutPointA, endCutPointB;
            // The side supplies the run length, an origin, an X-axis point and two points on each
            // end's cut line, all in plan coordinates.
            frameSegment.SegmentSide.Get3DInfo(out length, out originPoint, out xAxisPoint, out startCutPointA, out startCutPointB, out endCutPointA, out endCutPointB);

            // Unlike GenFrameSegment, the section is looked up by material ID only.
            DxfInfo dxfInfo = this.dxfHelper.GetDxfInfo(frameSegment.MaterialID);
            if (dxfInfo == null)
            {
                throw new Exception("<" + frameSegment.SeriesMaterialName + ">截面信息未设置。");
            }

            List<CompositeCurve> compositeCurves = ModelHelper.ImportDwg(this.modelProcess.M_ViewportLayout, dxfInfo.DxfFile);

            TDDoorItem tdItemFrame = new TDDoorItem();
            // Abnormal pieces are all named "Frame" and don't touch the FileCounts counter.
            tdItemFrame.Name = "Frame";
            tdItemFrame.FromItem = frameSegment;

            if (frameSegment.SegmentSide.AbnormalType == enAbnormalType.ArcFrame)
            {
                DoorSide doorSide = frameSegment.SegmentSide;
                // For arcs the profile is moved by the section origin before sweeping, which is
                // why the later placement uses 0, 0.
                ModelHelper.TranslateEntities(new List<Entity>(compositeCurves), new Vector3D(dxfInfo.OrginX, dxfInfo.OrginY, 0));
                CompositeCurve sweepCurve = ModelHelper.BuildDoorSideCurve(this.modelProcess, doorSide, compositeCurves);
                List<Solid> solids = ModelHelper.SweepCurvesToSolids(this.modelProcess, compositeCurves, sweepCurve, this.dxfFilePath, frameLevel);
                // The swept solid is trimmed against the side using the section height.
                ModelHelper.CutDoorSide(this.modelProcess, solids, doorSide, dxfInfo.Height);
                ModelHelper.PlaceSolidsAtOrigin(this.modelProcess, solids, 0, 0);
                tdItemFrame.ItemEntitys.AddRange(solids);

                // Width is the chord from start to end point; height is the middle point's
                // distance from that chord, rounded by Round2.
                tdItemFrame.Width = DoorHelper.GetTwoPointsLength(doorSide.StartPoint, doorSide.EndPoint);
                tdItemFrame.Height = DoorHelper.Round2(DoorHelper.GetPointToLineDistance(doorSide.MiddlePoint, doorSide.StartPoint, doorSide.EndPoint));
            }
            else
            {
                // A straight abnormal piece is extruded with no built-in end allowance and then
                // placed at the section origin.
                List<Solid> solids = ModelHelper.ExtrudeWithMaterialSimple(this.modelProcess, compositeCurves, length, this.dxfFilePath, frameLevel, false);
                ModelHelper.PlaceSolidsAtOrigin(this.modelProcess, solids, dxfInfo.OrginX, dxfInfo.OrginY);

                List<Plane> planes = new List<Plane>();
                Point3D p0 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, startCutPointA);
                Point3D p1 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, startCutPointA);
                // Each cut plane holds its two cut points plus a point 100 further along 3D Y, so
                // the plane contains the Y direction.
                p1.Y = p1.Y + 100;
                Point3D p2 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, startCutPointB);
                planes.Add(new Plane(p0, p1, p2));

                Point3D p3 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, endCutPointA);
                Point3D p4 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, endCutPointB);
                Point3D p5 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, endCutPointA);
                p5.Y = p5.Y + 100;
                planes.Add(new Plane(p3, p4, p5));

                Point3D pz = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, endCutPointA);
                Point3D po = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, originPoint);
                Point3D px = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, xAxisPoint);

                // Origin goes to originPoint, +Z toward end cut point A and +X toward xAxisPoint.
                // Here the transform comes before the cut, because these planes are in world
                // coordinates.
                Transformation transformation = new Align3D(new Point3D(0, 0, 0), po, new Point3D(0, 0, 100), pz, new Point3D(100, 0, 0), px);
                ModelHelper.TransformSolid(solids, transformation);
                ModelHelper.CutSolidsByPlanes(solids, planes);
                tdItemFrame.ItemEntitys.AddRange(solids);

                // Reported as run length by segment thickness.
                tdItemFrame.Width = length;
                tdItemFrame.Height = frameSegment.Thickness;
            }

            this.tdDoorFrameItem.ChildItems.Add(tdItemFrame);
        }

        /// <summary>
        /// 框芯拼轮廓。
        /// </summary>
        /// <param name="frameLevel"></param>
        private void CreateFrameMiddleFloor(int frameLevel)
        {
            // Both the cover section and its three split-joint records use the same fixed ID. With
            // no section, or with none of the three split records, no cover is made.
            DxfInfo dxfInfo = this.dxfHelper.GetDxfInfo(60L);
            DxfSplitJointInfo topSplitInfo = this.dxfHelper.GetDxfSplitJoinInfo(60, enDxfSplitType.FrameCover_Top);
            DxfSplitJointInfo leftRightSplitInfo = this.dxfHelper.GetDxfSplitJoinInfo(60, enDxfSplitType.FrameCover_LeftRight);
            DxfSplitJointInfo downSplitInfo = this.dxfHelper.GetDxfSplitJoinInfo(60, enDxfSplitType.FrameCover_Down);

            if (dxfInfo == null)
            {
                return;
            }

            if (topSplitInfo == null && leftRightSplitInfo == null && downSplitInfo == null)
            {
                return;
            }

            // Every measurement below comes from the top split info, or the first other side that has one.
            DxfSplitJointInfo dxfInfoSplit = topSplitInfo ?? leftRightSplitInfo ?? downSplitInfo;

            // Corners go bottom-left, top-left, top-right, bottom-right, and the sides are added
            // in order left, top, right, bottom to match the edges between them.
            List<PointF> points = new List<PointF>();
            float left = this.doorFrame.Left;
            float right = this.doorFrame.Right;
            float top = this.doorFrame.Top;
            float bottom = this.doorFrame.Bottom;
            points.Add(new PointF(left, bottom));
            points.Add(new PointF(left, top));
            points.Add(new PointF(right, top));
            points.Add(new PointF(right, bottom));

            List<DoorSide> doorSides = new List<DoorSide>();

            // dist is twice the glass-to-inner X offset of side A. The Y shift between inner mid
            // points B and A is rounded to 4 decimals and flipped in front view.
            double dist = (dxfInfoSplit.GlassMidPointA.X - dxfInfoSplit.InnerMidPointA.X) * 2;
            double moveLeftOrDown = Math.Round(dxfInfoSplit.InnerMidPointB.Y - dxfInfoSplit.InnerMidPointA.Y, 4);
            if (this.modelProcess.isFrontView == true)
            {
                moveLeftOrDown = -moveLeftOrDown;
            }

            // 拼接料宽度。
            float splitWidth = (float)(dxfInfoSplit.GlassMidPointB.X - (dxfInfoSplit.GlassMidPointA.X - dist) - dxfInfo.Width);
            // Sides without their own split record get zero width, so the outline isn't inset on
            // that side.
            float leftRightSize = leftRightSplitInfo != null ? splitWidth : 0;
            float topSize = topSplitInfo != null ? splitWidth : 0;
            float downSize = downSplitInfo != null ? splitWidth : 0;

            doorSides.Add(new DoorSide(leftRightSize));
            doorSides.Add(new DoorSide(topSize));
            doorSides.Add(new DoorSide(leftRightSize));
            doorSides.Add(new DoorSide(downSize));

            // This first pass only insets the outline. The inner start point of each side becomes
            // a corner of the polygon for the cover pass.
            DoorHelper.GetDoorSidePoints(points, doorSides);

            points.Clear();
            foreach (DoorSide doorSide in doorSides)
            {
                points.Add(doorSide.StartBasePointInner);
            }

            doorSides.Clear();

            // 盖板宽度。
            float coverWidth = (float)dxfInfo.Width;
            // Each side with a split record gets the cover section's width as its strip thickness;
            // the rest stay at zero.
            float leftRightCover = leftRightSplitInfo != null ? coverWidth : 0;
            float topCover = topSplitInfo != null ? coverWidth : 0;
            float downCover = downSplitInfo != null ? coverWidth : 0;

            doorSides.Add(new DoorSide(leftRightCover));
            doorSides.Add(new DoorSide(topCover));
            doorSides.Add(new DoorSide(leftRightCover));
            doorSides.Add(new DoorSide(downCover));

            DoorHelper.GetDoorSidePoints(points, doorSides);

            // Zero-thickness sides make no strip, so only sides with split info get one.
            foreach (DoorSide item in doorSides)
            {
                if (item.Thickness > 0)
                {
                    this.GenDoorSide(item, moveLeftOrDown, frameLevel);
                }
            }
        }

        /// <summary>
        /// 生成框侧板。
        /// </summary>
        private void GenDoorSide(DoorSide item, double moveLeftOrDown, int frameLevel)
        {
            float length;
            PointF originPoint, xAxisPoint, startCutPointA, startCutPointB, endCutPointA, endCutPointB;
            // Reads the strip's length, alignment points and end cut lines, as GenAbnormalSegment
            // does for abnormal segments.
            item.Get3DInfo(out length, out originPoint, out xAxisPoint, out startCutPointA, out startCutPointB, out endCutPointA, out endCutPointB);

            DxfInfo dxfInfo = this.dxfHelper.GetDxfInfo(60L);
            if (item.Thickness <= 0)
            {
                return;
            }

            List<CompositeCurve> compositeCurves = ModelHelper.ImportDwg(this.modelProcess.M_ViewportLayout, dxfInfo.DxfFile);

            TDDoorItem tdItemDoorSide = new TDDoorItem();
            // Every strip is named "FrameCover" and points back to the frame, not to a segment.
            tdItemDoorSide.Name = "FrameCover";
            tdItemDoorSide.FromItem = this.doorFrame;

            if (item.AbnormalType == enAbnormalType.ArcFrame)
            {
                // Unlike the arc case for segments, the profile is swept unshifted and is placed
                // at the section origin only after trimming.
                CompositeCurve sweepCurve = ModelHelper.BuildDoorSideCurve(this.modelProcess, item, compositeCurves);
                List<Solid> solids = ModelHelper.SweepCurvesToSolids(this.modelProcess, compositeCurves, sweepCurve, this.dxfFilePath, frameLevel);
                ModelHelper.CutDoorSide(this.modelProcess, solids, item, dxfInfo.Height);
                ModelHelper.PlaceSolidsAtOrigin(this.modelProcess, solids, dxfInfo.OrginX, dxfInfo.OrginY);
                tdItemDoorSide.ItemEntitys.AddRange(solids);
            }
            else
            {
                double cutLength = dxfInfo.BodyWidth;
                // The section's body width is passed as the extra length at both ends before the
                // plane cuts.
                List<Solid> solids = ModelHelper.ExtrudeWithMaterial(this.modelProcess, compositeCurves, length, this.dxfFilePath, frameLevel, cutLength, cutLength, false);
                ModelHelper.PlaceSolidsAtOrigin(this.modelProcess, solids, dxfInfo.OrginX, dxfInfo.OrginY);

                List<Plane> planes = new List<Plane>();
                Point3D p0 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, startCutPointA);
                Point3D p1 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, startCutPointA);
                p1.Y = p1.Y + 100;
                Point3D p2 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, startCutPointB);
                planes.Add(new Plane(p0, p1, p2));

                Point3D p3 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, endCutPointA);
                Point3D p4 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, endCutPointB);
                Point3D p5 = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, endCutPointA);
                p5.Y = p5.Y + 100;
                planes.Add(new Plane(p3, p4, p5));

                Point3D pz = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, endCutPointA);
                Point3D po = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, originPoint);
                Point3D px = (Point3D)ModelHelper.Point2Dto3D(this.modelProcess, xAxisPoint);
                // All three alignment points move by the same Y shift. Each cut plane contains the
                // Y direction, so the shift doesn't change where the cuts fall on the solid.
                pz.Y = pz.Y + moveLeftOrDown;
                po.Y = po.Y + moveLeftOrDown;
                px.Y = px.Y + moveLeftOrDown;

                Transformation transformation = new Align3D(new Point3D(0, 0, 0), po, new Point3D(0, 0, 100), pz, new Point3D(100, 0, 0), px);
                ModelHelper.TransformSolid(solids, transformation);
                ModelHelper.CutSolidsByPlanes(solids, planes);
                tdItemDoorSide.ItemEntitys.AddRange(solids);
            }

            // Each strip becomes its own child of the frame's root.
            this.tdDoorFrameItem.ChildItems.Add(tdItemDoorSide);
        }
    }
}
