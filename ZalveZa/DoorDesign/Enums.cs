// Kinds used by the door designer's object model (ZalveZa.DoorDesign), written from their callers in part 070.
// Where the callers name one value in two spellings both are kept, equal.
namespace ZalveZa.DoorDesign
{
    /// <summary>Construction series of a frame: a plain casement series, or a sliding (track and screen) one.</summary>
    public enum enDoorStructSeriesType { Normal, Casement, Sliding, TkAndSm }

    /// <summary>Side a casement opens to.</summary>
    public enum enCasementOpenDirect { Front, Back, Inward = Front, Outward = Back }

    /// <summary>Where a fan's lock sits.</summary>
    public enum enFanLockDirection { None, Left, Right, HorzTop, HorzBottom, VertLeft, VertRight }

    /// <summary>Side the door is drawn from.</summary>
    public enum enDrawViewType { Front, Back }

    /// <summary>How two frame segments meet.</summary>
    public enum enFrameSegmentLinkType { Normal, Butt, Lap, Overlap, Segment }

    /// <summary>How a fan joins its neighbour.</summary>
    public enum enFanConnectType { StraightJoint, BottomStraightJoint, Type_SlidingShortLong, Type_SlidingShortVery }

    public enum enDirectionType { Horizontal, Vertical, Down }

    /// <summary>Opening of a casement fan: the side its hinges are on, or hung at top/bottom.</summary>
    public enum enCasementOpenType
    {
        None, Left, Right, Top, Bottom, LeftTop, RightTop, LeftBottom, RightBottom, TopHung, BottomHung,
        LeftOpen = Left, RightOpen = Right
    }

    public enum enSlidingArrowDirect { Left, Right, Both }

    public enum enCornerShapeType { Round, Arc }

    public enum enPressLineType { Horizontal, Vertical }

    public enum enFanType { Activity }

    public enum RegionPointType { Line, Arc }
}

namespace ZalveZa.DoorDesign
{
    /// <summary>Structure kind of a bar, the number the series' material table files it under (BOMDoorStructType):
    /// a bar takes the default material of its kind (DoorParms.AddFrameStickData).</summary>
    public enum enStructType { None = 0 }
}

namespace ZalveZa.DoorDesign
{
    /// <summary>How a drawing's bars without a material of their own are loaded: 图扇无型材, drawn fans carry no profiles.</summary>
    public enum enLoadStructDefaultType { Default, 图扇无型材 }
}
