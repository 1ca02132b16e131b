// The door designer's object model (ZalveZa.DoorDesign), written from its callers in parts 059, 068, 070 and 074:
// a page holds frames (and walls, labels, connecters); a frame is closed by its segments (the frame bars) and
// split into leaves (fixed districts, casement and sliding leaves) by stiles; leaves hold fans and fillers
// (glass, board, gauze). Coordinates are the 2-D drawing's (PointF, Y growing downwards), in millimetres.
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace ZalveZa.DoorDesign
{
    /// <summary>One item of a door drawing: its place (Left/Top/Width/Height), its parent and children.</summary>
    public class DoorItem
    {
        public DoorItem()
        {
            ChildItems = new DoorItemCollection(this);
            Visible = true;
        }

        public string Name { get; set; } = "";
        public DoorItem ParentItem { get; internal set; }
        public DoorItemCollection ChildItems { get; private set; }
        public bool Visible { get; set; }

        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Right => Left + Width;
        public float Bottom => Top + Height;

        /// <summary>The item's own rectangle.</summary>
        public RectangleF ActuallyBounds => new RectangleF(Left, Top, Width, Height);

        public Region ItemRegion => new Region(ActuallyBounds);

        /// <summary>Ends of the item's base line (a bar's outer edge, from start to end).</summary>
        public PointF BaseLinePStart { get; set; }
        public PointF BaseLinePEnd { get; set; }

        /// <summary>Version of the drawing format the item was read from.</summary>
        public int XMLVersion { get; set; }

        public DataRow DataRow { get; set; }

        public DoorFrame FindFrame() => FindParent<DoorFrame>();
        public DoorFan FindFan() => FindParent<DoorFan>();
        public DoorPage FindPage() => FindParent<DoorPage>();
        public DoorCasement FindCasement() => FindParent<DoorCasement>();
        public DoorDistrict FindDistrict() => FindParent<DoorDistrict>();
        public DoorSliding FindSliding() => FindParent<DoorSliding>();

        /// <summary>The nearest item of the given kind among this item's parents.</summary>
        private T FindParent<T>() where T : DoorItem
        {
            for (DoorItem item = ParentItem; item != null; item = item.ParentItem)
            {
                if (item is T) return (T)item;
            }
            return null;
        }

        /// <summary>Every item below this one, depth first.</summary>
        public void CollectAllChildItems(ref List<DoorItem> items)
        {
            foreach (DoorItem child in ChildItems)
            {
                items.Add(child);
                child.CollectAllChildItems(ref items);
            }
        }

        /// <summary>The item's children, as 074's TSDrawWindowCal names them.</summary>
        public DoorItemCollection SubItems => ChildItems;

        /// <summary>A value of the item's data row, by column (074's TSDrawWindowCal).</summary>
        public object this[string column] => DataRow[column];

        /// <summary>Sets a value of the item's data row (074's TSDrawWindowCal sets parameters with BridgerEQ.Equal,
        /// the value taken as it is given).</summary>
        public void ValueParm(string column, object value, BridgerEQ eq)
        {
            DataRow[column] = value ?? System.DBNull.Value;
        }
    }

    /// <summary>The children of an item; adding sets the child's parent.</summary>
    public class DoorItemCollection : List<DoorItem>
    {
        private readonly DoorItem owner;

        public DoorItemCollection(DoorItem owner) { this.owner = owner; }

        public new void Add(DoorItem item)
        {
            item.ParentItem = owner;
            base.Add(item);
        }

        /// <summary>The number of children (074's TSDrawWindowCal reads it as Length).</summary>
        public int Length => Count;
    }

    /// <summary>A bar of the drawing: its material and where it lies.</summary>
    public class DoorBar : DoorItem
    {
        public long MaterialID { get; set; }
        public string SeriesMaterialName { get; set; } = "";
        public enStructType StructType { get; set; }
        /// <summary>Depth of the bar.</summary>
        public float Thickness { get; set; }
        /// <summary>Width of the bar's face in the drawing.</summary>
        public float FaceWidth { get; set; }
        /// <summary>Placed from a base point rather than by splitting its parent.</summary>
        public bool IsCreateByBasePoint { get; set; }
    }

    /// <summary>One bar of a frame's outline.</summary>
    public class FrameSegment : DoorBar
    {
        public enItemLocation SegmentLocation { get; set; }
        /// <summary>A segment that is drawn but made of no material (an open side).</summary>
        public bool IsFictitious { get; set; }
        public bool IsAbnormal { get; set; }
        public DoorSide SegmentSide { get; internal set; }
        public FrameNodeInfo StartNode { get; internal set; }
        public FrameNodeInfo EndNode { get; internal set; }
        /// <summary>How this segment meets the next one clockwise (at the corner after it).</summary>
        public enFrameSegmentLinkType CornerLinkType { get; set; }
    }

    /// <summary>Where a bar ends: on a frame corner or on another bar.</summary>
    public abstract class NodeInfo { }

    /// <summary>A corner of a frame, where the end of one segment meets the start of the next.</summary>
    public class FrameNodeInfo : NodeInfo
    {
        public FrameNodeInfo(FrameSegment segmentA, FrameSegment segmentB, enFrameSegmentLinkType linkType)
        {
            SegmentA = segmentA;
            SegmentB = segmentB;
            LinkType = linkType;
        }

        /// <summary>The segment ending here and the one starting here.</summary>
        public FrameSegment SegmentA { get; }
        public FrameSegment SegmentB { get; }
        public enFrameSegmentLinkType LinkType { get; }
        /// <summary>The segment a stile ending on this node is linked to.</summary>
        public FrameSegment LinkSegment { get; internal set; }
        /// <summary>A stile that splits the frame at this corner, if any.</summary>
        public DoorStile SplitByStile { get; internal set; }

        /// <summary>
        /// The node as seen from one of its two segments: that segment, the other one, how they meet (for the
        /// segment that ends here the link type; for the one that starts here Butt and Lap change places, as the
        /// other segment then runs through) and where each lies.
        /// </summary>
        public void ConvertNodeInfo(FrameSegment segment, out FrameSegment nodeSegment, out FrameSegment linkSegment, out enFrameSegmentLinkType linkType, out enItemLocation nodeLocation, out enItemLocation linkLocation)
        {
            bool isA = segment == SegmentA;
            nodeSegment = isA ? SegmentA : SegmentB;
            linkSegment = isA ? SegmentB : SegmentA;
            linkType = LinkType;
            if (!isA)
            {
                if (LinkType == enFrameSegmentLinkType.Butt) linkType = enFrameSegmentLinkType.Lap;
                else if (LinkType == enFrameSegmentLinkType.Lap) linkType = enFrameSegmentLinkType.Butt;
            }
            nodeLocation = nodeSegment.SegmentLocation;
            linkLocation = linkSegment.SegmentLocation;
        }
    }

    /// <summary>The end of a stile on another bar.</summary>
    public class StileNodeInfo : NodeInfo
    {
        public StileNodeInfo(DoorItem linkItem) { LinkItem = linkItem; }
        public DoorItem LinkItem { get; }
    }

    /// <summary>A bar splitting a frame or leaf.</summary>
    public class DoorStile : DoorBar
    {
        public enDirectionType Direction { get; set; }
        public NodeInfo StartNode { get; internal set; }
        public NodeInfo EndNode { get; internal set; }
    }

    /// <summary>A part of a frame between its bars.</summary>
    public class DoorLeaf : DoorItem
    {
    }

    /// <summary>A leaf with opening fans.</summary>
    public class DoorLeafActive : DoorLeaf
    {
        /// <summary>Has a screen fan besides its glass fans.</summary>
        public bool ContainScreen { get; set; }
        public enFanConnectType CellFanConnectType { get; set; }
    }

    public class DoorCasement : DoorLeafActive
    {
        public enCasementOpenDirect CasementOpenDirect { get; set; }
    }

    public class DoorSliding : DoorLeafActive
    {
        public int SlidingTrackCount { get; set; } = 1;
    }

    /// <summary>A fixed part of a frame; its neighbours are the bars around it.</summary>
    public class DoorDistrict : DoorLeaf
    {
        public DoorItem LeftItem { get; set; }
        public DoorItem TopItem { get; set; }
        public DoorItem RightItem { get; set; }
        public DoorItem BottomItem { get; set; }
        public bool IsAbnormalDistrict { get; set; }
        public bool IsCreateByBasePoint { get; set; }
    }

    /// <summary>A fan (sash): its own bars' materials and its lock.</summary>
    public class DoorFan : DoorItem
    {
        public enFanType FanType { get; set; }
        public enFanLockDirection FanLockDirection { get; set; }
        public long LeftFanMaterialID { get; set; }
        public long TopFanMaterialID { get; set; }
        public long RightFanMaterialID { get; set; }
        public long BottomFanMaterialID { get; set; }
        /// <summary>Face widths of the fan's own bars.</summary>
        public float LeftVerticalWidth { get; set; }
        public float RightVerticalWidth { get; set; }
        public float TopHorizontalWidth { get; set; }
        public float BottomHorizontalWidth { get; set; }
        /// <summary>The lock's material stock name (series_code_type_name), empty for the default lock.</summary>
        public string LockMaterialStock { get; set; } = "";
    }

    public class DoorFanCasement : DoorFan
    {
        public enCasementOpenType FanCasementOpenType { get; set; }
        public enCasementOpenDirect FanCasementOpenDirect { get; set; }
    }

    public class DoorFanSliding : DoorFan
    {
        public enSlidingArrowDirect SlidingArrowDirect { get; set; }
        public int SlidingTrackNum { get; set; }
    }

    /// <summary>A fixed fan within a district.</summary>
    public class DoorFanDistrict : DoorFan
    {
        public DoorItem LeftItem { get; set; }
    }

    /// <summary>What fills a district or fan: glass, board or gauze.</summary>
    public class DoorFiller : DoorItem
    {
        public enPressLineType CellPressLineType { get; set; }
    }

    public class DoorGlass : DoorFiller { }
    public class DoorBoard : DoorFiller { }
    public class DoorGauze : DoorFiller { }

    /// <summary>An item joined to a frame from outside (a corner post, a wall joint).</summary>
    public class DoorConnecter : DoorItem
    {
        public DoorFrame ConnectFrame { get; set; }
        public enDirectionType Direction { get; set; }
    }

    /// <summary>A corner post joining two frames at an angle.</summary>
    public class DoorCorner : DoorConnecter
    {
        /// <summary>Lengths of the post's two legs.</summary>
        public float ActualValue { get; set; }
        public float ActualValueSnd { get; set; }
        /// <summary>Angle between the joined frames, in degrees.</summary>
        public float MaterialAngle { get; set; } = 90;
        public enItemLocation ConnectFrameLocation { get; set; }
        public enCornerShapeType CornerShapeType { get; set; }
    }

    public class DoorWallConnecter : DoorConnecter { }

    /// <summary>A label of the drawing (walls and their outlines).</summary>
    public class DoorLabel : DoorItem { }

    /// <summary>A wall drawn around the frames; with IsAutoCavern its openings are cut where the frames stand.</summary>
    public class LabelWall : DoorLabel
    {
        public bool IsAutoCavern { get; set; }

        /// <summary>The wall's outline.</summary>
        public List<PointF> GetPoints()
        {
            return new List<PointF> { new PointF(Left, Top), new PointF(Right, Top), new PointF(Right, Bottom), new PointF(Left, Bottom) };
        }

        /// <summary>The openings of the wall: the outline of each frame of the page.</summary>
        public List<List<RegionPoint>> GetAllItemRegionPointList() => DoorWall.FrameOpenings(this);
    }

    public class DoorWall : DoorLabel
    {
        public bool IsAutoCavern { get; set; }

        public List<List<RegionPoint>> GetAllItemRegionPointList() => FrameOpenings(this);

        internal static List<List<RegionPoint>> FrameOpenings(DoorItem wall)
        {
            var result = new List<List<RegionPoint>>();
            DoorPage page = wall.FindPage();
            if (page == null) return result;
            var frames = new List<DoorFrame>();
            page.CollectAllFrames(page, ref frames);
            foreach (DoorFrame f in frames)
            {
                result.Add(new List<RegionPoint>
                {
                    new RegionPoint(f.Left, f.Top), new RegionPoint(f.Right, f.Top),
                    new RegionPoint(f.Right, f.Bottom), new RegionPoint(f.Left, f.Bottom)
                });
            }
            return result;
        }
    }

    /// <summary>A wall below the frames; ActualHeight is its height.</summary>
    public class LabelBottomWall : DoorLabel
    {
        public float ActualHeight { get; set; }
    }

    /// <summary>A point of a region outline; an Arc point is the middle of an arc to the next point.</summary>
    public class RegionPoint
    {
        public RegionPoint(float x, float y, RegionPointType pointType = RegionPointType.Line)
        {
            X = x;
            Y = y;
            PointType = pointType;
        }

        public float X { get; }
        public float Y { get; }
        public RegionPointType PointType { get; }
        public PointF ToPointF() => new PointF(X, Y);
    }

    /// <summary>A straight line of the drawing.</summary>
    public class DoorLine
    {
        public DoorLine(PointF start, PointF end)
        {
            PStart = start;
            PEnd = end;
        }

        public PointF PStart { get; }
        public PointF PEnd { get; }

        /// <summary>The line moved across itself by the distance, towards the given side (Y grows downwards).</summary>
        public void GetPerpendicularMovedPoint(enItemLocation location, float distance, out PointF movedStart, out PointF movedEnd)
        {
            float len = DoorHelper.GetTwoPointsLength(PStart, PEnd);
            float nx = len == 0 ? 0 : -(PEnd.Y - PStart.Y) / len, ny = len == 0 ? 0 : (PEnd.X - PStart.X) / len;
            bool flip = (location == enItemLocation.Left && nx > 0) || (location == enItemLocation.Right && nx < 0)
                || (location == enItemLocation.Top && ny > 0) || (location == enItemLocation.Bottom && ny < 0);
            if (flip) { nx = -nx; ny = -ny; }
            movedStart = new PointF(PStart.X + nx * distance, PStart.Y + ny * distance);
            movedEnd = new PointF(PEnd.X + nx * distance, PEnd.Y + ny * distance);
        }
    }

    /// <summary>Extra cutting of a side's end: a polyline of cut points and closed regions cut away.</summary>
    public class DoorSideCut
    {
        public List<PointF> CutPoints { get; } = new List<PointF>();
        public List<List<DoorSide>> CutRegion { get; } = new List<List<DoorSide>>();
    }
}
