namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// GrdMain类型
    /// </summary>
    public enum GrdMainType
    { 
        /// <summary>
        /// 材料
        /// </summary>
        GrdMeterial,

        /// <summary>
        /// 玻璃
        /// </summary>
        GrdGlass,

        /// <summary>
        /// 辅材
        /// </summary>
        GrdOther
    
    }
}
