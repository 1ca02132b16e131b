// Frames of the door designer (ZalveZa.DoorDesign), written from their callers in parts 059, 068, 070 and 074.
// A frame's outline is closed by four segments, clockwise from the top; each segment's base line runs
// left to right (top, bottom) or top to bottom (left, right), and its side (DoorSide) is the bar's face: the
// outer edge and the inner edge a face width inside, the inner ends where neighbouring bars meet (mitred).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace ZalveZa.DoorDesign
{
    public class DoorFrame : DoorItem
    {
        private static readonly enItemLocation[] Clockwise = { enItemLocation.Top, enItemLocation.Right, enItemLocation.Bottom, enItemLocation.Left };

        public List<FrameSegment> Segments { get; } = new List<FrameSegment>();
        public DoorParms DoorParms { get; } = new DoorParms();
        public int DoorUnitID { get; set; }
        public string FrameComboName { get; set; } = "";
        /// <summary>The item this frame is joined to (a connecter or another frame), if any.</summary>
        public DoorItem ConnectItem { get; set; }

        public bool FrameSizeIsZero => Width == 0 || Height == 0;

        internal void AddSegment(FrameSegment segment)
        {
            segment.ParentItem = this;
            Segments.Add(segment);
        }

        /// <summary>
        /// Places the segments on the frame's outline (in clockwise order), computes their sides (inner ends
        /// where the faces of neighbouring bars meet), their corners, and where the stiles end.
        /// </summary>
        public void LayoutSegments()
        {
            Segments.Sort((a, b) => Array.IndexOf(Clockwise, a.SegmentLocation).CompareTo(Array.IndexOf(Clockwise, b.SegmentLocation)));
            if (Segments.Count != 4) return;
            var corners = new List<PointF> { new PointF(Left, Top), new PointF(Right, Top), new PointF(Right, Bottom), new PointF(Left, Bottom) };
            var sides = Segments.Select(s => new DoorSide(s.FaceWidth) { Thickness = s.Thickness }).ToList();
            DoorHelper.GetDoorSidePoints(corners, sides);
            for (int i = 0; i < 4; i++)
            {
                FrameSegment s = Segments[i];
                DoorSide side = sides[i];
                side.StartLinkItem = Segments[(i + 3) % 4];
                side.EndLinkItem = Segments[(i + 1) % 4];
                s.SegmentSide = side;
                float w = s.FaceWidth;
                switch (s.SegmentLocation)
                {
                    case enItemLocation.Top:
                        side.InnerLocation = enItemLocation.Bottom;
                        SetPlace(s, Left, Top, Width, w, new PointF(Left, Top), new PointF(Right, Top));
                        break;
                    case enItemLocation.Right:
                        side.InnerLocation = enItemLocation.Left;
                        SetPlace(s, Right - w, Top, w, Height, new PointF(Right, Top), new PointF(Right, Bottom));
                        break;
                    case enItemLocation.Bottom:
                        side.InnerLocation = enItemLocation.Top;
                        SetPlace(s, Left, Bottom - w, Width, w, new PointF(Left, Bottom), new PointF(Right, Bottom));
                        break;
                    default:
                        side.InnerLocation = enItemLocation.Right;
                        SetPlace(s, Left, Top, w, Height, new PointF(Left, Top), new PointF(Left, Bottom));
                        break;
                }
            }
            // Corners clockwise: top-right (top's end, right's start), bottom-right, bottom-left, top-left; a
            // segment's node sits at its base line's start or end.
            FrameSegment top = Segments[0], right = Segments[1], bottom = Segments[2], left = Segments[3];
            var tr = new FrameNodeInfo(top, right, top.CornerLinkType);
            var br = new FrameNodeInfo(right, bottom, right.CornerLinkType);
            var bl = new FrameNodeInfo(bottom, left, bottom.CornerLinkType);
            var tl = new FrameNodeInfo(left, top, left.CornerLinkType);
            top.StartNode = tl; top.EndNode = tr;
            right.StartNode = tr; right.EndNode = br;
            bottom.StartNode = bl; bottom.EndNode = br;
            left.StartNode = tl; left.EndNode = bl;

            var stiles = new List<DoorStile>();
            CollectStiles(ChildItems, stiles);
            foreach (DoorStile stile in stiles)
            {
                stile.StartNode = NodeAt(stile, stile.BaseLinePStart, stiles);
                stile.EndNode = NodeAt(stile, stile.BaseLinePEnd, stiles);
            }
        }

        private static void SetPlace(FrameSegment s, float left, float top, float width, float height, PointF start, PointF end)
        {
            s.Left = left; s.Top = top; s.Width = width; s.Height = height;
            s.BaseLinePStart = start;
            s.BaseLinePEnd = end;
        }

        private static void CollectStiles(DoorItemCollection items, List<DoorStile> stiles)
        {
            foreach (DoorItem item in items)
            {
                if (item is DoorStile) stiles.Add((DoorStile)item);
                CollectStiles(item.ChildItems, stiles);
            }
        }

        /// <summary>What a stile's end lies on: a frame segment, or else another stile.</summary>
        private NodeInfo NodeAt(DoorStile stile, PointF p, List<DoorStile> stiles)
        {
            foreach (FrameSegment s in Segments)
            {
                RectangleF r = s.ActuallyBounds;
                r.Inflate(0.5f, 0.5f);
                if (r.Contains(p)) return new FrameNodeInfo(s, null, enFrameSegmentLinkType.Segment) { LinkSegment = s };
            }
            foreach (DoorStile other in stiles)
            {
                if (other == stile) continue;
                RectangleF r = other.ActuallyBounds;
                r.Inflate(0.5f, 0.5f);
                if (r.Contains(p)) return new StileNodeInfo(other);
            }
            return null;
        }

        /// <summary>The leaves below the given items (a leaf's own children are not searched).</summary>
        public void CollectAllLeaf(DoorItemCollection items, List<DoorItem> leaves)
        {
            foreach (DoorItem item in items)
            {
                if (item is DoorLeaf) leaves.Add(item);
                else CollectAllLeaf(item.ChildItems, leaves);
            }
        }

        public void CollectAllFan(DoorItemCollection items, List<DoorFan> fans) => DoorHelper.CollectAllFan(items, fans);

        public List<DoorSide> GetSegmentDoorSide() => Segments.Where(s => s.SegmentSide != null).Select(s => s.SegmentSide).ToList();

        /// <summary>
        /// The sides of the outline of the filler's district, each a space wide (the press line or filler edge),
        /// with the outline's corners. The two flags are passed by the callers as (false, true).
        /// </summary>
        public List<DoorSide> GetAbnormalDistrictDoorSides(bool bOuter, bool bClose, DoorFiller filler, out List<PointF> basePoints, float space = 0)
        {
            DoorItem district = filler.ParentItem ?? filler;
            basePoints = new List<PointF>
            {
                new PointF(district.Left, district.Top), new PointF(district.Right, district.Top),
                new PointF(district.Right, district.Bottom), new PointF(district.Left, district.Bottom)
            };
            var sides = basePoints.Select(p => new DoorSide(space)).ToList();
            DoorHelper.GetDoorSidePoints(basePoints, sides);
            return sides;
        }

        /// <summary>The abnormal (shaped) frame segments a stile's ends lie on.</summary>
        public void GetAbnormalStileLinkItem(DoorStile stile, out List<DoorItem> items)
        {
            items = new List<DoorItem>();
            foreach (NodeInfo node in new[] { stile.StartNode, stile.EndNode })
            {
                FrameSegment s = (node as FrameNodeInfo)?.LinkSegment;
                if (s != null && s.IsAbnormal) items.Add(s);
            }
        }

        /// <summary>Applies the frame's default bar materials (DoorParms stick data) to its segments and stiles, then lays it out again.</summary>
        internal void ApplyStickData()
        {
            var bars = new List<DoorBar>(Segments);
            var stiles = new List<DoorStile>();
            CollectStiles(ChildItems, stiles);
            bars.AddRange(stiles);
            foreach (DoorBar bar in bars)
            {
                DataRow row = DoorParms.GetDefaultStick((int)bar.StructType);
                if (row == null) continue;
                bar.MaterialID = DoorHelper.ToInt(row["FactorySeriesMaterialID"]);
                if (row.Table.Columns.Contains("DisplayWidth")) bar.FaceWidth = (float)DoorHelper.ToDouble(row["DisplayWidth"]);
                if (row.Table.Columns.Contains("ThicknessValue")) bar.Thickness = (float)DoorHelper.ToDouble(row["ThicknessValue"]);
            }
            LayoutSegments();
        }

        /// <summary>The frame's lock type and its second lock type (NCode IDs), the series' frame-unit
        /// UWF value, and whether the frame takes no user curve: read by 074's TSDrawWindowCal.</summary>
        public long WPLockType { get; set; }
        public long WPLockTypeEx { get; set; }
        public object WPFactorySeriesUWF { get; set; }
        public bool IsNotUserCurve { get; set; }
    }

    /// <summary>The parameters of a frame: glass spacings, overlaps, and the default bar materials by structure kind.</summary>
    public class DoorParms
    {
        public float FixPressLine_Width { get; set; }
        public float CasementFanBottomOverlap { get; set; }
        public float CasementFanVerOverlap { get; set; }
        public float CasementScreenFanOverlap { get; set; }
        public float CasementScreenFanVerOverlap { get; set; }
        public float SlidingGlassInterval_BInnerVertical_Width { get; set; }
        public float SlidingGlassInterval_BMiddleVertical_Width { get; set; }
        public float SlidingGlassInterval_BOuterVertical_Width { get; set; }
        public float SlidingGlassInterval_TopVertical_Width { get; set; }
        public float SlidingGlassInterval_Horizontal_Width { get; set; }
        public float SlidingLappingWidth { get; set; }
        public float SlidingBinding_Width { get; set; }
        public float FanGlassSpace_Width { get; set; }
        public float FanGlassSpace_Height { get; set; }
        public float FixGlassSpace_Width { get; set; }
        public float FixGlassSpace_Height { get; set; }

        private DataTable stickData;

        /// <summary>Adds bar materials (rows of BOMDoorStructType, FactorySeriesMaterialID, DisplayWidth, ThicknessValue, IsDefault).</summary>
        public void AddFrameStickData(DataTable data)
        {
            if (stickData == null) stickData = data.Clone();
            foreach (DataRow row in data.Rows) stickData.ImportRow(row);
        }

        /// <summary>The default material row of a structure kind (the first marked IsDefault, else the first).</summary>
        public DataRow GetDefaultStick(int structType)
        {
            if (stickData == null) return null;
            DataRow first = null;
            foreach (DataRow row in stickData.Rows)
            {
                if (DoorHelper.ToInt(row["BOMDoorStructType"]) != structType) continue;
                if (first == null) first = row;
                if (stickData.Columns.Contains("IsDefault") && DoorHelper.ToInt(row["IsDefault"]) == 1) return row;
            }
            return first;
        }
    }
}
