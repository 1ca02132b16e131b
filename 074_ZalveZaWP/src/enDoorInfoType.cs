/*
 * Door information fields with implicit values from 0 for None, the default, up to 37 for
 * SlidingTrackCount, assigned in declaration order. Inserting or reordering members renumbers
 * every later one, which changes the meaning of any value already kept as a number.
 */
namespace ZalveZa.WP
{
    public enum enDoorInfoType
    {
        None,
        ItemNCodeID,
        TotalHeight,
        TotalWidth,
        Color,
        LockLocation,
        OuterGlassName,
        InnerGlassName,
        GlassName,
        UnitName,
        DiaoJiao,
        YaoTouHeight,
        YaoTouFenGe,
        InnerColor,
        OuterColor,
        GlassSpaceWidth,
        GlassInstallType,
        GlassDescription,
        Fitting,
        GlassFanCount,
        GauzeFanCount,
        IsDraw,
        ConnectName,
        ArcHeight,
        WindowItemDescription,
        FixedCount,
        TotalArea,
        FixedTotalArea,
        ActTotalArea,
        FlodingPutMode,
        GlassFanHeight,
        GlassFanWidth,
        LeftRightSegmentCount,
        SingleTrackFanWidth,
        IsContainAgainst,
        AuxiliaryWindowHeight,
        IsWindowBent,
        SlidingTrackCount
    }
}
