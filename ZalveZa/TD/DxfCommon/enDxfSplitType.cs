// Kinds of profile split and joint spacing that a DXF profile's rows carry (ZalveZa.TD.DxfCommon), written from
// part 070's callers (DxfHelper reads them as integers from the profile table, DxfInfo keeps one).
namespace ZalveZa.TD.DxfCommon
{
    public enum enDxfSplitType
    {
        None,
        Split_SlidingInnerFanBottomSpace,
        Split_SlidingMiddleFanBottomSpace,
        Split_SlidingOuterFanBottomSpace,
        Split_SlidingFanLeftSpace,
        Split_SlidingFanRightSpace,
        Split_SlidingFanTopSpace,
        Split_SlidingFanLapping,
        Split_SlidingFanClosing,
        FanGlassSpace,
        FixedGlassSpace,
        FrameCover_Top,
        FrameCover_LeftRight,
        FrameCover_Down,
        SlidingGlass_Outer_Track,
        SlidingGlass_OuterTop_Groove,
        SlidingGlass_Inner_Track
    }
}
