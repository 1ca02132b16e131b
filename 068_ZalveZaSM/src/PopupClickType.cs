namespace ZalveZa.SM
{
    /// <summary>
    /// Add is 0 and manage is 1. Keep these values if they are persisted.
    /// </summary>
    public enum PopupClickType
    {
        AddClick = 0,
        ManageClick = 1
    }
}
