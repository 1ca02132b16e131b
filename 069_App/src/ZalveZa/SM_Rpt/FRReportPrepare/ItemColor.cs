namespace ZalveZa.SM_Rpt.FRReportPrepare
{
    /// <summary>
    /// Holds an item's inner and outer colour for report preparation; a new instance never has null
    /// colours.
    /// </summary>
    public class ItemColor
    {
        /// <summary>
        /// 内色
        /// </summary>
        public string InnerColor;
        /// <summary>
        /// 外色
        /// </summary>
        public string OuterColor;


        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemColor()
        {
            // Both colours start as empty strings, not null, so readers can use them directly.
            this.InnerColor = string.Empty;
            this.OuterColor = string.Empty;
        }
    }
}
