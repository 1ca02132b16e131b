namespace ZalveZa.Constants
{
    /// <summary>
    /// The "_MenuType" page parameter. 2 is a screen opened from a user-defined menu, the one whose
    /// "_MenuID" the query and edit presentations read (IAdapterCriteriaInitArgs, PresentationQuery).
    /// </summary>
    public enum EnumMenuTypeConstant
    {
        PresentationEdit = 2
    }
}
