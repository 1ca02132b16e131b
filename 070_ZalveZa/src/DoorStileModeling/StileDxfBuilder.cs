/*
 * Builds the 3D solids for one door stile and returns them wrapped in a TDDoorItem.
 * BuildTDDoorItem reads the stile's cross-section info and works out a trim at each end from the
 * lap joint with the item linked there. It imports the section drawing and extrudes it to the
 * trimmed length. It then aligns the solids between the stile's base-line endpoints, shifted along
 * Y by an offset taken from the joint and the start-side item. Last, it cuts them with planes
 * built from any abnormal frame segments that link to the stile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using ZalveZa.DoorDesign;
using ZalveZa.TD;
using ZalveZa.TD.DxfCommon;

namespace DoorStileModeling
{
    internal class StileDxfBuilder
    {
        private DoorStile stile;
        /// <summary>
        /// Passed unchanged, together with the index argument, to
        /// ModelHelper.ExtrudeWithMaterialSimple.
        /// </summary>
        private string svalue;
        private DxfHelper dxfHelper;
        private ModelProcess modelProcess;

        public StileDxfBuilder(ModelProcess modelProcess, DxfHelper dxfHelper, DoorStile stile, string svalue)
        {
            this.stile = stile;
            this.svalue = svalue;
            this.dxfHelper = dxfHelper;
            this.modelProcess = modelProcess;
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// Throws when the stile's material has no section info. In the result, Width and Height
        /// swap depending on the stile's direction.
        /// </summary>
        public TDDoorItem BuildTDDoorItem(int index)
        {
            List<Solid> list = null;
            string dwgFile = null;

            DxfInfo info = null, info2 = null;
            DxfLapJointInfo dxfLapJoint = null;
            double fDx = 0;
            double Sv = 0;
            DoorItem item = null, item2 = null;
            List<DoorItem> listAbnormalItem = new List<DoorItem>();
            DoorFrame frame = null;
            Point3D left;
            Point3D right;
            double width = 0, width2 = 0;
            TDDoorItem linkTDItem;
            double orginX;
            FrameSegment curSegment = null, preSegment = null;
            long previous = 0;
            long maID = 0;
            StileNodeInfo curNode;
            enDirectionType curDirection;
            Transformation transform;

            long SubID = stile.MaterialID;
            // info is the stile's own section. info2 and dxfLapJoint are reused below for
            // whichever neighbour is being measured.
            info = dxfHelper.GetDxfInfo(SubID);

            if (info == null)
                throw new Exception("<" + stile.SeriesMaterialName + ">截面信息未设置。");

            frame = (DoorFrame)stile.FindFrame();
            // Only the FrameSegment entries of listAbnormalItem are used, to build cutting planes
            // further down.
            frame.GetAbnormalStileLinkItem(stile, out listAbnormalItem);

            left = ModelHelper.Point2Dto3D(modelProcess, stile.BaseLinePStart);

            // Only one start case applies. When none applies, item stays null and both width and
            // fDx stay 0. The frame-node case looks up the lap joint as (stile, segment), while
            // the stile-node case uses (neighbour, stile).
            if (stile.StartNode is FrameNodeInfo)
            {
                FrameNodeInfo frameNode = (FrameNodeInfo)stile.StartNode;
                if (frameNode.LinkType == enFrameSegmentLinkType.Segment)
                {
                    item = frameNode.LinkSegment;
                    FrameSegment linkSegment = item as FrameSegment;
                    dxfLapJoint = dxfHelper.GetDxfLapJoinInfo(stile.MaterialID, linkSegment.MaterialID);
                    info2 = dxfHelper.GetDxfInfo(linkSegment.MaterialID);
                    // Trim equals the segment's wall plus body width plus the joint's X offset.
                    // For example, 20 + 30 + 4.25 = 54.25, which rounds away from zero to 54.3.
                    width = Math.Round(info2.WallWidth + info2.BodyWidth + (dxfLapJoint.LeftMidPointB.X - dxfLapJoint.GlassMidPointA.X), 1, MidpointRounding.AwayFromZero);
                    // Vertical offset that puts the stile's section centre against the joint's
                    // inner mid point.
                    fDx = dxfLapJoint.LeftMidPointB.Y - info.Height / 2D - dxfLapJoint.InnerMidPointA.Y;
                }
            }
            else if (stile.StartNode is StileNodeInfo)
            {
                item = ((StileNodeInfo)stile.StartNode).LinkItem;
                if (item is FrameSegment)
                    previous = ((FrameSegment)item).MaterialID;
                else
                    previous = ((DoorStile)item).MaterialID;

                info2 = dxfHelper.GetDxfInfo(previous);
                dxfLapJoint = dxfHelper.GetDxfLapJoinInfo(previous, stile.MaterialID);

                if (item is FrameSegment)
                    width = Math.Round(info2.WallWidth + info2.BodyWidth + (dxfLapJoint.LeftMidPointB.X - dxfLapJoint.GlassMidPointA.X), 1, MidpointRounding.AwayFromZero);
                else
                    width = Math.Round(info2.GlassMidPoint.X - info2.InnerMidPoint.X + (dxfLapJoint.LeftMidPointB.X - dxfLapJoint.GlassMidPointA.X), 1, MidpointRounding.AwayFromZero);

                fDx = dxfLapJoint.LeftMidPointB.Y - info.Height / 2D - dxfLapJoint.InnerMidPointA.Y;
            }
            else if (stile.IsCreateByBasePoint)
            {
                item = frame.Segments[0];
                long baseMaterialID = ((FrameSegment)item).MaterialID;
                info2 = dxfHelper.GetDxfInfo(baseMaterialID);
                dxfLapJoint = dxfHelper.GetDxfLapJoinInfo(baseMaterialID, stile.MaterialID);
                fDx = dxfLapJoint.LeftMidPointB.Y - info.Height / 2D - dxfLapJoint.InnerMidPointA.Y;
            }

            // The front view mirrors the model, so the offset flips sign.
            if (modelProcess.isFrontView)
                fDx = -fDx;

            linkTDItem = dxfHelper.FindTDDoorItem(item);
            // Adds the TransY of the linked item's TDDoorItem when one is found, so the stile
            // follows that item's vertical shift.
            if (linkTDItem != null)
                fDx += linkTDItem.TransY;

            right = ModelHelper.Point2Dto3D(modelProcess, stile.BaseLinePEnd);

            // The end is trimmed only when it meets a stile node. fDx comes only from the start
            // side.
            if (!(stile.EndNode is FrameNodeInfo) && stile.EndNode is StileNodeInfo)
            {
                curNode = (StileNodeInfo)stile.EndNode;
                item2 = curNode.LinkItem;
                if (item2 is FrameSegment)
                    maID = ((FrameSegment)item2).MaterialID;
                else
                    maID = ((DoorStile)item2).MaterialID;

                info2 = dxfHelper.GetDxfInfo(maID);
                dxfLapJoint = dxfHelper.GetDxfLapJoinInfo(maID, stile.MaterialID);

                if (item2 is FrameSegment)
                    width2 = Math.Round(info2.WallWidth + info2.BodyWidth + (dxfLapJoint.LeftMidPointB.X - dxfLapJoint.GlassMidPointA.X), 1, MidpointRounding.AwayFromZero);
                else
                    width2 = Math.Round(info2.GlassMidPoint.X - info2.InnerMidPoint.X + (dxfLapJoint.LeftMidPointB.X - dxfLapJoint.GlassMidPointA.X), 1, MidpointRounding.AwayFromZero);
            }

            curSegment = item as FrameSegment;
            preSegment = item2 as FrameSegment;

            // A fictitious linked segment leaves that end untrimmed. When nothing is linked, the
            // flag is true but the trim is 0.
            bool cutStart = curSegment == null || !curSegment.IsFictitious;
            bool cutEnd = preSegment == null || !preSegment.IsFictitious;

            curDirection = stile.Direction;
            // A Down stile runs along X. For example, left.X 0, right.X 1000, width 54.3 and
            // width2 40 give Sv = 905.7. Otherwise it runs along Z, from left down to right.
            if (curDirection == enDirectionType.Down)
            {
                if (cutStart)
                    left.X += width;
                if (cutEnd)
                    right.X -= width2;
                Sv = right.X - left.X;
            }
            else
            {
                if (cutStart)
                    left.Z -= width;
                if (cutEnd)
                    right.Z += width2;
                Sv = left.Z - right.Z;
            }

            dwgFile = info.DxfFile;
            List<CompositeCurve> curves = ModelHelper.ImportDwg(modelProcess.M_ViewportLayout, dwgFile);
            // The profile is extruded by the trimmed length Sv. It is then placed by
            // ModelHelper.PlaceSolidsAtOrigin using offsets 0 and info.OrginY. InnerMidPoint.X is
            // the profile's reference X.
            list = ModelHelper.ExtrudeWithMaterialSimple(modelProcess, curves, Sv, svalue, index, false);
            ModelHelper.PlaceSolidsAtOrigin(modelProcess, list, 0D, info.OrginY);
            orginX = info.InnerMidPoint.X;

            if (curDirection == enDirectionType.Down)
            {
                // bottom is copied from left before the Y shift, then shifted itself, so all three
                // targets share fDx. Align3D maps the profile origin to left, the extrusion axis
                // to right, and profile +X to 100 below left.
                Point3D bottom = new Point3D(left.X, left.Y, left.Z - 100D);
                left.Y += fDx;
                bottom.Y += fDx;
                right.Y += fDx;
                transform = new Align3D(new Point3D(orginX, 0, 0), left, new Point3D(orginX, 0, 100), right, new Point3D(orginX + 100, 0, 0), bottom);
            }
            else
            {
                Point3D side = new Point3D(left.X + 100D, left.Y, left.Z);
                left.Y += fDx;
                right.Y += fDx;
                side.Y += fDx;
                // Here the extrusion end (Z = Sv) maps to left and its start maps to right. side
                // fixes profile +X along model +X.
                transform = new Align3D(new Point3D(orginX, 0, Sv), left, new Point3D(orginX + 100, 0, Sv), side, new Point3D(orginX, 0, 0), right);
            }

            List<Plane> planes = new List<Plane>();
            foreach (DoorItem abnormalItem in listAbnormalItem)
            {
                if (!(abnormalItem is FrameSegment))
                    continue;

                FrameSegment segment = abnormalItem as FrameSegment;
                dxfLapJoint = dxfHelper.GetDxfLapJoinInfo(stile.MaterialID, segment.MaterialID);
                info2 = dxfHelper.GetDxfInfo(segment.MaterialID);
                // Unlike the start trim, this distance leaves out the wall width.
                float distance = (float)Math.Round(info2.BodyWidth + (dxfLapJoint.LeftMidPointB.X - dxfLapJoint.GlassMidPointA.X), 1, MidpointRounding.AwayFromZero);

                DoorSide segmentSide = segment.SegmentSide;
                PointF movedStart, movedEnd;
                ((DoorLine)segmentSide.OutsideLine).GetPerpendicularMovedPoint(segmentSide.InnerLocation, distance, out movedStart, out movedEnd);

                Point3D planeStart = ModelHelper.Point2Dto3D(modelProcess, movedStart);
                Point3D planeEnd = ModelHelper.Point2Dto3D(modelProcess, movedEnd);
                Point3D planeTop = new Point3D(planeStart.X, 100D, planeStart.Z);
                // The plane passes through the segment's outside line after it is moved toward its
                // inner side, plus a third point at Y 100.
                planes.Add(new Plane(planeStart, planeEnd, planeTop));
            }

            // The solids are transformed first because the planes are in model coordinates.
            ModelHelper.TransformSolid(list, transform);
            ModelHelper.CutSolidsByPlanes(list, planes);

            TDDoorItem td_item = new TDDoorItem();
            td_item.Name = "Stile";
            td_item.ItemEntitys.AddRange(list);
            td_item.FromItem = stile;

            // The length Sv goes on the axis the stile runs along, and the section width goes on
            // the other.
            if (stile.Direction == enDirectionType.Down)
            {
                td_item.Width = Sv;
                td_item.Height = info.Width;
            }
            else
            {
                td_item.Width = info.Width;
                td_item.Height = Sv;
            }
            // Stored in the same field this method reads from a linked item's TDDoorItem.
            td_item.TransY = fDx;

            return td_item;
        }
    }
}
