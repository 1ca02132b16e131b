/*
 * Holds one row of stock, ratio or order data: a cloth name and colour with its length, count,
 * angle, label and cutting height.
 */
namespace ZalveZa.PageCommon.NewOptimize
{
    /// <summary>
    /// 优化器数据实体类
    /// </summary>
    public class OptimizeDataItem
    {
        /// <summary>
        /// The strings start empty rather than null, so OptimizeDataNew can trim the name and
        /// colour when it builds a key.
        /// </summary>
        public OptimizeDataItem()
        {
            this.ItemName = "";
            this.ItemColor = "";
            this.ItemAngle = "";
            this.ItemLable = "";
        }

        //布类
        public string ItemName;
        //颜色
        public string ItemColor;
        //长度
        public decimal ItemLength;
        //个数
        public int ItemCount;
        //角度
        public string ItemAngle;
        //Label
        public string ItemLable;

        public decimal ItemCutingHeight;
    }
}
