namespace ZalveZa.SM
{
    /// <summary>
    /// The two glass kinds come before the door kind. Code that casts these numbers relies on this
    /// order.
    /// </summary>
    public enum enItemType
    {
        WPGlass = 0,
        SLGlass = 1,
        CommonDoor = 2
    }
}
