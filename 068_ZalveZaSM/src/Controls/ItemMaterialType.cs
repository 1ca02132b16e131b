namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// None is last, at 3, so the real material kinds occupy 0 to 2.
    /// </summary>
    public enum ItemMaterialType
    {
        Material = 0,
        Glass = 1,
        Fitting = 2,
        None = 3
    }
}
