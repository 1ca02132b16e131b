namespace ZalveZa.SM
{
    /// <summary>
    /// The values are fixed at 0 and 1, so stored or compared numbers must keep them.
    /// </summary>
    public enum BillState
    {
       EditState = 0, CreateState = 1
    }
}
