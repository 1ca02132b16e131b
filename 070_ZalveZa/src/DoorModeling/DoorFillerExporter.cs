/*
 * Builds the 3-D press-line (bead) solids that frame a door filler and attaches them as child
 * items of the filler's 3-D counterpart. The constructor only stores its inputs; day must run
 * first, because it looks up m_TDDoorFiller, which every later step writes into. day then picks
 * one of two paths. For a rectangular district or fan, Cut_District_Internal finds each of the
 * four neighbours' material and split-joint data, and CutDoorGlass extrudes, mitres and aligns one
 * bead per side. For a shaped district with press-line sides, CutPressLineSides reuses the left
 * neighbour's data, and CutPressLineSide builds one bead along each side.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.DoorDesign;
using ZalveZa.TD;
using ZalveZa.TD.DxfCommon;

namespace DoorModeling
{
    /// <summary>
    /// DXF模型裁剪帮助类
    /// </summary>
    partial class DoorFillerExporter
    {
        /// <summary>
        /// Filler whose beads are built; its ParentItem picks the path and the profile list, and
        /// its Left/Right/Top/Bottom give the rectangle for district beads.
        /// </summary>
        private DoorFiller m_DoorFiller;
        /// <summary>
        /// 3-D filler that receives one child item per bead; null until day assigns it, so the cut
        /// methods must not run before day.
        /// </summary>
        private TDDoorFiller m_TDDoorFiller;
        /// <summary>
        /// Source of profile lists, per-material DXF info, split-joint info and the 3-D items
        /// matching 2-D door items.
        /// </summary>
        private DxfHelper DxfHelper;
        /// <summary>
        /// Supplies the viewport for DXF import and the isFrontView flag, and is passed through to
        /// every ModelHelper call.
        /// </summary>
        private ModelProcess m_ModelProcess;
        /// <summary>
        /// Passed unchanged as the facade-side argument to every extrusion and sweep.
        /// </summary>
        private string m_PerventSegFacadeSide;
        private System.Collections.Generic.List<string> ColorValueList = new System.Collections.Generic.List<string>();
        /// <summary>
        /// 构造函数
        /// </summary>
        public DoorFillerExporter(ModelProcess model, DxfHelper helper, DoorFiller filler, string path)
        {
            SetColorValue();
            // Only references are stored here; m_TDDoorFiller stays null until day resolves it.
            m_DoorFiller = filler;
            m_PerventSegFacadeSide = path;
            DxfHelper = helper;
            m_ModelProcess = model;
        }

        /// <summary>
        /// Builds the filler's beads into its 3-D item: along the press-line sides of a shaped (abnormal)
        /// district, else on the four sides of its district or fan.
        /// </summary>
        public void day(int keepType)
        {
            // Resolved before branching: both paths add children to this item, and the shaped path
            // also reads its PressLineSide list.
            m_TDDoorFiller = DxfHelper.GetTDDoorFiller(m_DoorFiller);
            DoorDistrict district = m_DoorFiller.ParentItem as DoorDistrict;
            // The shaped path needs all three conditions. An abnormal district whose 3-D filler
            // has no PressLineSide list falls back to the four-sided rectangle, and so does any
            // fan district.
            if (district != null && district.IsAbnormalDistrict && m_TDDoorFiller.PressLineSide != null)
            {
                CutPressLineSides(keepType);
            }
            else
            {
                Cut_District_Internal(keepType);
            }
        }

        public void ExportTopItem(DxfInfo dxfInfo, DxfSplitJointInfo splitJoint)
        {
            DoorItem topItem = (m_DoorFiller.ParentItem as DoorDistrict).TopItem;
        }

        /// <summary>
        /// 裁剪模型
        /// </summary>
        private void Cut_District_Internal(int keepType)
        {
            // A direct cast, so a ParentItem that is not a DoorItem throws InvalidCastException
            // here.
            DoorItem parentItem = (DoorItem)m_DoorFiller.ParentItem;
            // Neighbour on each side of the filler: for a district, its own edge items; for a fan
            // district, the fan itself on all four sides.
            DoorItem fanItemOfLeft = null, fanItemOfRight = null, fanItemOfTop = null, fanItemOfBottom = null;
            DxfInfo dxfInfoOfLeft = null, dxfInfoOfRight = null, dxfInfoOfTop = null, dxfInfoOfBottom = null;
            DxfSplitJointInfo splitSJOfLeft = null, splitSJOfRight = null, splitSJOfTop = null, splitSJOfBottom = null;
            TDDoorItem doorItemOfLeft = null, doorItemOfRight = null, doorItemOfTop = null, doorItemOfBottom = null;
            // Starts empty so that an unmatched parent type, or a fan that is not an activity fan,
            // ends at the count check with no beads.
            List<DxfInfo> dxfList = new List<DxfInfo>();

            if (parentItem is DoorDistrict)
            {
                DoorDistrict district = parentItem as DoorDistrict;
                fanItemOfLeft = district.LeftItem;
                fanItemOfRight = district.RightItem;
                fanItemOfTop = district.TopItem;
                fanItemOfBottom = district.BottomItem;
                // The argument passed to GetDxfInfoList chooses the profile list: 3 here, 6 for a
                // casement activity fan, 12 for other activity fans.
                dxfList = DxfHelper.GetDxfInfoList(3);
                // A district created from a base point uses the frame's first segment as its
                // neighbour on all four sides, so the frame needs at least one segment.
                if (district.IsCreateByBasePoint)
                {
                    FrameSegment segment = ((DoorFrame)district.FindFrame()).Segments[0];
                    fanItemOfBottom = segment;
                    fanItemOfTop = segment;
                    fanItemOfRight = segment;
                    fanItemOfLeft = segment;
                }
            }
            else if (parentItem is DoorFanDistrict)
            {
                DoorFan fan = (DoorFan)parentItem.FindFan();
                fanItemOfLeft = fan;
                fanItemOfRight = fan;
                fanItemOfTop = fan;
                fanItemOfBottom = fan;
                // Returns before any lookup, so an invisible fan gets no beads.
                if (!fan.Visible)
                {
                    return;
                }
                // Only activity fans load a profile list. Any other fan type keeps the empty list
                // and returns at the count check.
                if (fan.FanType == enFanType.Activity)
                {
                    if (fan is DoorFanCasement)
                    {
                        dxfList = DxfHelper.GetDxfInfoList(6);
                    }
                    else
                    {
                        dxfList = DxfHelper.GetDxfInfoList(12);
                    }
                }
            }

            if (dxfList.Count == 0)
            {
                return;
            }
            // The first profile's material is the bead material. Each side pairs its neighbour's
            // material with it to look up the split-joint data.
            long fanMaterialID = dxfList[0].MaterialID;

            // Segments and stiles use their own MaterialID and their own 3-D item. A fan uses
            // LeftFanMaterialID and the matching side item of its 3-D fan. If no 3-D fan is found,
            // this side's split-joint stays null and the method stops at the four-way check.
            if (fanItemOfLeft is FrameSegment)
            {
                splitSJOfLeft = DxfHelper.GetDxfSplitJoinInfo((fanItemOfLeft as FrameSegment).MaterialID, fanMaterialID);
                dxfInfoOfLeft = DxfHelper.GetDxfInfo(fanMaterialID);
                ExportTopItem(dxfInfoOfLeft, splitSJOfLeft);
                doorItemOfLeft = DxfHelper.FindTDDoorItem(fanItemOfLeft);
            }
            else if (fanItemOfLeft is DoorStile)
            {
                splitSJOfLeft = DxfHelper.GetDxfSplitJoinInfo((fanItemOfLeft as DoorStile).MaterialID, fanMaterialID);
                dxfInfoOfLeft = DxfHelper.GetDxfInfo(fanMaterialID);
                ExportTopItem(dxfInfoOfLeft, splitSJOfLeft);
                doorItemOfLeft = DxfHelper.FindTDDoorItem(fanItemOfLeft);
            }
            else if (fanItemOfLeft is DoorFan)
            {
                DoorFan leftFan = fanItemOfLeft as DoorFan;
                TDDoorFan leftTDFan = DxfHelper.FindTDDoorItem(leftFan) as TDDoorFan;
                if (leftTDFan != null)
                {
                    splitSJOfLeft = DxfHelper.GetDxfSplitJoinInfo(leftFan.LeftFanMaterialID, fanMaterialID);
                    dxfInfoOfLeft = DxfHelper.GetDxfInfo(fanMaterialID);
                    // A direct cast, so the 3-D fan's LeftItem must be a TDDoorItem or this
                    // throws.
                    doorItemOfLeft = (TDDoorItem)leftTDFan.LeftItem;
                }
            }

            if (fanItemOfRight is FrameSegment)
            {
                splitSJOfRight = DxfHelper.GetDxfSplitJoinInfo((fanItemOfRight as FrameSegment).MaterialID, fanMaterialID);
                dxfInfoOfRight = DxfHelper.GetDxfInfo(fanMaterialID);
                ExportTopItem(dxfInfoOfRight, splitSJOfRight);
                doorItemOfRight = DxfHelper.FindTDDoorItem(fanItemOfRight);
            }
            else if (fanItemOfRight is DoorStile)
            {
                splitSJOfRight = DxfHelper.GetDxfSplitJoinInfo((fanItemOfRight as DoorStile).MaterialID, fanMaterialID);
                dxfInfoOfRight = DxfHelper.GetDxfInfo(fanMaterialID);
                ExportTopItem(dxfInfoOfRight, splitSJOfRight);
                doorItemOfRight = DxfHelper.FindTDDoorItem(fanItemOfRight);
            }
            else if (fanItemOfRight is DoorFan)
            {
                DoorFan rightFan = fanItemOfRight as DoorFan;
                TDDoorFan rightTDFan = DxfHelper.FindTDDoorItem(rightFan) as TDDoorFan;
                if (rightTDFan != null)
                {
                    splitSJOfRight = DxfHelper.GetDxfSplitJoinInfo(rightFan.LeftFanMaterialID, fanMaterialID);
                    dxfInfoOfRight = DxfHelper.GetDxfInfo(fanMaterialID);
                    // Uses the 3-D fan's RightItem as this side's neighbour, whose TransY later
                    // shifts the bead.
                    doorItemOfRight = (TDDoorItem)rightTDFan.RightItem;
                }
            }

            if (fanItemOfTop is FrameSegment)
            {
                splitSJOfTop = DxfHelper.GetDxfSplitJoinInfo((fanItemOfTop as FrameSegment).MaterialID, fanMaterialID);
                dxfInfoOfTop = DxfHelper.GetDxfInfo(fanMaterialID);
                ExportTopItem(dxfInfoOfTop, splitSJOfTop);
                doorItemOfTop = DxfHelper.FindTDDoorItem(fanItemOfTop);
            }
            else if (fanItemOfTop is DoorStile)
            {
                splitSJOfTop = DxfHelper.GetDxfSplitJoinInfo((fanItemOfTop as DoorStile).MaterialID, fanMaterialID);
                dxfInfoOfTop = DxfHelper.GetDxfInfo(fanMaterialID);
                ExportTopItem(dxfInfoOfTop, splitSJOfTop);
                doorItemOfTop = DxfHelper.FindTDDoorItem(fanItemOfTop);
            }
            else if (fanItemOfTop is DoorFan)
            {
                DoorFan topFan = fanItemOfTop as DoorFan;
                TDDoorFan topTDFan = DxfHelper.FindTDDoorItem(topFan) as TDDoorFan;
                if (topTDFan != null)
                {
                    splitSJOfTop = DxfHelper.GetDxfSplitJoinInfo(topFan.LeftFanMaterialID, fanMaterialID);
                    dxfInfoOfTop = DxfHelper.GetDxfInfo(fanMaterialID);
                    // Uses the 3-D fan's TopItem as this side's neighbour.
                    doorItemOfTop = (TDDoorItem)topTDFan.TopItem;
                }
            }

            if (fanItemOfBottom is FrameSegment)
            {
                splitSJOfBottom = DxfHelper.GetDxfSplitJoinInfo((fanItemOfBottom as FrameSegment).MaterialID, fanMaterialID);
                dxfInfoOfBottom = DxfHelper.GetDxfInfo(fanMaterialID);
                ExportTopItem(dxfInfoOfBottom, splitSJOfBottom);
                doorItemOfBottom = DxfHelper.FindTDDoorItem(fanItemOfBottom);
            }
            else if (fanItemOfBottom is DoorStile)
            {
                splitSJOfBottom = DxfHelper.GetDxfSplitJoinInfo((fanItemOfBottom as DoorStile).MaterialID, fanMaterialID);
                dxfInfoOfBottom = DxfHelper.GetDxfInfo(fanMaterialID);
                ExportTopItem(dxfInfoOfBottom, splitSJOfBottom);
                doorItemOfBottom = DxfHelper.FindTDDoorItem(fanItemOfBottom);
            }
            else if (fanItemOfBottom is DoorFan)
            {
                DoorFan bottomFan = fanItemOfBottom as DoorFan;
                TDDoorFan bottomTDFan = DxfHelper.FindTDDoorItem(bottomFan) as TDDoorFan;
                if (bottomTDFan != null)
                {
                    splitSJOfBottom = DxfHelper.GetDxfSplitJoinInfo(bottomFan.LeftFanMaterialID, fanMaterialID);
                    dxfInfoOfBottom = DxfHelper.GetDxfInfo(fanMaterialID);
                    // Uses the 3-D fan's BottomItem as this side's neighbour.
                    doorItemOfBottom = (TDDoorItem)bottomTDFan.BottomItem;
                }
            }

            // All four split-joints are needed. If any one is missing, nothing is built, so a
            // filler never gets a partial set of beads; no child items have been added at this
            // point.
            if (splitSJOfLeft == null || splitSJOfRight == null || splitSJOfTop == null || splitSJOfBottom == null)
            {
                return;
            }
            // Each call adds one child item, so a full run adds four beads, in the order left,
            // right, top, bottom.
            CutDoorGlass(keepType, dxfInfoOfLeft, splitSJOfLeft, enItemLocation.Left, doorItemOfLeft);
            CutDoorGlass(keepType, dxfInfoOfRight, splitSJOfRight, enItemLocation.Right, doorItemOfRight);
            CutDoorGlass(keepType, dxfInfoOfTop, splitSJOfTop, enItemLocation.Top, doorItemOfTop);
            CutDoorGlass(keepType, dxfInfoOfBottom, splitSJOfBottom, enItemLocation.Bottom, doorItemOfBottom);
        }

        private void CutPressLineSides(int keepType)
        {
            // Follows the left-side branch of the four-sided method only; the left neighbour's
            // profile, split-joint and 3-D item are reused for every press-line side.
            DoorItem parentItem = (DoorItem)m_DoorFiller.ParentItem;
            DoorItem fanItemOfLeft = null;
            DxfInfo dxfInfoOfLeft = null;
            DxfSplitJointInfo splitSJOfLeft = null;
            TDDoorItem doorItemOfLeft = null;
            List<DxfInfo> dxfList = new List<DxfInfo>();

            // Only a DoorDistrict parent loads profiles; day calls this method only in that case,
            // and any other parent returns at the count check.
            if (parentItem is DoorDistrict)
            {
                DoorDistrict district = parentItem as DoorDistrict;
                fanItemOfLeft = district.LeftItem;
                dxfList = DxfHelper.GetDxfInfoList(3);
                if (district.IsCreateByBasePoint)
                {
                    fanItemOfLeft = ((DoorFrame)district.FindFrame()).Segments[0];
                }
            }

            if (dxfList.Count == 0)
            {
                return;
            }
            long fanMaterialID = dxfList[0].MaterialID;

            if (fanItemOfLeft is FrameSegment)
            {
                splitSJOfLeft = DxfHelper.GetDxfSplitJoinInfo((fanItemOfLeft as FrameSegment).MaterialID, fanMaterialID);
                dxfInfoOfLeft = DxfHelper.GetDxfInfo(fanMaterialID);
                ExportTopItem(dxfInfoOfLeft, splitSJOfLeft);
                doorItemOfLeft = DxfHelper.FindTDDoorItem(fanItemOfLeft);
            }
            else if (fanItemOfLeft is DoorStile)
            {
                splitSJOfLeft = DxfHelper.GetDxfSplitJoinInfo((fanItemOfLeft as DoorStile).MaterialID, fanMaterialID);
                dxfInfoOfLeft = DxfHelper.GetDxfInfo(fanMaterialID);
                ExportTopItem(dxfInfoOfLeft, splitSJOfLeft);
                doorItemOfLeft = DxfHelper.FindTDDoorItem(fanItemOfLeft);
            }
            else if (fanItemOfLeft is DoorFan)
            {
                DoorFan leftFan = fanItemOfLeft as DoorFan;
                TDDoorFan leftTDFan = DxfHelper.FindTDDoorItem(leftFan) as TDDoorFan;
                if (leftTDFan != null)
                {
                    splitSJOfLeft = DxfHelper.GetDxfSplitJoinInfo(leftFan.LeftFanMaterialID, fanMaterialID);
                    dxfInfoOfLeft = DxfHelper.GetDxfInfo(fanMaterialID);
                    doorItemOfLeft = (TDDoorItem)leftTDFan.LeftItem;
                }
            }

            // Without a split-joint no side is built, and no child item is added.
            if (splitSJOfLeft == null)
            {
                return;
            }
            // One bead per press-line side, in list order, all sharing the same profile and
            // offsets.
            foreach (DoorSide side in m_TDDoorFiller.PressLineSide)
            {
                CutPressLineSide(side, keepType, dxfInfoOfLeft, splitSJOfLeft, doorItemOfLeft);
            }
        }

        /// <summary>
        /// 裁剪门板的顶面、左面、右面、底面
        /// </summary>
        private void CutDoorGlass(int keepType, DxfInfo dxfInfo, DxfSplitJointInfo dxfSplitJointInfo, enItemLocation cutSide, TDDoorItem item)
        {
            // The child is added before any geometry is made. Its name defaults to FillerPressLine
            // and is refined by filler type and by parent: for example, a DoorGauze in a
            // DoorFanDistrict becomes ActivityGauzePressLine.
            TDDoorItem tDDoorItem = new TDDoorItem();
            tDDoorItem.Name = "FillerPressLine";
            m_TDDoorFiller.ChildItems.Add(tDDoorItem);
            if (m_DoorFiller is DoorGlass)
            {
                if (m_DoorFiller.ParentItem is DoorFanDistrict)
                {
                    tDDoorItem.Name = "ActivityGlassPressLine";
                }
                else
                {
                    tDDoorItem.Name = "FixedGlassPressLine";
                }
            }
            else if (m_DoorFiller is DoorGauze)
            {
                if (m_DoorFiller.ParentItem is DoorFanDistrict)
                {
                    tDDoorItem.Name = "ActivityGauzePressLine";
                }
                else
                {
                    tDDoorItem.Name = "FixedGauzePressLine";
                }
            }
            else if (m_DoorFiller is DoorBoard)
            {
                if (m_DoorFiller.ParentItem is DoorFanDistrict)
                {
                    tDDoorItem.Name = "ActivityBoardPressLine";
                }
                else
                {
                    tDDoorItem.Name = "FixedBoardPressLine";
                }
            }

            // Profile width; it is the mitre depth and the amount a butted bead is shortened at
            // each end.
            double bodyWidth = dxfInfo.BodyWidth;
            // Gap between the two glass midpoints, less the body width, rounded to 4 decimals. For
            // example, midpoints at 30 and 5 with a width of 20 give 5. It is only used for fan
            // districts.
            double glassOffset = Math.Round(dxfSplitJointInfo.GlassMidPointB.X - dxfSplitJointInfo.GlassMidPointA.X - bodyWidth, 4);
            // Depth shift from the inner-midpoint difference: negated in front view, then raised
            // by the neighbour's TransY when a neighbour item exists.
            double offsetY = dxfSplitJointInfo.InnerMidPointB.Y - dxfSplitJointInfo.InnerMidPointA.Y;
            if (m_ModelProcess.isFrontView)
            {
                offsetY = -offsetY;
            }
            // Filler rectangle in 2-D coordinates; lengths below use bottom - top and right -
            // left, so top is taken as the smaller Y.
            float left = m_DoorFiller.Left;
            float right = m_DoorFiller.Right;
            float top = m_DoorFiller.Top;
            float bottom = m_DoorFiller.Bottom;
            // In a fan, the rectangle is the fan's actual bounds shrunk on every side. The offset
            // first gains twice the distance from inner midpoint A to glass midpoint A: with 5
            // plus 2 × (8 - 6) = 9, bounds of 0..1000 become 9..991.
            if (m_DoorFiller.ParentItem is DoorFanDistrict)
            {
                glassOffset += (dxfSplitJointInfo.GlassMidPointA.X - dxfSplitJointInfo.InnerMidPointA.X) * 2d;
                RectangleF bounds = ((DoorFan)m_DoorFiller.FindFan()).ActuallyBounds;
                left = bounds.Left + (float)glassOffset;
                right = bounds.Right - (float)glassOffset;
                top = bounds.Top + (float)glassOffset;
                bottom = bounds.Bottom - (float)glassOffset;
            }
            if (item != null)
            {
                offsetY += item.TransY;
            }

            // By default every bead runs the full side of the rectangle and both ends are mitred.
            float width = (float)bodyWidth;
            float verticalLength = bottom - top;
            float horizontalLength = right - left;
            float leftLength = verticalLength;
            float rightLength = verticalLength;
            float topLength = horizontalLength;
            float bottomLength = horizontalLength;
            bool cutEnd = true;
            bool cutStart = true;
            double length = 0d;

            enPressLineType pressLineType = m_DoorFiller.CellPressLineType;
            // Horizontal type: the side beads lose two widths and fit between the top and bottom
            // beads, and every bead gets square ends. For example, a height of 1000 with a width
            // of 20 gives side beads of 960, and their top moves down by 20. The Vertical branch
            // does the same for the top and bottom beads.
            if (pressLineType == enPressLineType.Horizontal)
            {
                leftLength = leftLength - width - width;
                rightLength = rightLength - width - width;
                cutEnd = false;
                cutStart = false;
                if (cutSide == enItemLocation.Left || cutSide == enItemLocation.Right)
                {
                    top += width;
                    bottom -= width;
                }
            }
            else if (pressLineType == enPressLineType.Vertical)
            {
                topLength = topLength - width - width;
                bottomLength = bottomLength - width - width;
                cutEnd = false;
                cutStart = false;
                if (cutSide == enItemLocation.Top || cutSide == enItemLocation.Bottom)
                {
                    left += width;
                    right -= width;
                }
            }

            // Any other location leaves the length at 0.
            switch (cutSide)
            {
                case enItemLocation.Top:
                    length = topLength;
                    break;
                case enItemLocation.Bottom:
                    length = bottomLength;
                    break;
                case enItemLocation.Left:
                    length = leftLength;
                    break;
                case enItemLocation.Right:
                    length = rightLength;
                    break;
            }

            // The profile curves are read from the DXF file, extruded along local Z to the side
            // length, and placed using the profile's OrginX/OrginY.
            List<CompositeCurve> curveList = ModelHelper.ImportDwg(m_ModelProcess.M_ViewportLayout, dxfInfo.DxfFile);
            List<Solid> solidList = ModelHelper.ExtrudeWithMaterialSimple(m_ModelProcess, curveList, length, m_PerventSegFacadeSide, keepType, false);
            ModelHelper.PlaceSolidsAtOrigin(m_ModelProcess, solidList, dxfInfo.OrginX, dxfInfo.OrginY);

            // Each plane contains the local Y axis and a 45-degree line in XZ, so the cuts are
            // mitres. With length 1000 and width 20, the face at X = 20 runs from Z = 20 to Z =
            // 980.
            List<Plane> moveRecordArray = new List<Plane>();
            if (cutEnd)
            {
                moveRecordArray.Add(new Plane(new Point3D(0d, 0d, length), new Point3D(width, 0d, length - width), new Point3D(0d, 100d, length)));
            }
            if (cutStart)
            {
                moveRecordArray.Add(new Plane(new Point3D(0d, 0d, 0d), new Point3D(0d, 100d, 0d), new Point3D(width, 0d, width)));
            }

            // Align3D maps the local origin, +Z and +X onto three model points: the start corner,
            // the far end of the side, and a point toward the opposite side. The sides go round
            // the rectangle: top from left to right, right from top to bottom, bottom from right
            // to left, left from bottom to top. Bottom and any other location use the default
            // case.
            Transformation transformation;
            switch (cutSide)
            {
                case enItemLocation.Top:
                    transformation = new Align3D(new Point3D(0d, 0d, 0d), ToModelPoint(new PointF(left, top), offsetY),
                        new Point3D(0d, 0d, 100d), ToModelPoint(new PointF(right, top), offsetY),
                        new Point3D(100d, 0d, 0d), ToModelPoint(new PointF(left, bottom), offsetY));
                    break;
                case enItemLocation.Left:
                    transformation = new Align3D(new Point3D(0d, 0d, 0d), ToModelPoint(new PointF(left, bottom), offsetY),
                        new Point3D(0d, 0d, 100d), ToModelPoint(new PointF(left, top), offsetY),
                        new Point3D(100d, 0d, 0d), ToModelPoint(new PointF(right, bottom), offsetY));
                    break;
                case enItemLocation.Right:
                    transformation = new Align3D(new Point3D(0d, 0d, 0d), ToModelPoint(new PointF(right, top), offsetY),
                        new Point3D(0d, 0d, 100d), ToModelPoint(new PointF(right, bottom), offsetY),
                        new Point3D(100d, 0d, 0d), ToModelPoint(new PointF(left, top), offsetY));
                    break;
                default:
                    transformation = new Align3D(new Point3D(0d, 0d, 0d), ToModelPoint(new PointF(right, bottom), offsetY),
                        new Point3D(0d, 0d, 100d), ToModelPoint(new PointF(left, bottom), offsetY),
                        new Point3D(100d, 0d, 0d), ToModelPoint(new PointF(right, top), offsetY));
                    break;
            }

            // Cutting comes before the transform because the mitre planes are in the bead's local
            // extrusion coordinates.
            ModelHelper.CutSolidsByPlanes(solidList, moveRecordArray);
            ModelHelper.TransformSolid(solidList, transformation);
            // Top and bottom beads report length as Width; side beads report it as Height. The
            // other dimension is the profile's Width.
            if (cutSide == enItemLocation.Top || cutSide == enItemLocation.Bottom)
            {
                tDDoorItem.Width = length;
                tDDoorItem.Height = dxfInfo.Width;
            }
            else
            {
                tDDoorItem.Width = dxfInfo.Width;
                tDDoorItem.Height = length;
            }
            tDDoorItem.ItemEntitys.AddRange(solidList);
        }

        private void CutPressLineSide(DoorSide side, int keepType, DxfInfo dxfInfo, DxfSplitJointInfo dxfSplitJointInfo, TDDoorItem item)
        {
            // Every shaped-side bead keeps the generic name, whatever the filler type.
            TDDoorItem tDDoorItem = new TDDoorItem();
            tDDoorItem.Name = "FillerPressLine";
            m_TDDoorFiller.ChildItems.Add(tDDoorItem);

            float sideLength;
            PointF origin, xDirPoint, startCutA, startCutB, zDirPoint, endCutB;
            // The side gives its length and the 2-D points used as the origin, the X and Z
            // direction targets, and the start and end cut points.
            side.Get3DInfo(out sideLength, out origin, out xDirPoint, out startCutA, out startCutB, out zDirPoint, out endCutB);
            double length = sideLength;
            // The same depth-shift rule as for rectangular beads: negated in front view, plus the
            // neighbour's TransY.
            double offsetY = dxfSplitJointInfo.InnerMidPointB.Y - dxfSplitJointInfo.InnerMidPointA.Y;
            if (m_ModelProcess.isFrontView)
            {
                offsetY = -offsetY;
            }
            if (item != null)
            {
                offsetY += item.TransY;
            }

            List<CompositeCurve> curveList = ModelHelper.ImportDwg(m_ModelProcess.M_ViewportLayout, dxfInfo.DxfFile);
            // Here the curves are moved by the profile origin before building solids, so the later
            // placement calls pass zeros.
            ModelHelper.TranslateEntities(new List<Entity>(curveList), new Vector3D(dxfInfo.OrginX, dxfInfo.OrginY, 0d));

            // Arc sides are swept along a curve built from the side, trimmed by CutDoorSide using
            // the profile height, and shifted in Y only when the offset is non-zero. The early
            // return skips the straight-side extrusion.
            if (side.AbnormalType == enAbnormalType.Arc)
            {
                CompositeCurve sideCurve = ModelHelper.BuildDoorSideCurve(m_ModelProcess, side, curveList);
                List<Solid> sweptSolids = ModelHelper.SweepCurvesToSolids(m_ModelProcess, curveList, sideCurve, m_PerventSegFacadeSide, keepType);
                ModelHelper.CutDoorSide(m_ModelProcess, sweptSolids, side, dxfInfo.Height);
                ModelHelper.PlaceSolidsAtOrigin(m_ModelProcess, sweptSolids, 0d, 0d);
                if (offsetY != 0d)
                {
                    ModelHelper.TranslateSolids(sweptSolids, new Vector3D(0d, offsetY, 0d));
                }
                tDDoorItem.ItemEntitys.AddRange(sweptSolids);
                return;
            }

            // Straight sides are extruded to the side length and placed at the origin before
            // alignment.
            List<Solid> solidList = ModelHelper.ExtrudeWithMaterialSimple(m_ModelProcess, curveList, length, m_PerventSegFacadeSide, keepType, false);
            ModelHelper.PlaceSolidsAtOrigin(m_ModelProcess, solidList, 0d, 0d);
            List<Plane> moveRecordArray = new List<Plane>();
            // Both cut planes are built in model coordinates; the second point of each is the same
            // 2-D point lifted 100 in Y, so each plane is vertical in Y whatever offsetY is.
            moveRecordArray.Add(new Plane(ToModelPoint(startCutA, 0d), ToModelPoint(startCutA, 100d), ToModelPoint(startCutB, 0d)));
            moveRecordArray.Add(new Plane(ToModelPoint(zDirPoint, 0d), ToModelPoint(endCutB, 0d), ToModelPoint(zDirPoint, 100d)));
            Transformation transformation = new Align3D(new Point3D(0d, 0d, 0d), ToModelPoint(origin, offsetY),
                new Point3D(0d, 0d, 100d), ToModelPoint(zDirPoint, offsetY),
                new Point3D(100d, 0d, 0d), ToModelPoint(xDirPoint, offsetY));
            // Transformed before cutting, the reverse of the rectangular path, because these
            // planes are already in model coordinates.
            ModelHelper.TransformSolid(solidList, transformation);
            ModelHelper.CutSolidsByPlanes(solidList, moveRecordArray);
            tDDoorItem.ItemEntitys.AddRange(solidList);
        }

        /// <summary>
        /// Converts a 2-D door point with Point2Dto3D and adds offsetY to the result's Y. Callers
        /// also pass 100 to get a second point straight above for building vertical planes.
        /// </summary>
        private Point3D ToModelPoint(PointF point, double offsetY)
        {
            Point3D result = ModelHelper.Point2Dto3D(m_ModelProcess, point);
            result.Y = result.Y + offsetY;
            return result;
        }
    }
}
